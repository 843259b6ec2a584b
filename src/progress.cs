/*
 * Tracks achievement-style tasks and their money prizes. Each task has a state in
 * Case_all._ProgressProverka: 0 not reached, 1 reached with the prize waiting, 2 prize collected.
 * Update checks Case_all.Progress_counter against the All_progress thresholds every frame, and
 * Board_progress moves a task from 0 to 1. Take_Progrees_money pays Prize_progress and moves it
 * from 1 to 2, while Start restores the matching icons from the saved states.
 */
using UnityEngine;
using UnityEngine.UI;
using static Case_all;

public class progress : MonoBehaviour
{
    /// <summary>
    /// Thresholds and prizes indexed by task number; Proverka_Roagress reads All_progress indices 0
    /// to 6.
    /// </summary>
    public int[] All_progress;
    public int[] Prize_progress;
    public GameObject[] Panel_Win;
    public GameObject[] Progress_icon;
    public GameObject[] Progrees_complit;
    public Case_all case_All;
    public GameObject Passed;
    public bool passed;
    /// <summary>
    /// State 1 shows the collect marker; state 2 shows the completed icon.
    /// </summary>
    public void Start()
    {
        for (int i = 0; i < case_All._ProgressProverka.Length; i++)
        {
            if (case_All._ProgressProverka[i] == 1)
            {
                if (!Progrees_complit[i].activeSelf)
                {
                    Progrees_complit[i].SetActive(true);
                }
            }
            if (case_All._ProgressProverka[i] == 2)
            {
                if (!Progress_icon[i].activeSelf)
                {
                    Progress_icon[i].SetActive(true);
                }


            }
        }

    }
    public void Update()
    {
        Proverka_Roagress();
        if (passed)
        {
            Passed.SetActive(false);
            passed = false;
        }
    }
    /// <summary>
    /// Tasks 1–4 share Progress_counter[1] and trigger once it reaches their threshold (greater
    /// than or equal). Task 0 and the later tasks need the counter to equal the threshold exactly.
    /// </summary>
    public void Proverka_Roagress()
    {
        for (int i = 0; i < All_progress.Length; i++)
        {
            if (case_All.Progress_counter[1] >= All_progress[i])
            {
                if (case_All._ProgressProverka[i] == 0)
                {
                    if (i == 1 || i == 2 || i == 3 || i == 4)
                    {
                        Board_progress(i);
                    }
                }

            }


        }
        if (case_All.Progress_counter[0] == All_progress[0])
        {
            if (case_All._ProgressProverka[0] == 0)
            {
                Board_progress(0);

            }
        }
        if (case_All.Progress_counter[4] == All_progress[5])
        {
            if (case_All._ProgressProverka[7] == 0)
            {
                Board_progress(5);

            }
        }

        // When six tasks have been completed, the counter is bumped to 7 before it is compared
        // with All_progress[6].
        if (case_All.Progress_counter[5] == 6)
        {
            case_All.Progress_counter[5]++;
            if (case_All.Progress_counter[5] == All_progress[6])
            {
                if (case_All._ProgressProverka[8] == 0)
                {
                    Board_progress(6);

                }

            }
        }
    }
    /// <summary>
    /// Pays the prize for task a and advances its state from 1 to 2, swapping the collect marker
    /// for the completed icon.
    /// </summary>
    public void Take_Progrees_money(int a)
    {
        case_All.money += Prize_progress[a];
        Progrees_complit[a].SetActive(false);
        case_All._ProgressProverka[a]++;
        Progress_icon[a].SetActive(true);

    }
    /// <summary>
    /// Only a task still at state 0 is marked. It also counts one more completed task in
    /// Progress_counter[5] and shows the Passed banner, which Update hides again once passed is
    /// set.
    /// </summary>
    public void Board_progress(int a)
    {
        if (case_All._ProgressProverka[a] == 0)
        {
            Passed.SetActive(true);
            Progrees_complit[a].SetActive(true);
            case_All._ProgressProverka[a]++;
            case_All.Progress_counter[5]++;
        }
    }
}
