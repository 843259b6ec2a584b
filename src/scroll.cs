/*
 * Slides this object sideways at the shared Case_all.scrollSpeed, scaled by frame time.
 */
using UnityEngine;
using UnityEngine.UI;

public class scroll : MonoBehaviour
{
    void Update()
    {
        gameObject.transform.Translate(new Vector2(Case_all.scrollSpeed, 0) * Time.deltaTime);

    }
}
