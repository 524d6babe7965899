using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the example's scenes through the stand-in's frame loop, as the start does.</summary>
static class Play
{
    /// <summary>Sets the stored values, resets the scripts' static state and runs the scene's first frame.</summary>
    public static void Open(int scene, int choosen = 0, int playable = 0, int last = 0, int sound = 0)
    {
        PlayerPrefs.SetInt("ChoosenLevel", choosen);
        PlayerPrefs.SetInt("PlayableLastLevel", playable);
        PlayerPrefs.SetInt("LastLevel", last);
        PlayerPrefs.SetInt("SoundVal", sound);
        new LaserCreatorScript().laserShutDown();
        new BluePortalScript().secondLaserCloser();
        new OrangePortalScript().secondLaserCloser();
        new BlueDiskScript().ClearList();
        new OrangeDiskScript().ClearList();
        Input.mousePosition = Vector3.zero;
        Host.quit = false;
        Scenes.Install();
        Host.Load(scene);
        Host.Step();
    }

    public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

    public static T Script<T>() where T : Component =>
        Host.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>Runs frames; returns the scene loaded last, or null.</summary>
    public static string Frames(int count)
    {
        string loaded = null;
        for (int i = 0; i < count; i++)
            loaded = Host.Step() ?? loaded;
        return loaded;
    }

    public static void Hit(string a, string b)
    {
        Find(a).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Find(b) });
        Find(b).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Find(a) });
    }

    public static void Enter(string a, string b)
    {
        Find(a).SendMessage("OnTriggerEnter2D", Find(b).collider2D);
        Find(b).SendMessage("OnTriggerEnter2D", Find(a).collider2D);
    }

    /// <summary>Fires a disk and lets it hit the wall side, as the player places a portal.</summary>
    public static GameObject Place(string color, string side)
    {
        if (color == "Orange")
            Script<GunRotate>().fireOrange();
        else
            Script<GunRotate>().fireBlue();
        Host.Step();
        Hit(color + "Disk(Clone)", side);
        Host.Step();
        return Find(color + "Portal(Clone)");
    }

    public static void Near(float expectedX, float expectedY, Vector3 actual)
    {
        Assert.Equal(expectedX, actual.x, 3);
        Assert.Equal(expectedY, actual.y, 3);
    }
}
