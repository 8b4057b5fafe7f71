/*
 * Checks the player's walking, jump, death and shooting, and the objects and background that react
 * to him, each test loading scene 1 at a chosen spot. Speeds are read as distance over a frame
 * count, so one frame runs with the key down before the start position is taken.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void PlayerWalksAtItsSpeedAndSlowerOnTheDiagonal()
    {
        Load(0, -4);
        Engine.Press(KeyCode.D);
        Engine.Frame();
        var at = PlayerAt;
        // Ten frames give 0.3, so walking covers 0.03 a frame.
        Engine.Frame(10);
        Assert.Equal(at.x + 0.3f, PlayerAt.x, 3);
        Assert.Equal(at.y, PlayerAt.y, 3);
        Engine.Press(KeyCode.W);
        Engine.Frame();
        at = PlayerAt;
        // On the diagonal each axis gains 0.24 in ten frames, 0.024 a frame, less than the
        // straight 0.03.
        Engine.Frame(10);
        Assert.Equal(at.x + 0.24f, PlayerAt.x, 3);
        Assert.Equal(at.y + 0.24f, PlayerAt.y, 3);
    }

    [Fact]
    public void JumpIsTenTimesFasterOnceACooldownAndNoMoveWhileChargingOrTalking()
    {
        PlayerPrefs.SetInt("GunTaken", 1);
        Load(-2.4f, -1);
        var triggers = Get<Animator>("Player").triggers;
        Engine.Press(KeyCode.D);
        Engine.Frame(2);
        Engine.Press(KeyCode.LeftShift);
        Engine.Frame();
        var x = PlayerAt.x;
        // Five frames of jump give 1.5, which is 0.3 a frame, ten times the walking speed.
        Engine.Frame(5);
        Assert.Equal(x + 1.5f, PlayerAt.x, 3);
        Engine.Release(KeyCode.LeftShift);
        Engine.Frame();
        Engine.Press(KeyCode.LeftShift);
        Engine.Frame();
        // Pressing again one frame after release adds no second jump trigger, so a cooldown holds
        // the jump back.
        Assert.Equal(1, triggers.Count(t => t == "jump"));

        Engine.Press(KeyCode.Space);
        // While Space charges a shot the player does not move, even with D down.
        Engine.Frame(2);
        x = PlayerAt.x;
        Engine.Frame(5);
        Assert.Equal(x, PlayerAt.x);
        Engine.Release(KeyCode.Space, KeyCode.D, KeyCode.LeftShift);
        Hold(1, KeyCode.F);
        // GameObject.Find returns only active objects, so this shows the dialog is open.
        Assert.True(GameObject.Find("TalkerDialog") != null);
        x = PlayerAt.x;
        Hold(5, KeyCode.D);
        Assert.Equal(x, PlayerAt.x);
    }

    [Fact]
    public void DangerReachingHitBKillsThePlayer()
    {
        Load(0, -4);
        Object.Instantiate(Obj("ball"), PlayerAt, Quaternion.identity);
        // One frame with the ball on the player is enough to trigger Dead, after which keys no
        // longer move him.
        Engine.Frame();
        Assert.Contains("Dead", Get<Animator>("Player").triggers);
        var at = PlayerAt;
        Hold(10, KeyCode.D);
        Assert.Equal(at.x, PlayerAt.x);
    }

    [Fact]
    public void ChargedShotFiresTheCurrentBulletAlongTheAim()
    {
        PlayerPrefs.SetInt("GunTaken", 1);
        Load(0, -4);
        var shoot = Get<shoot>("Player");
        GameObject stone = Obj("камушек"), debris = Obj("debris");
        Hold(1, KeyCode.Q); // with no bullets it stays on the first
        shoot.bullets.AddRange(new[] { stone, debris });
        // Five frames of charge are too short to fire.
        Hold(5, KeyCode.Space);
        Assert.Null(Obj("камушек(Clone)"));

        Hold(1, KeyCode.E);
        Hold(1, KeyCode.E); // wraps back to the stone
        Hold(30, KeyCode.Space, KeyCode.D);
        var shot = Obj("камушек(Clone)");
        // A 30-frame charge with D down fires the stone 0.5 right of the player at velocity (10,
        // 0), and the stone stays in the list.
        Assert.Equal(PlayerAt.x + 0.5f, shot.transform.position.x, 3);
        Assert.Equal(10, shot.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0, shot.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(new[] { stone, debris }, shoot.bullets);

        Hold(1, KeyCode.Q); // wraps to the last
        Hold(30, KeyCode.Space);
        Assert.NotNull(Obj("debris(Clone)"));
        // Firing the last bullet removes it from the list, and the next shot is the first bullet
        // again, which shows as the newest object.
        Assert.Equal(new[] { stone }, shoot.bullets);
        Hold(30, KeyCode.Space); // the last one used up, back to the first
        Assert.Equal("камушек(Clone)", Engine.objects[^1].name);
    }

    [Fact]
    public void StoneGoesASecondAfterItStopsAndRitasBallStopsLeavingThePlayer()
    {
        Load(0, -4);
        var stone = Object.Instantiate(Obj("камушек"), new Vector3(0, -8, 0), Quaternion.identity);
        stone.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
        // A stone pushed at 2 is still there after 70 frames and gone by 80.
        Engine.Frame(70);
        Assert.Contains(stone, Engine.objects);
        Engine.Frame(10);
        Assert.DoesNotContain(stone, Engine.objects);

        var ball = Object.Instantiate(Obj("ball"), PlayerAt, Quaternion.identity);
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        // The ball leaves the player at 5 and is gone by frame 13, before it passes one unit to
        // his right.
        Engine.Frame(3);
        Assert.Contains(ball, Engine.objects);
        Engine.Frame(10);
        Assert.DoesNotContain(ball, Engine.objects);
        Assert.True(ball.transform.position.x < PlayerAt.x + 1);
    }

    [Fact]
    public void BackgroundFollowsTheCameraOffsetFromZero()
    {
        Load(2, -4);
        Hold(10, KeyCode.D);
        Vector3 cam = Obj("Camera").transform.position, background = Obj("BackGround").transform.position;
        // For example, a camera at (3, -2) puts the background at (2, -0.667), as x / 1.5 and (y +
        // 1) / 1.5.
        Assert.Equal(-700, cam.z);
        Assert.Equal(cam.x / 1.5f, background.x, 3);
        Assert.Equal((cam.y + 1) / 1.5f, background.y, 3);
    }
}
