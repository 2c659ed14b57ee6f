/*
 * Loads the next scene through the assigned ScreenLoader when a player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{
    [SerializeField]
    private ScreenLoader sceneLoader;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "player")
        {
            sceneLoader.LoadNextScene();
        }
    }
}
