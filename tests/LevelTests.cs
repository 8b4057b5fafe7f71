/*
 * Runs whole scenes on the shared engine to check exits, spawns, the main menu, the pause menu,
 * cutscenes and the saved flags that decide what a scene keeps. Each test places the player
 * through Load, feeds keys, then reads the scene index, PlayerPrefs and the object list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void ExitFadesSavesAndLoadsItsScene()
    {
        Load(18, -1);
        // Putting the stone in the bullet list before leaving checks that it is saved as a flag
        // and is still the only bullet once the new scene loads.
        Get<shoot>("Player").bullets.Add(Obj("камушек"));
        Object.Destroy(Obj("GunGiver"));
        Hold(1, KeyCode.F);
        Assert.Contains("fade", Get<Animator>("Fade").triggers);
        // The fade runs before the load, so the scene index only changes after these frames.
        Engine.Frame(50);
        Assert.Equal(2, scene);
        Assert.Equal(2, PlayerPrefs.GetInt("lastScene"));
        // Each name maps through PlayerPrefs.GetInt to its saved flag: the destroyed GunGiver and
        // the held stone are saved as 1 beside Bridge, while Door stays 0.
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { "Bridge", "камушек", "GunGiver", "Door" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(1, PlayerAt.x, 3);
        Assert.Equal(1, PlayerAt.y, 3);
        Assert.Null(Obj("GunGiver"));
        Assert.NotNull(Obj("Door"));
        Assert.Equal("камушек", Get<shoot>("Player").bullets.Single().name);
    }

    [Fact]
    public void SpawnLoadsSceneFiveWithoutSavingWhatIsGone()
    {
        Load(0, -4);
        Object.Destroy(Obj("GunGiver"));
        Obj("Player").SendMessage("Spawn");
        // Unlike the exit, this path saves nothing, so GunGiver's flag stays 0 and it is back in
        // scene 5.
        Engine.Frame(51);
        Assert.Equal(5, scene);
        Assert.Equal(0, PlayerPrefs.GetInt("GunGiver"));
        Assert.NotNull(Obj("GunGiver"));
        Assert.Equal(-1, PlayerAt.x, 3);
        Assert.Equal(-2.6f, PlayerAt.y, 3);
    }

    [Fact]
    public void MainMenuContinuesStartsANewGameAndQuits()
    {
        Load(0, 0, 0);
        Assert.False(Get<Button>("Continue").interactable);
        PlayerPrefs.SetInt("lastScene", 3);
        PlayerPrefs.SetInt("GunTaken", 1);
        Load(0, 0, 0);
        Assert.True(Get<Button>("Continue").interactable);
        Obj("Menu").SendMessage("ContinueGame");
        Engine.Frame(51);
        Assert.Equal(3, scene);

        Load(0, 0, 0);
        Obj("Menu").SendMessage("NewGame");
        Engine.Frame(51);
        Assert.Equal(1, scene);
        Assert.Equal(0, PlayerPrefs.GetInt("GunTaken"));
        // A new game ignores the PosX and PosY of 0 that Load wrote and starts the player at its
        // own spot.
        Assert.Equal(-2.43f, PlayerAt.x, 3);
        Assert.Equal(-0.84f, PlayerAt.y, 3);

        Load(0, 0, 0);
        Obj("Menu").SendMessage("Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapePausesAndEscapeContinueOrMainMenuResume()
    {
        Load(0, -4);
        var menu = Obj("Pause");
        Hold(1, KeyCode.Escape);
        Assert.True(menu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        var at = PlayerAt;
        Hold(10, KeyCode.D);
        Assert.Equal(at.x, PlayerAt.x);
        Hold(1, KeyCode.Escape);
        Assert.False(menu.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Hold(1, KeyCode.Escape);
        Obj("Canvas").SendMessage("Continue");
        Assert.False(menu.activeSelf);
        Assert.Equal(1, Time.timeScale);

        Hold(1, KeyCode.Escape);
        Obj("Canvas").SendMessage("MainMenu");
        Engine.Frame();
        Assert.Equal(0, scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CutscenesHoldThePlayerAndTheLeverSceneBorrowsHisAnimator()
    {
        Load(-6, -1);
        var at = PlayerAt;
        Engine.Press(KeyCode.D);
        Engine.Frame(45);
        // For the first 45 frames the cutscene holds the player in place although D is down; by
        // frame 55 it is gone and he moves.
        Assert.Equal(at.x, PlayerAt.x);
        Engine.Frame(10);
        Assert.Null(Obj("Cutscene"));
        Assert.True(PlayerAt.x > at.x);
        Engine.Release(KeyCode.D);

        Load(15, -1);
        var anim = Get<Animator>("Player");
        var controller = anim.runtimeAnimatorController;
        Hold(1, KeyCode.F);
        // Pressing F at the lever clears the player's controller, and after 50 frames the very
        // same instance is back.
        Assert.Null(anim.runtimeAnimatorController);
        Engine.Frame(50);
        Assert.Same(controller, anim.runtimeAnimatorController);
    }

    [Fact]
    public void VariousLoadShowsStokUntilItsFlagIsSaved()
    {
        Load(0, -4);
        Assert.True(Obj("Bridge").activeSelf);
        Assert.Null(Obj("NewBridge"));
        Assert.Equal(1, PlayerPrefs.GetInt("Visited"));
        PlayerPrefs.SetInt("Bridge", 1);
        Load(0, -4);
        Assert.Null(Obj("Bridge"));
        Assert.True(Obj("NewBridge").activeSelf);
    }
}
