/*
 * Tests of talking with F. A dialogue holder's child texts type themselves out, F moves on to the
 * next line and closes after the last, and a finished talk runs its effect, such as enabling
 * shooting, adding the stone to the bullets, removing the giver or door, or triggering the sign.
 * The last test checks that an outline shows only while the player is inside.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogueTests : GameTest
{
    [Fact]
    public void FOpensTheDialogueTypesEachLineAndMovesOnUntilItCloses()
    {
        Load(-0.5f, -1);
        Hold(1, KeyCode.F);
        var holder = Obj("TalkerDialog");
        Text first = holder.transform.GetChild(0).GetComponent<Text>(), second = holder.transform.GetChild(1).GetComponent<Text>();
        // One frame after F only "He" is typed, and ten more frames complete "Hello.".
        Assert.Equal("He", first.text);
        Engine.Frame(10);
        Assert.Equal("Hello.", first.text);
        Hold(1, KeyCode.F);
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal("B", second.text);
        Engine.Frame(10);
        Hold(1, KeyCode.F);
        Assert.False(holder.activeSelf);
    }

    /// <summary>
    /// Opens the talk, lets the line finish over 10 frames, and presses F to end it. One more frame
    /// follows so that a destroyed giver is removed.
    /// </summary>
    static void Talk()
    {
        Hold(1, KeyCode.F);
        Engine.Frame(10);
        Hold(1, KeyCode.F);
        Engine.Frame();
    }

    [Fact]
    public void GunGiverEnablesShootingSavesItAndGoes()
    {
        Load(3, -1);
        var shoot = Get<shoot>("Player");
        Assert.False(shoot.enabled);
        Talk();
        Assert.True(shoot.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("GunTaken"));
        Assert.Null(Obj("GunGiver"));
    }

    [Fact]
    public void StoneGiverAddsTheStoneToTheBulletsAndGoes()
    {
        Load(6, -1);
        Hold(1, KeyCode.F);
        // The extra F is pressed before Talk so that the line is still being typed when Talk's
        // first F arrives.
        Talk(); // F pressed again while the line is typed
        Assert.Equal(new[] { Obj("камушек") }, Get<shoot>("Player").bullets);
        Assert.Null(Obj("StoneGiver"));
    }

    [Fact]
    public void FOpensTheDoorAndPlaysTheSign()
    {
        Load(9, -1);
        Hold(1, KeyCode.F);
        Assert.Null(Obj("Door"));
        Load(12, -1);
        Hold(1, KeyCode.F);
        Assert.Contains("dialog", Get<Animator>("Sign").triggers);
    }

    [Fact]
    public void OutlineShowsWhileThePlayerIsInside()
    {
        Load(9, -1);
        Engine.Frame(2);
        SpriteRenderer shadow = Get<SpriteRenderer>("Outline"), door = Get<SpriteRenderer>("Door");
        Assert.True(shadow.enabled);
        Assert.Equal("outline", door.material.name);
        Hold(45, KeyCode.S);
        Assert.False(shadow.enabled);
        Assert.Equal("default", door.material.name);

        var other = new GameObject("Other");
        other.AddComponent<SpriteRenderer>();
        var outline = other.AddComponent<Outline>();
        Engine.Frame();
        // An Outline added at run time builds its own child named Outline, and its action points
        // at that child.
        Assert.Same(other.transform.Find("Outline").gameObject, outline.action.gameObject);
    }
}
