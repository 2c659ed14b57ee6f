/*
 * Aims a launcher at the mouse cursor each frame. On a left click it fires one ball along that
 * aim, spawns a tracking arrow under Player and destroys itself, which Player's code reads as the
 * throw having started.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
    [SerializeField]
    private GameObject ballPrefab;
    [SerializeField]
    private FollowArrow follow;
    [SerializeField]
    private float speed = 20f;
    private float ballSpeed = 3f;
    [SerializeField]
    private float MAXBALLSPEED = 5f;
    private Vector2 scaleToKeep;

    public bool thrown;

    // Start is called before the first frame update
    void Start()
    {
        thrown = false;
        scaleToKeep = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {

        Vector2 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // A cursor below the launcher gives a negative angle, for example -90, which clamps to 0,
        // so the aim never points downward.
        Quaternion rotation = Quaternion.AngleAxis(Mathf.Clamp(angle, 0, 180), Vector3.forward);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);

        transform.localScale = scaleToKeep;

        if (Input.GetMouseButtonDown(0))
        {
            LaunchBall(direction);
        }
    }

    void LaunchBall(Vector2 direction)
    {
        GameObject ball = Instantiate(ballPrefab, transform.position, Quaternion.identity); //Instantiate is used to generate objects in Unity
        // ballSpeed starts at 3 and is kept within 1 to MAXBALLSPEED, but direction is not
        // normalized, so speed also grows with cursor distance: a cursor 2 units away at ballSpeed
        // 3 gives a speed of 6.
        ballSpeed = Mathf.Clamp(ballSpeed, 1, MAXBALLSPEED);
        ball.GetComponent<Rigidbody2D>().velocity = direction * ballSpeed;
        thrown = true;
        FollowArrow arrow = Instantiate<FollowArrow>(follow, new Vector2(transform.position.x, transform.position.y + 0.2f), Quaternion.identity);
        arrow.transform.parent = GameObject.Find("Player").transform;
        Destroy(gameObject);
    }
}
