/*
 * Ends a thrown ball on collision: a DestroyBall hit sends the player back to the throw's start,
 * and a player hit counts as a catch.
 */
using UnityEngine;


public class Ball : MonoBehaviour
{
    private Player player;
    private Vector2 prevPos;
    bool thrown;

    void Start()
    {
        thrown = false;
        player = GameObject.FindObjectOfType<Player>();
        // Copied once at spawn, so a miss returns the player to where this throw began.
        prevPos = player.prevPos;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        //Reset
        if (collision.gameObject.tag == "DestroyBall")
        {
            player.ResetPlayer(prevPos);
            Destroy(GameObject.FindObjectOfType<FollowArrow>().gameObject);
            Destroy(this.gameObject);
        }
        else if (collision.gameObject.tag == "player")
        {
            player.ResetCatch();
            Destroy(this.gameObject);
        }


    }


}
