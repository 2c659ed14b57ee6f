using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the example's level afresh and runs the stand-in's frames.
/// </summary>
public class GameTests
{
    readonly GameObject player;

    public GameTests()
    {
        Program.Start();
        Step(1);
        player = GameObject.Find("Player");
    }

    static void Step(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
        }
    }

    static void Near(Vector2 expected, Vector2 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
    }

    /// <summary>
    /// Clicks with the mouse straight above the launcher, so the ball flies up at 7.5 and away.
    /// </summary>
    static void Launch()
    {
        // The camera sits at (0, 0), so screen (380, 600) maps to world (-0.2, 3), which has the
        // same x as the launcher at (-0.2, 0.5).
        Input.mousePosition = new Vector3(380, 600, 0);
        Input.Click();
        Step(2);
    }

    Rigidbody2D Body => player.GetComponent<Rigidbody2D>();

    int State => player.GetComponent<Animator>().GetInteger("AnimationSta");

    static Transform Ball => GameObject.FindGameObjectWithTag("Ball")?.transform;

    static Transform Arrow => GameObject.FindObjectOfType<FollowArrow>()?.transform;

    static Transform Launcher => GameObject.FindObjectOfType<Launcher>()?.transform;

    [Fact]
    public void RunMovesOnlyOnceTheLauncherIsGone()
    {
        Input.Hold(KeyCode.A);
        Input.Hold(KeyCode.D);
        Step(3);
        Assert.Equal(new Vector2(0, 0), Body.velocity);
        Input.Release(KeyCode.D);
        Launch();
        Step(1);
        Assert.Equal(new Vector2(-5, 0), Body.velocity);
        Assert.Equal(-1, player.transform.localScale.x);
        Assert.Equal(-1, player.transform.GetChild(0).localScale.x);
        Assert.Equal(3, State);
        Input.Release(KeyCode.A);
        Input.Hold(KeyCode.D);
        Step(1);
        Assert.Equal(new Vector2(5, 0), Body.velocity);
        Assert.Equal(1, player.transform.localScale.x);
        Assert.Equal(1, player.transform.GetChild(0).localScale.x);
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Launch();
        Input.Press(KeyCode.Space);
        Step(2);
        Assert.Equal(new Vector2(1, 5), Body.velocity);
        Step(3);
        Body.velocity = new Vector2(0, 0);
        Input.Press(KeyCode.Space);
        Step(2);
        Assert.Equal(new Vector2(0, 0), Body.velocity);
    }

    [Fact]
    public void LauncherAimsClampedAndLaunchesBallAndArrow()
    {
        Input.mousePosition = new Vector3(300, 400, 0);
        Step(30);
        // Mouse (300, 400) is world (-1, 1), an offset of (-0.8, 0.5) from the launcher, and
        // atan2(0.5, -0.8) is about 147.99 degrees.
        Assert.Equal(147.99f, Launcher.rotation.eulerAngles.z, 2);
        Input.mousePosition = new Vector3(300, 200, 0);
        Step(30);
        // Mouse (300, 200) is world (-1, -1), about 242 degrees from the launcher, and the test
        // expects the launcher held at 0.
        Assert.InRange(Launcher.rotation.eulerAngles.z, 0, 0.01f);
        Input.mousePosition = new Vector3(380, 600, 0);
        Input.Click();
        Step(1);
        Assert.Equal(new Vector2(0, 7.5f), Ball.GetComponent<Rigidbody2D>().velocity);
        Near(new Vector2(-0.2f, 0.7f), Arrow.position);
        Assert.Same(player.transform, Arrow.parent);
        Assert.Null(Launcher);
        Step(1);
        Assert.Equal(1, State);
    }

    [Fact]
    public void ArrowTurnsTowardTheBall()
    {
        Launch();
        Ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Ball.position = new Vector3(-3.2f, 3.7f, 0);
        Step(30);
        // The ball at (-3.2, 3.7) lies (-3, 3) from the arrow at (-0.2, 0.7), and atan2(3, -3) is
        // 135 degrees.
        Assert.Equal(135, Arrow.rotation.eulerAngles.z, 1);
    }

    [Fact]
    public void CatchingTheBallGivesANewLauncher()
    {
        Launch();
        Input.Hold(KeyCode.A);
        Step(2);
        Input.Release(KeyCode.A);
        Ball.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        // At 0.32 above the player, the ball's 0.2 box spans y 0.22 to 0.42. That clears the
        // capsule, which ends at 0.2, but falls inside the edge trigger, which reaches 0.35.
        Ball.position = player.transform.position + new Vector3(0, 0.32f, 0);
        Step(1);
        Vector2 caught = player.transform.position;
        Assert.Null(Ball);
        Assert.Null(Arrow);
        Assert.Equal(caught, player.GetComponent<Player>().prevPos);
        // Holding A turns the player to -1, as the run test shows, so this checks that the catch
        // turns it back.
        Assert.Equal(1, player.transform.localScale.x);
        Near(caught + new Vector2(-0.2f, 0.5f), Launcher.position);
        Assert.Equal(0, State);
    }

    [Fact]
    public void LostBallPutsThePlayerBackAtTheCatchPoint()
    {
        Launch();
        Input.Hold(KeyCode.D);
        Step(5);
        Ball.position = GameObject.Find("DestroyBall").transform.position;
        Step(1);
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Near(new Vector2(-0.2f, 0.5f), Launcher.position);
        Assert.Null(Ball);
        Assert.Null(Arrow);
    }

    [Fact]
    public void SceneKeysWrapReloadAndExit()
    {
        Input.Press(KeyCode.N);
        Step(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Launch();
        Input.Press(KeyCode.R);
        // The reload happens at the end of the first frame, and the second frame runs Start on the
        // new scene's behaviours.
        Step(2);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Launcher);
        Assert.Null(Ball);
        Input.Press(KeyCode.N);
        Step(1);
        Input.Press(KeyCode.N);
        Step(1);
        // The two presses go from 1 to 2, then wrap past the last of the three scenes to 0.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Input.Press(KeyCode.N);
        Step(1);
        Input.Press(KeyCode.Escape);
        Step(1);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        GameObject.FindObjectOfType<ScreenLoader>().LoadPrevScene();
        // Called between frames, the load happens at once, and from scene 0 it wraps back to 2.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GateLoadsTheNextScene()
    {
        player.transform.position = GameObject.Find("Gate").transform.position;
        Step(1);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TimerShowsMinutesAndWholeSeconds()
    {
        // At 0.02 s a frame, these 53 frames plus the constructor's one make 1.06 to 1.08 s, so
        // one whole second shows.
        Step(53);
        Assert.Equal("0m:1s", GameObject.Find("Timer").GetComponent<Text>().text);
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        Launch();
        Input.Hold(KeyCode.D);
        Step(10);
        Assert.NotEqual(new Vector3(0, 0, 0), player.transform.position);
        Assert.Equal(player.transform.position + new Vector3(0, 0, -10), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void GrabberTakesABoxInReachAndThrowsItOnB()
    {
        GameObject box = GameObject.Find("Box");
        Step(1);
        Assert.False(box.GetComponent<FixedJoint2D>().enabled);
        player.transform.position = new Vector3(1.5f, 0, 0);
        Step(1);
        Assert.True(box.GetComponent<FixedJoint2D>().enabled);
        Assert.Same(Body, box.GetComponent<FixedJoint2D>().connectedBody);
        Input.Press(KeyCode.B);
        Step(1);
        Assert.False(box.GetComponent<FixedJoint2D>().enabled);
        // (4, 4) matches the throwForce of 4 that Level gives the grabber.
        Assert.Equal(new Vector2(4, 4), box.GetComponent<Rigidbody2D>().velocity);
        // Five frames at (4, 4) carry the box 0.4 up and 0.4 along, with no gravity to bring it
        // back, and the joint stays off.
        Step(5);
        Assert.False(box.GetComponent<FixedJoint2D>().enabled);
        box.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        box.transform.position = new Vector3(3, 0, 0);
        Step(1);
        Assert.True(box.GetComponent<FixedJoint2D>().enabled);
    }

    [Fact]
    public void HolderGrabsTheBoxInReachAndThrowsItAtTheTunedForce()
    {
        FixedJoint2D joint = GameObject.Find("HolderBox").GetComponent<FixedJoint2D>();
        Assert.True(joint.enabled);
        Assert.Same(GameObject.Find("Holder").GetComponent<Rigidbody2D>(), joint.connectedBody);
        Input.Press(KeyCode.F);
        Step(1);
        Input.Press(KeyCode.B);
        Step(1);
        Assert.False(joint.enabled);
        Assert.Equal(new Vector2(-1, -1), joint.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void LettingGoOfTheKeyStopsThePlayer()
    {
        Launch();
        Input.Hold(KeyCode.D);
        Step(2);
        Input.Release(KeyCode.D);
        Step(1);
        Assert.Equal(0, Body.velocity.x);
        Assert.Equal(2, State);
    }

    [Fact]
    public void TimerRollsOverToTheNextMinuteWithoutShowingSixtySeconds()
    {
        Text text = GameObject.Find("Timer").GetComponent<Text>();
        // 3,100 frames are 62 s at 0.02 s each, enough to pass the first minute. The loop stops as
        // soon as the text reaches 1m.
        for (int frame = 0; frame < 3100 && !text.text.StartsWith("1m"); frame++)
        {
            Step(1);
            Assert.DoesNotContain(":60s", text.text);
        }
        Assert.Equal("1m:0s", text.text);
    }

    [Fact]
    public void ArrowKeepsItsStartingScale()
    {
        Launch();
        Arrow.localScale = new Vector3(3, 3, 3);
        Step(1);
        // (0.5, 0.5, 1) is the scale Level gives the arrow prefab.
        Assert.Equal(new Vector3(0.5f, 0.5f, 1), Arrow.localScale);
    }
}
