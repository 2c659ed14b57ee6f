using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level that each scene in the build settings holds, with the serialized fields set as the
/// editor would.
/// </summary>
public static class Level
{
    public static void Build()
    {
        // With these names GetMask("box") is 1 << 9 = 512. Without them NameToLayer would give -1.
        LayerMask.names[8] = "ground";
        LayerMask.names[9] = "box";

        GameObject arrow = GameObject.CreatePrefab("Arrow");
        arrow.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        FollowArrow follow = arrow.AddComponent<FollowArrow>();
        arrow.AddComponent<KeepScale>();
        GameObject ball = GameObject.CreatePrefab("Ball");
        ball.tag = "Ball";
        ball.AddComponent<Rigidbody2D>();
        Collide<BoxCollider2D>(ball, 0, 0, 0.2f, 0.2f);
        ball.AddComponent<Ball>();
        GameObject launcher = GameObject.CreatePrefab("Launcher");
        Launcher launch = launcher.AddComponent<Launcher>();
        Serialize(launch, "ballPrefab", ball);
        Serialize(launch, "follow", follow);

        GameObject player = Place("Player", 0, 0);
        player.tag = "player";
        player.AddComponent<Rigidbody2D>();
        Collide<CapsuleCollider2D>(player, 0, -0.2f, 0.4f, 0.8f);
        // The feet box spans y -0.8 to -0.6 around the player's origin, and the ground at -1.15
        // with height 1 reaches up to -0.65, so the two start out overlapping by 0.15.
        Collide<BoxCollider2D>(player, 0, -0.7f, 0.3f, 0.2f);
        Collide<EdgeCollider2D>(player, 0, -0.2f, 0.8f, 1.1f).isTrigger = true;
        player.AddComponent<Animator>();
        Serialize(player.AddComponent<Player>(), "launcher", launcher);
        grabbersScript grabber = player.AddComponent<grabbersScript>();
        grabber.boxMask = LayerMask.GetMask("box");
        grabber.throwForce = 4;
        grabber.sightStart = Place("SightStart", 0.3f, 0).transform;
        grabber.sightEnd = Place("SightEnd", 1.5f, 0).transform;
        // The right-hand assignment runs first, so SightEnd becomes the player's first child and
        // SightStart its second.
        grabber.sightStart.parent = grabber.sightEnd.parent = player.transform;

        Collide<BoxCollider2D>(Place("Ground", 0, -1.15f, LayerMask.NameToLayer("ground")), 0, 0, 40, 1);
        Collide<BoxCollider2D>(Place("DestroyBall", 0, -3), 0, 0, 40, 1).gameObject.tag = "DestroyBall";
        GameObject loader = Place("ScreenLoader", 0, 0);
        loader.AddComponent<ballAttempt1>();
        loader.AddComponent<NewBehaviourScript>();
        loader.AddComponent<NewBehaviourScript1>();
        GameObject gate = Place("Gate", 8, 0);
        Collide<BoxCollider2D>(gate, 0, 0, 1, 2).isTrigger = true;
        // The gate's private field points at the ScreenLoader component on the loader object in
        // the scene, not at a prefab.
        Serialize(gate.AddComponent<Gate>(), "sceneLoader", loader.AddComponent<ScreenLoader>());

        GameObject view = Place("Main Camera", 0, 0);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        camera follower = view.AddComponent<camera>();
        follower.player = player;
        follower.offset = new Vector3(0, 0, -10);
        view.transform.position = follower.offset;
        GameObject timer = Place("Timer", 0, 0);
        timer.AddComponent<Timer>().timerText = timer.AddComponent<Text>();

        Crate("Box", 3, 0.5f);
        GameObject holder = Place("Holder", -6, 0);
        holder.AddComponent<Rigidbody2D>();
        Collide<BoxCollider2D>(holder, 0, 0, 0.5f, 0.5f);
        holder.AddComponent<catchthrow>().boxMask = LayerMask.GetMask("box");
        Crate("HolderBox", -5.6f, 0.3f);
    }

    static GameObject Place(string name, float x, float y, int layer = 0)
    {
        GameObject gameObject = new GameObject(name) { layer = layer };
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    static T Collide<T>(GameObject gameObject, float x, float y, float width, float height) where T : Collider2D, new()
    {
        T collider = gameObject.AddComponent<T>();
        collider.offset = new Vector2(x, y);
        collider.size = new Vector2(width, height);
        return collider;
    }

    static void Crate(string name, float x, float side)
    {
        GameObject crate = Place(name, x, 0, LayerMask.NameToLayer("box"));
        crate.AddComponent<Rigidbody2D>();
        Collide<BoxCollider2D>(crate, 0, 0, side, side);
        // Each crate's joint starts disabled, so the crate begins unattached.
        crate.AddComponent<FixedJoint2D>().enabled = false;
    }

    /// <summary>
    /// With these flags GetField finds only non-public instance fields declared on the target's own
    /// runtime type. A name that matches none gives null, and SetValue on that null throws
    /// NullReferenceException.
    /// </summary>
    static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
