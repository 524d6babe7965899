/*
 * Drives each job of the game end to end. Open stores the chosen values and loads a scene, then
 * the test calls a script's public method or sends contacts through Hit, Enter or Place, and
 * Frames steps the host loop and returns the scene that got loaded. Application.LoadLevel only
 * sets a pending level that loads at the end of the frame, so every menu or door action is
 * followed by a frame before its scene name is checked. PlayerPrefs values stay in memory between
 * calls, so each check reads what the scene's scripts wrote after Open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test a job of the game, through the example's scenes.</summary>
public class JobTests
{
    [Fact]
    public void MusicSwitchFlipsSoundValTheButtonAndTheMusic()
    {
        // SoundVal 1 is stored before the menu's first frame, so the button starts on sound-on and
        // the music is already playing.
        Open(0, sound: 1);
        var texture = Find("SoundButton").GetComponent<Button>().image.material;
        var music = Find("Music").GetComponent<AudioSource>();
        Assert.Equal("sound-on", texture.mainTexture.name);
        Assert.True(music.isPlaying);

        // Each switch flips SoundVal, the button's texture and the music's mute together, and a
        // second switch brings back sound-on and unmuted.
        Script<MainMenuButtons>().VolumeChanger();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundVal"));
        Assert.Equal("sound-off", texture.mainTexture.name);
        Assert.True(music.mute);

        Script<MainMenuButtons>().VolumeChanger();
        Frames(1);
        Assert.Equal("sound-on", texture.mainTexture.name);
        Assert.False(music.mute);
    }

    [Fact]
    public void StartGameLoadsTheChosenLevelOrLevelOne()
    {
        Open(0);
        // Open(0) stores ChoosenLevel 0, so StartGame falls back to Level1 and stores 1. A stored
        // 7 loads Level7 instead.
        Script<MainMenuButtons>().StartGame();
        Assert.Equal("Level1", Frames(1));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenLevel"));

        Open(0, choosen: 7);
        Script<MainMenuButtons>().StartGame();
        Assert.Equal("Level7", Frames(1));
    }

    [Fact]
    public void MenuButtonsMoveBetweenScenesAndQuit()
    {
        Open(0);
        Script<MainMenuButtons>().LevelMenu();
        Assert.Equal("Levels", Frames(1));
        Script<MainMenuButtons>().HelpMenu();
        Assert.Equal("Help", Frames(1));
        Script<MainMenuButtons>().BackToMenu();
        Assert.Equal("MainMenu", Frames(1));
        Script<MainMenuButtons>().ExitGame();
        // Quit only sets Host.quit, so no frame has to run before the check.
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelMenuOpensUnlockedLevels()
    {
        // Open stores 0 for LastLevel and ChoosenLevel, so the level menu's first frame must have
        // written 21 and 1. With 3 unlocked, only buttons up to Level3 get the open-level
        // material.
        Open(22, playable: 3);
        Assert.Equal(21, PlayerPrefs.GetInt("LastLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenLevel"));
        Assert.Equal("open-level", Find("Level3Button").GetComponent<Button>().image.material.name);
        Assert.NotEqual("open-level", Find("Level4Button").GetComponent<Button>().image.material.name);

        Script<LevelMenu>().Level3();
        Assert.Equal("Level3", Frames(1));
        Assert.Equal(3, PlayerPrefs.GetInt("ChoosenLevel"));
    }

    [Fact]
    public void HelpPagesStepAndStopAtBothEnds()
    {
        Open(23);
        var page = Find("Background").renderer.material;
        Assert.Equal("help-1", page.mainTexture.name);
        // At help-1, PreviousText stays put. Five NextText calls reach help-6, so the sixth is
        // ignored.
        Script<HelpMenuScript>().PreviousText();
        Assert.Equal("help-1", page.mainTexture.name);
        for (int i = 0; i < 6; i++)
            Script<HelpMenuScript>().NextText();
        Assert.Equal("help-6", page.mainTexture.name);
        Script<HelpMenuScript>().PreviousText();
        Assert.Equal("help-5", page.mainTexture.name);
    }

    [Fact]
    public void GunTurnsToTheMouseAndTheAimBeamFollowsIt()
    {
        Open(1);
        // A second GunRotate on a new object at (0, -2.5), with the mouse straight to its right,
        // must turn to the same 270 as the scene's gun.
        var untagged = new GameObject("Gun").AddComponent<GunRotate>();
        untagged.transform.position = new Vector3(0, -2.5f, 0);
        // ScreenToWorldPoint only shifts z by -10, so this screen point is the world point (4,
        // -2.5).
        Input.mousePosition = new Vector3(4, -2.5f, 0);
        Frames(2);
        Assert.Equal(270, Find("part_rock2et").transform.eulerAngles.z, 3);
        Assert.Equal(270, untagged.transform.eulerAngles.z, 3);
        var beam = Find("Laser").GetComponent<LineRenderer>();
        Assert.True(beam.enabled);
        Near(-5.2f, -2.5f, beam.start);
        Near(8.4f, -2.5f, beam.end);

        // At (-9, -5) the gun keeps its last angle of 270 and the aim beam is switched off.
        Input.mousePosition = new Vector3(-9, -5, 0);
        Frames(2);
        Assert.Equal(270, Find("part_rock2et").transform.eulerAngles.z, 3);
        Assert.False(beam.enabled);
    }

    [Fact]
    public void DisksLeaveTheGunTurnedAsItWithTheirPush()
    {
        Open(1);
        Input.mousePosition = new Vector3(4, -2.5f, 0);
        var gun = Find("part_rock2et").transform;
        gun.position = new Vector3(-6, -2.5f, -1);
        Frames(1);
        Script<GunRotate>().fireOrange();
        Script<GunRotate>().fireBlue();
        Frames(1);
        var orange = Find("OrangeDisk(Clone)");
        // Each disk takes the gun's rotation and position. For the same aim, orange expects (17,
        // -600) and blue (17, -30).
        Assert.True(orange.transform.rotation == gun.rotation);
        Near(-6, -2.5f, orange.transform.position);
        Near(17, -600, orange.rigidbody2D.velocity);
        Near(17, -30, Find("BlueDisk(Clone)").rigidbody2D.velocity);
    }

    [Fact]
    public void DiskPlacesItsPortalOffTheSideItHits()
    {
        Open(1);
        // The orange portal on WallA.Left appears at (2.35, 1), facing 180 degrees, and the disk
        // is gone. WallA.Up puts blue at (3, 2.15), facing 90.
        var portal = Place("Orange", "WallA.Left");
        Assert.True(portal.activeInHierarchy);
        Near(2.35f, 1, portal.transform.position);
        Assert.Equal(180, portal.transform.eulerAngles.z, 3);
        Assert.Null(Find("OrangeDisk(Clone)"));

        portal = Place("Blue", "WallA.Up");
        Near(3, 2.15f, portal.transform.position);
        Assert.Equal(90, portal.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void BothPortalsShownOpenTheirWalls()
    {
        Open(1);
        var orange = Place("Orange", "WallA.Left");
        // With only one portal shown, its wall stays solid. Once both are shown and a frame runs,
        // both sides become triggers, the walls draw at order 1 and the portals at 2.
        Assert.False(Find("WallA.Left").collider2D.isTrigger);
        var blue = Place("Blue", "WallB.Down");
        Frames(1);
        Assert.True(Find("WallA.Left").collider2D.isTrigger);
        Assert.True(Find("WallB.Down").collider2D.isTrigger);
        Assert.Equal(1, Find("WallA").renderer.sortingOrder);
        Assert.Equal(1, Find("WallB").renderer.sortingOrder);
        Assert.Equal(2, orange.renderer.sortingOrder);
        Assert.Equal(2, blue.renderer.sortingOrder);
    }

    [Fact]
    public void BoxLeavesTheOtherPortal()
    {
        Open(1);
        Place("Orange", "WallA.Left");
        Place("Blue", "WallB.Down");
        // The box enters orange and comes out of blue on WallB.Down at (-3, 2.35), moving (0, -5).
        Enter("ActiveBox", "OrangeTrigger");
        Near(-3, 2.35f, Find("ActiveBox").transform.position);
        Near(0, -5, Find("ActiveBox").rigidbody2D.velocity);
    }

    [Fact]
    public void CharacterLeavesTheOtherPortalOnlyWhenItIsShown()
    {
        Open(1);
        Place("Orange", "WallA.Left");
        // With no blue portal yet, entering orange leaves the character at (-6, -3).
        Enter("CharacterRobotBoy", "OrangeTrigger");
        Near(-6, -3, Find("CharacterRobotBoy").transform.position);

        Place("Blue", "WallB.Down");
        Find("CharacterRobotBoy").rigidbody2D.velocity = new Vector2(2, -1);
        Enter("CharacterRobotBoy", "BlueTrigger");
        Near(1.85f, 1, Find("CharacterRobotBoy").transform.position);
        Near(-0.6f, 0.75f, Find("CharacterRobotBoy").rigidbody2D.velocity);
    }

    [Fact]
    public void LandingOnUstDuvarShutsTheLaserAndLandingElsewhereReopensIt()
    {
        Open(1);
        var laser = Script<LaserCreatorScript>();
        // Landing on Floor keeps the laser on and UstDuvar shuts it, whether the box or the
        // character lands there.
        Hit("ActiveBox", "Floor");
        Assert.True(laser.isLaserBoolGetter());
        Hit("ActiveBox", "UstDuvar");
        Assert.False(laser.isLaserBoolGetter());
        Hit("ActiveBox", "Floor");
        Assert.True(laser.isLaserBoolGetter());
        Hit("CharacterRobotBoy", "UstDuvar");
        Assert.False(laser.isLaserBoolGetter());
    }

    [Fact]
    public void LaserDestroysBulletsOpensTheDoorAndRestartsOnThePlayer()
    {
        // ChoosenLevel 1 makes the final restart reload Level1. One frame after laserOpen the
        // Bullet is gone, and after another the beam ends at x = 2.45 with the door closed.
        Open(1, choosen: 1);
        Script<LaserCreatorScript>().laserOpen();
        Frames(1);
        Assert.Null(Find("Bullet"));
        Frames(1);
        var beam = Find("LaserCreator").GetComponent<LineRenderer>();
        Near(2.45f, 1, beam.end);
        Assert.True(Find("RedClosedDoor").activeInHierarchy);

        // With LaserBoltHome on the beam's line y = 1, the beam stops at x = -5.25 and the door
        // opens. Moving it off the line closes the door again.
        Find("LaserBoltHome").transform.position = new Vector3(-5, 1, 0);
        Frames(1);
        Assert.False(Find("RedClosedDoor").activeInHierarchy);
        Near(-5.25f, 1, beam.end);

        Find("LaserBoltHome").transform.position = new Vector3(-5, -3.6f, 0);
        Frames(1);
        Assert.True(Find("RedClosedDoor").activeInHierarchy);

        // The character on the beam's line at (-7, 1) restarts Level1 in the next frame.
        Find("CharacterRobotBoy").transform.position = new Vector3(-7, 1, 0);
        Assert.Equal("Level1", Frames(1));
    }

    [Theory]
    [InlineData("Orange", "Blue")]
    [InlineData("Blue", "Orange")]
    public void LaserOnOnePortalsTargetIsSentOnByTheOther(string hit, string sender)
    {
        // Runs once with each color as the portal the laser hits, and the other color as the
        // sender whose own LineRenderer draws the sent-on beam.
        Open(1, choosen: 1);
        Place(hit, "WallA.Left");
        var beam = Place(sender, "WallB.Up").GetComponent<LineRenderer>();
        Script<LaserCreatorScript>().laserOpen();
        // On WallB.Up the sent beam ends at y = 24.15. Moved to WallB.Down, it ends at y = -3.35
        // and opens the door.
        Frames(3);
        Near(-3, 24.15f, beam.end);

        Place(sender, "WallB.Down");
        Frames(3);
        Assert.True(beam.enabled);
        Near(-3, -3.35f, beam.end);
        Assert.False(Find("RedClosedDoor").activeInHierarchy);

        Find("CharacterRobotBoy").transform.position = new Vector3(-3, -1, 0);
        Assert.Equal("Level1", Frames(1));
    }

    [Fact]
    public void DoorLoadsTheNextLevelAndUnlocksItAndEscapeGoesToTheMenu()
    {
        // At level 4 with 4 unlocked, the door loads Level5 and stores 5 as both the chosen and
        // the playable level.
        Open(4, choosen: 4, playable: 4, last: 21);
        Hit("CharacterRobotBoy", "PortalDoor");
        Assert.Equal("Level5", Frames(1));
        Assert.Equal(5, PlayerPrefs.GetInt("ChoosenLevel"));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayableLastLevel"));

        // The load happened at the end of the previous frame, so this frame is Level5's first.
        // Host.Step with Escape down then returns MainMenu.
        Frames(1);
        Assert.Equal("MainMenu", Host.Step(KeyCode.Escape));
    }

    [Fact]
    public void MovingWallGetsItsSpeedThreeSecondsAfterStart()
    {
        Open(1);
        // Open already ran one frame, so after 178 more the scene has run 179 frames of 1/60 s
        // (about 2.98 s) and the wall is still. The 180th frame reaches 3 s and the wall moves at
        // (150, 0).
        Frames(178);
        Near(0, 0, Find("MovingWall").rigidbody2D.velocity);
        Frames(1);
        Near(150, 0, Find("MovingWall").rigidbody2D.velocity);
    }

    [Fact]
    public void JumpButtonPressTellsTheTouchButton()
    {
        Open(1);
        Script<Touch2>().OnPointerDown(new UnityEngine.EventSystems.PointerEventData());
        Assert.True(Script<AxisTouchButton>().jump);
    }

    [Fact]
    public void FlipGunMirrorsItsHeight()
    {
        Open(1);
        // Each FlipGun negates the gun's localScale.y: from 1 to -1, then back.
        Script<GunRotate>().FlipGun();
        Assert.Equal(-1, Find("part_rock2et").transform.localScale.y);
        Script<GunRotate>().FlipGun();
        Assert.Equal(1, Find("part_rock2et").transform.localScale.y);
    }

    [Fact]
    public void MenuWalkerStepsTwoUnitsASecond()
    {
        Open(0);
        // Time.deltaTime is fixed at 1/60, so the walker's step is 2/60, about 0.033 units a
        // frame.
        Assert.Equal(2 * Time.deltaTime, Script<MainMenuCharacterWalker>().getHValue());
    }
}
