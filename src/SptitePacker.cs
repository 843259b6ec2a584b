/*
 * Loads sprites from SpriteAtlases into the case and avatar images held by Case_all and Setting on
 * the same GameObject. Start and Case_sprite look up case sprites by their index written as text.
 * Case_Invent_sprite first picks an item atlas through Select_Atlas, then loads each item by name
 * from Case_all.Case_Invent_All and adjusts slots 13 and 14 for case 7. Avatarka loads profile
 * sprites and renames each one to its object's name, which the name matching in Setting relies on.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
public class SptitePacker : MonoBehaviour
{
    public progress progress;
    /// <summary>
    /// m_atlas is indexed by Nomer_atlas for items and by 2 for the shared icon; m_atlas_case names
    /// its sprites by case index and m_avatarka by profile object name.
    /// </summary>
    [SerializeField]
    public SpriteAtlas[] m_atlas;
    [SerializeField]
    public SpriteAtlas m_atlas_case;
    [SerializeField]
    public SpriteAtlas m_avatarka;




    public void Start()
    {
        for (int i = 0; i < GetComponent<Case_all>()._Case_Selected_Icon.Length; i++)
        {

            // The case icons are expected to be named "0", "1" and so on, matching their slot
            // order.
            GetComponent<Case_all>()._Case_Selected_Icon[i].GetComponent<Image>().sprite = m_atlas_case.GetSprite(i.ToString());
        }

    }

    /// <summary>
    /// Nomer_atlas is static, so the atlas choice is shared by every instance and kept until the
    /// next Select_Atlas.
    /// </summary>
    public static int Nomer_atlas = 0;
    /// <summary>
    /// Cases 0–4 map to atlas 0, 5–10 to 1, 11–15 to 2, 16–21 to 3, 22–28 to 4 and 29–34 to 5.
    /// Above 34, Nomer_atlas keeps its previous value, so m_atlas needs at least six entries.
    /// </summary>
    public void Select_Atlas(int _a)
    {
        if (_a <= 4) //Case(0)
        {
            Nomer_atlas = 0;
        }
        if (_a >= 5 && _a <= 10) //case(1)
        {
            Nomer_atlas = 1;
        }
        if (_a >= 11 && _a <= 15)//Case(2)
        {
            Nomer_atlas = 2;
        }
        if (_a >= 16 && _a <= 21)//Case(3)
        {
            Nomer_atlas = 3;
        }
        if (_a >= 22 && _a <= 28)//case(4)
        {
            Nomer_atlas = 4;
        }
        if (_a >= 29 && _a <= 34)//case(5)
        {
            Nomer_atlas = 5;
        }
    }



    /// <summary>
    /// Enlarges and raises inventory slots 13 and 14; AlL_case restores their normal scale and
    /// position.
    /// </summary>
    public void Case_4()
    {
        GetComponent<Case_all>()._Case_Invent[13].transform.localScale = new Vector3(1.38f, 1.21f, 1f);
        GetComponent<Case_all>()._Case_Invent[14].transform.localScale = new Vector3(1.38f, 1.21f, 1f);

        GetComponent<Case_all>()._Case_Invent[13].transform.localPosition = new Vector3(0f, 27.39f, 0f);
        GetComponent<Case_all>()._Case_Invent[14].transform.localPosition = new Vector3(0f, 27.39f, 0f);
    }
    public void AlL_case()
    {
        GetComponent<Case_all>()._Case_Invent[13].transform.localScale = new Vector3(1f, 1f, 1f);
        GetComponent<Case_all>()._Case_Invent[14].transform.localScale = new Vector3(1f, 1f, 1f);

        GetComponent<Case_all>()._Case_Invent[13].transform.localPosition = new Vector3(0f, 12.9f, 0f);
        GetComponent<Case_all>()._Case_Invent[14].transform.localPosition = new Vector3(0f, 12.9f, 0f);
    }
    public void Case_Invent_sprite(int _a, int _Lenght)
    {


        Select_Atlas(_a);
        // _Lenght must not exceed the slot arrays or the item list of Case_Invent_All[_a].
        for (int i = 0; i < _Lenght; i++)
        {
            // The check gives the same result on every pass and does nothing when _Lenght is 0.
            if (_a == 7)
            {
                Case_4();
            }
            else
            {
                AlL_case();
            }


            // Items are found by the name of the entry in Case_Invent_All, so atlas sprite names
            // must match those object names.
            GetComponent<Case_all>()._Case_Invent[i].GetComponent<Image>().sprite =
                m_atlas[Nomer_atlas].GetSprite(GetComponent<Case_all>().Case_Invent_All[_a].Case_Invent[i].name);


        }

        for (int i = 0; i < _Lenght; i++)
        {

            // Every icon slot gets the same sprite from atlas 2, whatever Nomer_atlas is.
            GetComponent<Case_all>()._Case_Invent_Icon[i].GetComponent<Image>().sprite =
                m_atlas[2].GetSprite("иконка");

        }

    }

    public void Case_sprite(int _a)
    {
        GetComponent<Case_all>()._Case_Selected.GetComponent<Image>().sprite =
           m_atlas_case.GetSprite(_a.ToString());
    }

    public void Case_Rouletka_Icon()
    {
        for (int i = 0; i < GetComponent<Case_all>()._Case_Ruletka_Icon.Length; i++)
        {
            // The current sprite object is destroyed before the replacement is assigned.
            Destroy(GetComponent<Case_all>()._Case_Ruletka_Icon[i].GetComponent<Image>().sprite);
            GetComponent<Case_all>()._Case_Ruletka_Icon[i].GetComponent<Image>().sprite = m_atlas[2].GetSprite("иконка");

        }
    }

    public void Avatarka()
    {
        for (int i = 0; i < GetComponent<Setting>().Icon_profile.Length; i++)
        {
            GetComponent<Setting>().Icon_profile[i].GetComponent<Image>().sprite = m_avatarka.GetSprite(GetComponent<Setting>().Icon_profile[i].name);
            // Renaming makes sprite.name equal the object name; Setting.OnMouseDown compares
            // against that name and Chenge_Avater against _icon_Avatarka names.
            GetComponent<Setting>().Icon_profile[i].GetComponent<Image>().sprite.name = GetComponent<Setting>().Icon_profile[i].name;
        }

    }









}
