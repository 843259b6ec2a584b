/*
 * Moves this object along x at Game.scrollSpeed per second while Game.Casino_anim is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Casino : MonoBehaviour
{
    public Game game;
    
    void Update()
    {
        if (Game.Casino_anim)
        {
            transform.Translate(new Vector2(Game.scrollSpeed, 0) * Time.deltaTime);
        }
    }
    
}
