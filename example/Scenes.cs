// The host's part: the game's scenes, built in code as the scene files would hold them, with only the
// objects, names, tags, components and field values that the scripts look up or use. Textures and
// materials are blank placeholders with names.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The build list: 0 the main menu, 1 to 21 the levels, then "Levels" and "Help".</summary>
    public static void Install()
    {
        Host.scenes.Clear();
        Host.scenes.Add(("MainMenu", MainMenu));
        for (int level = 1; level <= 21; level++)
            Host.scenes.Add(("Level" + level, Level));
        Host.scenes.Add(("Levels", Levels));
        Host.scenes.Add(("Help", Help));
    }

    static void MainMenu()
    {
        var menu = new GameObject("Menu").AddComponent<MainMenuButtons>();
        menu.soundButton = new GameObject("SoundButton").AddComponent<Button>();
        menu.soundMat = Texture("sound-on");
        menu.unSoundMat = Texture("sound-off");
        new GameObject("MenuWalker").AddComponent<MainMenuCharacterWalker>();
        Music();
    }

    static void Levels()
    {
        var menu = new GameObject("LevelMenu").AddComponent<LevelMenu>();
        menu.openLevel = new Material { name = "open-level" };
        for (int level = 1; level <= 21; level++)
            menu.buttonList.Add(new GameObject("Level" + level + "Button").AddComponent<Button>());
        new GameObject("Menu").AddComponent<MainMenuButtons>();
        Music();
    }

    static void Help()
    {
        var help = new GameObject("HelpMenu").AddComponent<HelpMenuScript>();
        help.backObject = new GameObject("Background");
        help.backObject.AddComponent<Renderer>();
        for (int page = 1; page <= 6; page++)
            help.backGround.Add(Texture("help-" + page));
        new GameObject("Menu").AddComponent<MainMenuButtons>();
        Music();
    }

    /// <summary>
    /// The one layout of every level. The laser runs right along y = 1 through the Bullet to WallA's
    /// left side, where the orange portal goes; the blue portal goes under the ceiling block WallB,
    /// right above LaserBoltHome.
    /// </summary>
    static void Level()
    {
        var character = Body("CharacterRobotBoy", "Player", -6, -3, 1, 2);
        character.AddComponent<Rigidbody2D>();
        character.AddComponent<CharacterTransform>();

        var gun = Place(new GameObject("part_rock2et") { tag = "Player" }, -6, -2.5f, character.transform);
        var gunRotate = gun.AddComponent<GunRotate>();
        gunRotate.DiskPrefab = Disk<OrangeDiskScript>("OrangeDisk");
        gunRotate.blueDiskPrefab = Disk<BlueDiskScript>("BlueDisk");
        gunRotate.orangePortalPrefab = Portal<OrangePortalScript>("OrangePortal", "Orange");
        gunRotate.bluePortalPrefab = Portal<BluePortalScript>("BluePortal", "Blue");

        // The aim beam leaves the gun's tip along the gun's up, where the disks are pushed.
        var aim = Place(new GameObject("Laser"), -6, -1.7f, gun.transform);
        aim.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        aim.AddComponent<LineRenderer>();
        aim.AddComponent<ScriptLaser>();

        Body("Floor", "Untagged", 0, -4.25f, 20, 0.5f);
        Wall("WallA", 3, 1, 1, 2);
        Wall("WallB", -3, 3.5f, 2, 1);
        Body("UstDuvar", "UstDuvar", 6, -2, 2, 0.2f);

        var box = Body("ActiveBox", "ActiveBox", 0, -3.5f, 1, 1);
        box.AddComponent<Rigidbody2D>();
        box.AddComponent<ActiveBox>();

        var laserCreator = Place(new GameObject("LaserCreator"), -9, 1);
        laserCreator.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 180));
        laserCreator.AddComponent<LineRenderer>();
        laserCreator.AddComponent<LaserCreatorScript>();
        Body("Bullet", "Bullet", -8, 1, 0.3f, 0.3f);
        Body("LaserBoltHome", "LaserBoltHome", -3, -3.6f, 0.5f, 0.5f);

        Body("RedClosedDoor", "Untagged", 8.5f, -3, 0.2f, 2);
        Body("PortalDoor", "Untagged", 9.2f, -3, 0.5f, 2).AddComponent<PortalDoorScript>();

        var movingWall = Body("MovingWall", "Untagged", 8, 3.5f, 1, 0.3f);
        movingWall.AddComponent<Rigidbody2D>();
        movingWall.AddComponent<WallScript>();

        var canvas = new GameObject("Canvas");
        var jump = Place(new GameObject("JumpButton"), 0, 0, canvas.transform);
        jump.AddComponent<AxisTouchButton>();
        jump.AddComponent<Touch2>();

        Music();
    }

    static GameObject Disk<T>(string name) where T : MonoBehaviour, new()
    {
        var disk = Body(name, "Bullet", 0, 0, 0.2f, 0.2f);
        disk.AddComponent<Rigidbody2D>();
        disk.AddComponent<T>();
        return Host.Prefab(disk);
    }

    /// <summary>
    /// A portal with its trigger and the target its color's laser hits. Both sit behind the portal,
    /// toward its wall, so the beam it sends on does not start inside them.
    /// </summary>
    static GameObject Portal<T>(string name, string color) where T : MonoBehaviour, new()
    {
        var portal = new GameObject(name);
        portal.AddComponent<LineRenderer>();
        portal.AddComponent<T>();
        Body(color + "Trigger", name, -0.4f, 0, 0.6f, 0.6f, portal.transform).collider2D.isTrigger = true;
        Body(color + "Target", color + "Laser", -0.35f, 0, 0.6f, 0.6f, portal.transform).collider2D.isTrigger = true;
        return Host.Prefab(portal);
    }

    /// <summary>A wall drawn by its parent, with a collider on each side that a disk can hit.</summary>
    static void Wall(string name, float x, float y, float width, float height)
    {
        var wall = Place(new GameObject(name), x, y);
        wall.AddComponent<Renderer>();
        Body(name + ".Left", "LeftSide", x - width / 2, y, 0.1f, height, wall.transform);
        Body(name + ".Right", "RightSide", x + width / 2, y, 0.1f, height, wall.transform);
        Body(name + ".Up", "Upside", x, y + height / 2, width, 0.1f, wall.transform);
        Body(name + ".Down", "DownSide", x, y - height / 2, width, 0.1f, wall.transform);
    }

    static GameObject Body(string name, string tag, float x, float y, float width, float height, Transform parent = null)
    {
        var body = Place(new GameObject(name) { tag = tag }, x, y, parent);
        body.AddComponent<Collider2D>().size = new Vector2(width, height);
        return body;
    }

    static GameObject Place(GameObject o, float x, float y, Transform parent = null)
    {
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static void Music()
    {
        var music = new GameObject("Music");
        music.AddComponent<SoundPlayer>().gameMusic = music.AddComponent<AudioSource>();
    }

    static Texture2D Texture(string name) => new Texture2D { name = name };
}
