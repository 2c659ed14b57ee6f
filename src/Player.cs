/*
 * Moves a platformer character and tracks its ball-throwing state. A child launcher exists while
 * the player is aiming, and while it does, Run and Jump return at once. Once the launcher destroys
 * itself on a throw, FixedUpdate sets the animator state once. ResetCatch runs on a catch and
 * ResetPlayer on a lost ball; both recreate the launcher and restore the idle state, and
 * ResetPlayer also moves the player back. Jump input is collected in Update and consumed in
 * FixedUpdate.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float speed = 5f;
    [SerializeField]
    private float jumpSpeed = 5f;
    [SerializeField]
    private GameObject launcher;
    private GameObject myLauncher;
    Animator anim;
    Rigidbody2D myRigidBody;
    CapsuleCollider2D myCapsuleCollider;
    BoxCollider2D myFeet;
    EdgeCollider2D myCatchLine;
    /// <summary>
    /// Position at Start or at the last catch; Ball copies it when spawned to know where to send
    /// the player back.
    /// </summary>
    public Vector2 prevPos;
    bool isthrown;
    bool aniCheck;
    bool jumpPressed;

    void Start()
    {
        myRigidBody = GetComponent<Rigidbody2D>();
        myCapsuleCollider = GetComponent<CapsuleCollider2D>();
        myFeet = GetComponent<BoxCollider2D>();
        myCatchLine = GetComponent<EdgeCollider2D>();
        isthrown = false;
        anim = GetComponent<Animator>();
        anim.SetInteger("AnimationSta", 0);

        myLauncher = Instantiate(launcher, new Vector2(transform.position.x - 0.2f, transform.position.y + 0.5f), Quaternion.identity);

        // Parenting to the object named Player makes the launcher move with the player.
        myLauncher.transform.parent = GameObject.Find("Player").transform;


        aniCheck = true;
        prevPos = transform.position;
    }

    void FixedUpdate()
    {
        Run();
        Jump();
        // Cleared after each physics step so one press causes at most one jump.
        jumpPressed = false;
        // aniCheck makes this fire once per throw; both reset methods set it true again.
        if (myLauncher == null && aniCheck)
        {
            anim.SetInteger("AnimationSta", 1);
            aniCheck = false;
        }

    }

    void Update()
    {
        // Read each rendered frame, as FixedUpdate may run no or several times in one.
        jumpPressed |= CrossPlatformInputManager.GetButtonDown("Jump");
    }

    void Run()
    {
        if (myLauncher != null)
        {
            return;
        }

        if (Input.GetKey(KeyCode.A))
        {
            Vector2 speedVec = new Vector2(-speed, myRigidBody.velocity.y);
            myRigidBody.velocity = speedVec;

            transform.localScale = new Vector3(-1f, 1f, 1f);
            transform.GetChild(0).transform.localScale = new Vector3(-1f, 1f, 1f);
            anim.SetInteger("AnimationSta", 3);
        }
        else if (Input.GetKey(KeyCode.D))
        {
            Vector2 speedVec = new Vector2(speed, myRigidBody.velocity.y);
            myRigidBody.velocity = speedVec;

            transform.localScale = new Vector3(1f, 1f, 1f);
            transform.GetChild(0).transform.localScale = new Vector3(1f, 1f, 1f);
            anim.SetInteger("AnimationSta", 3);
        }
        else
        {
            // With no key held, horizontal speed is zeroed and the player stands.
            if (myRigidBody.velocity.x != 0)
            {
                Vector2 speedVec = new Vector2(0, myRigidBody.velocity.y);
                myRigidBody.velocity = speedVec;
                // State 2 is set only on the step where horizontal speed drops to zero, since
                // later steps already see velocity.x at 0.
                anim.SetInteger("AnimationSta", 2);
            }

        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Ball")
        {
            Destroy(other.gameObject);
            anim.SetInteger("AnimationSta", 10);
            Debug.Log("should be catching");
            ResetCatch();

        }

    }

    public void ResetCatch()
    {
        // The catch position becomes the return point if the next throw is lost.
        prevPos = transform.position;
        anim.SetInteger("AnimationSta", 10);
        transform.localScale = new Vector3(1f, 1f, 1f);
        if (myLauncher == null)
        {
            myLauncher = Instantiate(launcher, new Vector2(transform.position.x - 0.2f, transform.position.y + 0.5f), Quaternion.identity);
            myLauncher.transform.parent = GameObject.Find("Player").transform;
            // The arrow from the last throw is removed only when a new launcher was made.
            Destroy(GameObject.FindObjectOfType<FollowArrow>().gameObject);
        }
        aniCheck = true;
        anim.SetInteger("AnimationSta", 0);
    }

    /// <summary>
    /// The parameter shadows the field, and the field is left unchanged, so repeated misses return
    /// to the same spot.
    /// </summary>
    public void ResetPlayer(Vector2 prevPos)
    {
        transform.position = prevPos;
        anim.SetInteger("AnimationSta", 10);
        transform.localScale = new Vector3(1f, 1f, 1f);
        if (myLauncher == null)
        {
            myLauncher = Instantiate(launcher, new Vector2(transform.position.x - 0.2f, transform.position.y + 0.5f), Quaternion.identity);
            myLauncher.transform.parent = GameObject.Find("Player").transform;
        }
        aniCheck = true;
        anim.SetInteger("AnimationSta", 0);
    }

    void Jump()
    {
        bool jumped = false;

        if (myLauncher != null)
        {
            return;
        }

        // A jump needs the feet box touching the ground layer.
        if (!myFeet.IsTouchingLayers(LayerMask.GetMask("ground")))
        {
            jumped = true;
            return;
        }
        
        if (jumpPressed && !jumped)
        {
            // Sets horizontal velocity to 1 along with the upward jumpSpeed.
            Vector2 jumpVelocity = new Vector2(1f, jumpSpeed);
            myRigidBody.velocity = jumpVelocity;
            jumped = false;
        }

    }
}
