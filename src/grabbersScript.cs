/*
 * Grabs boxes ahead of this object and throws them on B. Each Update runs either catching, which
 * raycasts on the facing side and joins a hit box to this body through the box's FixedJoint2D, or
 * throwing, which releases the joint and sets the box's velocity from throwForce and the facing
 * side.
 */
using UnityEngine;

public class grabbersScript : MonoBehaviour
{
    public bool grabbed;
    public RaycastHit2D hit;
    public LayerMask boxMask;
    GameObject box;
    public float throwForce;
    public float distance = 2f;
    public Transform sightStart;
    public Transform sightEnd;
    public bool colliding;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        catchAndThrow();
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        // The green line matches the grab ray: distance units along the facing side.
        Gizmos.DrawLine(transform.position, (Vector2)transform.position + (Vector2.right * transform.localScale.x * distance));
    
        Gizmos.color = Color.magenta;
        // sightStart and sightEnd must be assigned; the magenta line shows the Linecast segment.
        Gizmos.DrawLine(sightStart.position, sightEnd.position);
    }

    void catchAndThrow()
    {
        if (!grabbed)
        {
            catching();
        }
        else
        {
            throwing();
        }
    }

    void catching()
    {
        if (!grabbed)
        {
            Physics2D.queriesStartInColliders = false;

            hit = Physics2D.Raycast(transform.position, Vector2.right * transform.localScale.x, distance, boxMask);

            // colliding is updated alongside the raycast and exposed publicly; the grab decision
            // uses only the raycast.
            colliding = Physics2D.Linecast(sightStart.position, sightEnd.position, boxMask);

            if (hit.collider != null && hit.collider.gameObject != box)
            {
                    box = hit.collider.gameObject;
                    grabbed = true;

                    // Grabbing requires the box to carry a FixedJoint2D, whose connectedBody is
                    // then this object's Rigidbody2D.
                    box.GetComponent<FixedJoint2D>().enabled = true;
                    box.GetComponent<FixedJoint2D>().connectedBody = GetComponent<Rigidbody2D>();
            }
            else if (hit.collider == null)
            {
                box = null;
            }
        }
    }

    void throwing()
    {
        if (Input.GetKeyDown(KeyCode.B) && grabbed)
        {
            box.GetComponent<FixedJoint2D>().enabled = false;
            if (hit.collider.gameObject.GetComponent<Rigidbody2D>() != null)
            {
                // With scale 1 and throwForce 5, the box leaves at (5, 5).
                hit.collider.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x, 1) * throwForce;
            }

            // Clearing grabbed lets the next frame raycast again; the thrown box is not regrabbed
            // until the raycast has lost it.
            grabbed = false;
        }
    }

    float getThrowForce()
    {
        float throwForce = 0;
        while (!Input.GetKeyDown(KeyCode.B))
        {
            while (Input.GetKeyDown(KeyCode.R))
            {
                throwForce++;
            }
            while (Input.GetKeyDown(KeyCode.F))
            {
                throwForce--;
            }
        }
        return throwForce;
    }



}
