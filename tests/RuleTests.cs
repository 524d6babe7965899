/*
 * Pins the edge cases the jobs rest on, with the same Open, Frames, Hit, Enter and Place helpers.
 * They cover the level lock, the aim beam's length, which contacts remove a disk, a moved portal
 * giving back its wall, the two-body UstDuvar rule, the unlock after the last level, and the exit
 * speed from each portal facing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void LockedLevelDoesNotLoadAndLevelOneIsAlwaysOpen()
    {
        // Open stores PlayableLastLevel 0 and the menu raises it to 1, so Level1 is open. Level2
        // stays locked: no scene loads and ChoosenLevel stays 1.
        Open(22);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayableLastLevel"));
        Assert.Equal("open-level", Find("Level1Button").GetComponent<Button>().image.material.name);
        Script<LevelMenu>().Level2();
        Assert.Null(Frames(1));
        Assert.Equal(1, PlayerPrefs.GetInt("ChoosenLevel"));
    }

    [Fact]
    public void AimBeamPassesThePlayerAndRunsTwentyUnits()
    {
        Open(1);
        // With the mouse straight below the player, the beam starts at y = -3.3 and ends 20 units
        // lower, at -23.3.
        Input.mousePosition = new Vector3(-6, -3.8f, 0);
        Frames(2);
        var beam = Find("Laser").GetComponent<LineRenderer>();
        Near(-6, -3.3f, beam.start);
        Near(-6, -23.3f, beam.end);
    }

    [Fact]
    public void DisksSurviveTheBoxButNotOtherTriggersAndWallsWithoutSides()
    {
        Open(1);
        foreach (var color in new[] { "Orange", "Blue" })
        {
            var disk = color + "Disk(Clone)";
            if (color == "Orange")
                Script<GunRotate>().fireOrange();
            else
                Script<GunRotate>().fireBlue();
            Frames(1);
            // The box's trigger leaves the disk alive, while LaserBoltHome's trigger removes it. A
            // disk hitting Floor is removed and its portal stays hidden.
            Enter(disk, "ActiveBox");
            Frames(1);
            Assert.NotNull(Find(disk));
            Enter(disk, "LaserBoltHome");
            Frames(1);
            Assert.Null(Find(disk));
        }
        Script<GunRotate>().fireOrange();
        Frames(1);
        Hit("OrangeDisk(Clone)", "Floor");
        Frames(1);
        Assert.Null(Find("OrangeDisk(Clone)"));
        Assert.False(Find("OrangePortal(Clone)").activeInHierarchy);
    }

    [Fact]
    public void MovingAPortalGivesItsPreviousWallBack()
    {
        Open(1);
        Place("Orange", "WallA.Left");
        Place("Blue", "WallB.Down");
        Frames(1);
        // Moving blue from WallB.Down to WallA.Up makes WallB.Down solid again, returns WallB to
        // order 0 and opens WallA.Up.
        Place("Blue", "WallA.Up");
        Assert.False(Find("WallB.Down").collider2D.isTrigger);
        Assert.Equal(0, Find("WallB").renderer.sortingOrder);
        Assert.True(Find("WallA.Up").collider2D.isTrigger);
    }

    [Fact]
    public void LaserStaysShutWhileTheOtherIsStillOnUstDuvar()
    {
        Open(1);
        var laser = Script<LaserCreatorScript>();
        // While either body last landed on UstDuvar, the other landing on Floor does not reopen
        // the laser. This holds in both orders.
        Hit("CharacterRobotBoy", "UstDuvar");
        Frames(1);
        Hit("ActiveBox", "Floor");
        Assert.False(laser.isLaserBoolGetter());

        Hit("CharacterRobotBoy", "Floor");
        Hit("ActiveBox", "UstDuvar");
        Frames(1);
        Hit("CharacterRobotBoy", "Floor");
        Assert.False(laser.isLaserBoolGetter());
    }

    [Fact]
    public void DoorAfterTheLastLevelGoesToTheMenuAndNeverLowersTheUnlock()
    {
        // At 21 of 21, the door goes to MainMenu and keeps ChoosenLevel 21. From level 4 with 9
        // unlocked, it loads Level5 but leaves the unlock at 9.
        Open(21, choosen: 21, playable: 21, last: 21);
        Hit("CharacterRobotBoy", "PortalDoor");
        Assert.Equal("MainMenu", Frames(1));
        Assert.Equal(21, PlayerPrefs.GetInt("ChoosenLevel"));

        Open(4, choosen: 4, playable: 9, last: 21);
        Hit("CharacterRobotBoy", "PortalDoor");
        Assert.Equal("Level5", Frames(1));
        Assert.Equal(9, PlayerPrefs.GetInt("PlayableLastLevel"));
    }

    /// <summary>
    /// Each row enters blue on WallB.Down and leaves orange on the given side. Entries (-7, 0), (0,
    /// -2) and (0, -14) leave Up at (3, 2.65) with upward speeds 7, 10 and 14. On Left and Right, a
    /// fall of 8 becomes 8 outward with 1 up, and standing still becomes 0.6 outward with 0.75 up.
    /// </summary>
    [Theory]
    [InlineData("WallA.Up", -7, 0, 3, 2.65f, 0, 7)]
    [InlineData("WallA.Up", 0, -2, 3, 2.65f, 0, 10)]
    [InlineData("WallA.Up", 0, -14, 3, 2.65f, 0, 14)]
    [InlineData("WallA.Left", 0, -8, 1.85f, 1, -8, 1)]
    [InlineData("WallA.Left", 0, 0, 1.85f, 1, -0.6f, 0.75f)]
    [InlineData("WallA.Right", 0, -8, 4.15f, 1, 8, 1)]
    [InlineData("WallA.Right", 0, 0, 4.15f, 1, 0.6f, 0.75f)]
    public void BoxLeavesEachFacingWithItsSpeedRule(string side, float vx, float vy, float x, float y, float exitVx, float exitVy)
    {
        Open(1);
        Place("Blue", "WallB.Down");
        Place("Orange", side);
        var box = Find("ActiveBox");
        box.rigidbody2D.velocity = new Vector2(vx, vy);
        Enter("ActiveBox", "BlueTrigger");
        Near(x, y, box.transform.position);
        Near(exitVx, exitVy, box.rigidbody2D.velocity);
    }
}
