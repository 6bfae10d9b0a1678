/*
 * Drives Player1 through the office: walking and facing, jumping, the walk sprite's timing,
 * swapping cameras, interaction range and mouse clicks, a worker following, and the door between
 * floors. Each test builds the office in its constructor and reads Player1's transform, body,
 * children and sprites.
 */
using UnityEngine;
using Xunit;

// The engine's scene is static: the tests run one at a time, each in a freshly built office
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
    GameObject player;

    public PlayerTests()
    {
        Scenes.Office();
        player = GameObject.Find("Player1");
    }

    static bool Flipped(GameObject go)
    {
        return go.transform.GetChild(0).GetComponent<SpriteRenderer>().flipX;
    }

    [Fact]
    public void Player1WalksRightWhileTheStickIsHeld()
    {
        Scenes.Play("L_XAxis_1=1 10");
        // Ten frames at full stick reach x 5, a walk of 0.5 per frame; two frames left give 4 and
        // flip the sprite.
        Assert.Equal(5f, player.transform.position.x);
        Assert.False(Flipped(player));
        Scenes.Play("L_XAxis_1=-1 2");
        Assert.Equal(4f, player.transform.position.x);
        Assert.True(Flipped(player));
        player.GetComponent<PlayerController>().disabled = true;
        // With disabled set, the held stick no longer moves Player1.
        Scenes.Play("10");
        Assert.Equal(4f, player.transform.position.x);
    }

    [Fact]
    public void JumpsOncePressInTheFacingDirectionAndWalksOnlyOnTheGround()
    {
        var body = player.GetComponent<Rigidbody2D>();
        Scenes.Play("L_YAxis_1=-1 1");
        // One frame of stick down jumps with 1000 up and 1000 along the facing, here right.
        Assert.Equal(new Vector2(1000, 1000), body.velocity);
        Scenes.Play("L_XAxis_1=1 5");
        // Off the ground the stick does not walk, so x stays 0.
        Assert.Equal(0f, player.transform.position.x);
        body.velocity = new Vector2(0, 0);
        Scenes.Play("L_XAxis_1=-1 1");
        // Facing left with the stick still down from before gives no new jump, since a jump needs
        // a fresh press.
        Assert.Equal(new Vector2(0, 0), body.velocity);
        Scenes.Play("L_YAxis_1=0 1 L_YAxis_1=-1 1");
        // Releasing the stick and pressing it again jumps, now to the left.
        Assert.Equal(new Vector2(-1000, 1000), body.velocity);
    }

    [Fact]
    public void TheWalkSpriteStepsEvery40Frames()
    {
        var sprite = player.transform.GetChild(0).GetComponent<SpriteRenderer>();
        Scenes.Play("39");
        Assert.Equal("WalkA", sprite.sprite.name);
        Scenes.Play("1");
        // The 40th frame changes the sprite.
        Assert.Equal("WalkB", sprite.sprite.name);
    }

    [Fact]
    public void TheLeftTriggerSwapsTheCamerasOncePressAndTheZoomFollows()
    {
        var main = GameObject.Find("Main Camera").GetComponent<Camera>();
        var zoom = GameObject.Find("Zoom Camera").GetComponent<Camera>();
        Scenes.Play("1");
        Assert.True(main.enabled && !zoom.enabled);
        Scenes.Play("TriggersL_1=1 L_XAxis_1=1 5");
        Assert.True(!main.enabled && zoom.enabled);
        // After five frames right, Player1 is at x 2.5 and the zoom camera follows at z -10.
        Assert.Equal(new Vector3(2.5f, 0, -10), zoom.transform.position);
        Scenes.Play("TriggersL_1=0 1 TriggersL_1=1 1");
        // Only a fresh press of the left trigger swaps back.
        Assert.True(main.enabled && !zoom.enabled);
    }

    [Fact]
    public void TheRightTriggerInteractsOnlyWithin4UnitsAndAClickActsForPlayer1()
    {
        Scenes.Play("L_XAxis_1=1 10 L_XAxis_1=0 TriggersR_1=1 1");
        // At x 5 the desk is out of reach; at x 10 it is within 4 units and the trigger opens the
        // hire menu as child 1.
        Assert.Equal(1, player.transform.childCount);
        Scenes.Play("TriggersR_1=0 L_XAxis_1=1 10 L_XAxis_1=0 TriggersR_1=1 1");
        Assert.Equal("HireMenu(Clone)", player.transform.GetChild(1).gameObject.name);
        Assert.True(player.GetComponent<PlayerController>().disabled);

        Scenes.Office();
        player = GameObject.Find("Player1");
        // A click on Desk opens the menu for Player1 without walking to it.
        Scenes.Play("Desk.OnMouseUpAsButton");
        Assert.Equal("HireMenu(Clone)", player.transform.GetChild(1).gameObject.name);
    }

    [Fact]
    public void AWorkerFollowsPlayer1UntilToldAgain()
    {
        var worker = GameObject.Find("Hacker(Clone)");
        Scenes.Play("L_XAxis_1=1 60 L_XAxis_1=0 TriggersR_1=1 1 TriggersR_1=0 L_XAxis_1=1 39");
        var sprite = worker.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite;
        Scenes.Play("1");
        // After 40 frames behind Player1, the hacker stands at x 40, flipped, with a new sprite.
        Assert.Equal(40f, worker.transform.position.x);
        Assert.True(Flipped(worker));
        Assert.StartsWith("Hacker", sprite.name);
        Assert.NotSame(sprite, worker.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
        Scenes.Play("L_XAxis_1=-1 14 L_XAxis_1=0 TriggersR_1=1 1 TriggersR_1=0 L_XAxis_1=-1 40");
        // Once told again, the hacker stays at 40 while Player1 walks away.
        Assert.Equal(40f, worker.transform.position.x);

        Scenes.Play("L_XAxis_1=1 30 L_XAxis_1=0 TriggersR_1=1 1 TriggersR_1=0 L_XAxis_1=1 14 L_XAxis_1=0 TriggersR_1=1 1 TriggersR_1=0 L_YAxis_1=-1 1 L_YAxis_1=0 L_XAxis_1=-1 130");
        // After the longer walk, which includes a jump, the hacker ends at y 10 like Player1 and
        // is not flipped.
        Assert.Equal(new Vector3(-20, 10, 0), player.transform.position);
        Assert.Equal(10f, worker.transform.position.y);
        Assert.False(Flipped(worker));
    }

    [Fact]
    public void TheDoorTakesPlayer1WhereItLeads()
    {
        var controller = player.GetComponent<PlayerController>();
        Scenes.Play("L_XAxis_1=1 90 L_XAxis_1=0 TriggersR_1=1 1");
        Assert.True(controller.disabled);
        Scenes.Play("L_YAxis_1=1 1");
        Assert.Equal("UpDownChoser(Clone)", player.transform.GetChild(1).gameObject.name);
        Scenes.Play("L_YAxis_1=0 1 L_YAxis_1=-1 1");
        // Down on the chooser moves Player1 to (45, 10, 0), closes the chooser and re-enables the
        // player.
        Assert.Equal(new Vector3(45, 10, 0), player.transform.position);
        Assert.Equal(1, player.transform.childCount);
        Assert.False(controller.disabled);

        Scenes.Play("L_YAxis_1=0 TriggersR_1=0 1 TriggersR_1=1 1 B_1=1 1");
        // Pressing the trigger and then B there leaves the player free and in place.
        Assert.Equal(1, player.transform.childCount);
        Assert.False(controller.disabled);
        Assert.Equal(new Vector3(45, 10, 0), player.transform.position);
    }
}
