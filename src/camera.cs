/*
 * Keeps this object at the player's position plus a fixed offset each frame.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public GameObject player;
    public Vector3 offset;

    void Update()
    {
        transform.position = player.transform.position + offset;
    }
}
