/*
 * Each frame takes one of three branches. With nothing held, it raycasts ahead on the facing side
 * and attaches a hit box through the box's FixedJoint2D. While holding, it lets R and F adjust the
 * throw speed. While holding, B releases the joint and sets the box's velocity.
 */
using UnityEngine;

/// <summary>
/// Box holder that grabs a box found by raycast and throws it on B at the force tuned with R and F.
/// </summary>
public class catchthrow : MonoBehaviour
{
    private bool isCaught;
    private float distance;
    public RaycastHit2D hit;
    public LayerMask boxMask;
    private GameObject box;
    private float velocity;
    
    // Start is called before the first frame update
    void Start()
    {
        catchAndThrowStart();
    }

    // Update is called once per frame
    void Update()
    {
        catchAndThrow();
    }

    void catchAndThrowStart()
    {
        isCaught = false;
        // Reach of both the raycast and the gizmo: half a unit ahead.
        distance = 0.5f;
    }

    void catchAndThrow()
    {
        if (Input.GetKeyDown(KeyCode.B) && isCaught)
        {
            box.GetComponent<FixedJoint2D>().enabled = false;
            if (hit.collider.gameObject.GetComponent<Rigidbody2D>() != null)
            {
                // Facing comes from localScale.x: with scale -1 and velocity 4, the box is
                // launched at (-4, 4), a 45-degree throw.
                hit.collider.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x, 1) * velocity; 
            }
        }
        else if (isCaught)
        {
            velocity = getThrowForce();
        }
        else
        {

            // A global setting: rays no longer hit a collider they start inside, such as the
            // holder's own.
            Physics2D.queriesStartInColliders = false;

            hit = Physics2D.Raycast(transform.position, Vector2.right * transform.localScale.x, distance, boxMask);
            

            if (hit.collider != null)
            {
                box = hit.collider.gameObject;
                isCaught = true;
                
                box.GetComponent<FixedJoint2D>().enabled = true;
                box.GetComponent<FixedJoint2D>().connectedBody = GetComponent<Rigidbody2D>();
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawLine(transform.position, (Vector2)transform.position + (Vector2.right * transform.localScale.x * distance));
    }

    float getThrowForce()
    {
        float throwForce = velocity;
        // GetKeyDown is true only on the frame of the press, so each press changes the force by
        // exactly 1.
        if (Input.GetKeyDown(KeyCode.R))
        {
            throwForce++;
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            throwForce--;
        }
        return throwForce;
    }



}
