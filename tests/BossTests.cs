/*
 * Each test loads a scene through the GameTest helpers and drives the scripts with key holds, sent
 * messages and frames. It then checks what they leave behind: clone counts, animator parameters
 * and triggers, active flags, positions and recorded sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest
{
    /// <summary>
    /// Counts live clones of ball. Instantiate adds "(Clone)" to the name, and a destroyed object
    /// leaves Engine.objects at the end of its frame.
    /// </summary>
    static int Balls => Engine.objects.Count(g => g.name == "ball(Clone)");

    [Fact]
    public void RitaThrowsBallsGetsHitTeleportsAndShields()
    {
        Load(0, 6);
        var turel = Obj("Turel").transform;
        var ahead = turel.InverseTransformPoint(PlayerAt).y; // grows as the turret turns toward the player
        Engine.Frame();
        Assert.True(turel.InverseTransformPoint(PlayerAt).y > ahead);

        Hold(1, KeyCode.G);
        Engine.Frame(23);
        // Ball timing in frames after the G hold: none through 23 frames, one on the 24th, two by
        // the 29th.
        Assert.Equal(0, Balls);
        Engine.Frame();
        Assert.Equal(1, Balls);
        Engine.Frame(5);
        Assert.Equal(2, Balls);

        var rita = Get<Rita>("Rita");
        var parameters = Get<Animator>("Rita").parameters;
        Object.Instantiate(Obj("ball"), rita.transform.position, Quaternion.identity);
        Engine.Frame();
        // A ball placed at Rita's position sets the hit parameter after a single frame, because
        // trigger contacts are checked inside Frame.
        Assert.Equal(true, parameters["hit"]);
        Obj("Rita").SendMessage("TeleportAndCountUp");
        Assert.Equal((3, 6f, false), (rita.count, rita.power, parameters["hit"]));
        Assert.InRange(rita.transform.position.x, -4, 3);
        Assert.InRange(rita.transform.position.y, -5, 4);

        var shield = Obj("Shield");
        Obj("Rita").SendMessage("ShieldTime");
        Engine.Frame(145);
        // The shield is still up after 145 frames and down by 155, so its time runs out between
        // the two.
        Assert.True(shield.activeSelf);
        Engine.Frame(10);
        Assert.False(shield.activeSelf);
    }

    [Fact]
    public void StoneBreaksTheRock()
    {
        PlayerPrefs.SetInt("GunTaken", 1);
        PlayerPrefs.SetInt("камушек", 1);
        Load(0, 0.2f);
        Hold(30, KeyCode.Space);
        Engine.Frame(15);
        Assert.Contains("boom", Get<Animator>("Rock").triggers);
        Assert.True(Obj("WhiteWind").activeSelf);

        Obj("Rock").SendMessage("Destroy");
        Assert.Equal(8, Engine.objects.Count(g => g.name == "debris(Clone)"));
        Assert.True(Obj("AfterBoom").activeSelf);
        Assert.Equal(8, PlayerAt.y);
        Assert.Empty(Get<shoot>("Player").bullets);
        Engine.Frame();
        // The rock stays listed until a frame ends after it is destroyed.
        Assert.Null(Obj("Rock"));
    }

    [Fact]
    public void SoundPlaysOnTheSourceOrAtItsPlaceWhenDestroyed()
    {
        Load(0, -4);
        var sounds = Get<Sounds>("Rock");
        sounds.PlaySound();
        Assert.Equal("boom", Get<AudioSource>("Rock").played.Single().name);
        // With destroyed set, the clip is recorded with a world position in playedAtPoint rather
        // than on the Rock's own source.
        sounds.PlaySound(destroyed: true);
        var (clip, at) = AudioSource.playedAtPoint.Single();
        Assert.Equal(("boom", 0f, 3f), (clip.name, at.x, at.y));
    }
}
