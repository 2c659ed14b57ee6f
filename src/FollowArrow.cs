/*
 * Rotates an arrow each frame to point at the Ball-tagged object.
 */
using UnityEngine;

public class FollowArrow : MonoBehaviour
{

    private Transform target;
    public float speed = 20f;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Ball").transform;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 direction = (Vector2)target.position - (Vector2)transform.position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        // With speed 20 at 60 fps the Slerp factor is about 0.33, so each frame closes a third of
        // the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
    }
}
