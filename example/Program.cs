// The start: loads the main menu, then does the host's part for each command read from standard
// input, one a line, and runs one frame after it. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Fixes the culture so float.Parse reads "2.5" with a dot and the "0.##" formats in Show print
// dots, whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Install();
// Install must come first, because Load indexes Host.scenes. This first load is not made by Step,
// so its scene name is printed here by hand.
Host.Load(0);
Console.WriteLine("scene 0 MainMenu");

string line;
// Stops at end of input, or once a script has set Host.quit, which can happen partway through a
// "frames" run.
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    // Every accepted command runs one frame unless "frames N" says otherwise, and "frames 0" runs
    // none.
    int frames = 1;
    var keys = new KeyCode[0];
    // Set by show and prefs so that the printout comes after the frames and shows the state those
    // frames left.
    Action report = null;
    try
    {
        switch (words[0])
        {
            case "frames": frames = int.Parse(words[1]); break;
            case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
            case "key": keys = new[] { Enum.TryParse(words[1], out KeyCode key) ? key : throw new ArgumentException("no key " + words[1]) }; break;
            case "click": Click(words[1]); break;
            case "press":
                foreach (var handler in Named(words[1]).GetComponents<MonoBehaviour>().OfType<IPointerDownHandler>())
                    handler.OnPointerDown(new PointerEventData());
                break;
            case "hit":
                // Each side gets OnCollisionEnter2D with a Collision2D naming the other, as both
                // bodies of a real contact would.
                Named(words[1]).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Named(words[2]) });
                Named(words[2]).SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = Named(words[1]) });
                break;
            case "enter":
                Named(words[1]).SendMessage("OnTriggerEnter2D", Named(words[2]).collider2D);
                Named(words[2]).SendMessage("OnTriggerEnter2D", Named(words[1]).collider2D);
                break;
            case "move": Named(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), 0); break;
            case "push": Named(words[1]).rigidbody2D.velocity = new Vector2(Number(words[2]), Number(words[3])); break;
            case "show": var shown = Named(words[1]); report = () => Show(shown); break;
            case "prefs": report = () => Console.WriteLine(string.Join(", ", new[] { "ChoosenLevel", "PlayableLastLevel", "LastLevel", "SoundVal" }.Select(k => k + " " + PlayerPrefs.GetInt(k)))); break;
            // Skips the frame, so an unknown command changes nothing.
            default: Console.WriteLine("unknown command " + words[0] + " (frames, mouse, key, click, press, hit, enter, move, push, show, prefs)"); continue;
        }
    }
    catch (Exception e) when (e is ArgumentException or FormatException or IndexOutOfRangeException or NullReferenceException)
    {
        // A missing word, as in "move Box 1", arrives as IndexOutOfRangeException. Any
        // NullReferenceException is reported as the object lacking a body, which is what push
        // raises on an object with no Rigidbody2D.
        Console.WriteLine(e is IndexOutOfRangeException ? "missing value after " + words[0] : e is NullReferenceException ? words[1] + " has no body" : e.Message);
        continue;
    }
    for (int frame = 0; frame < frames && !Host.quit; frame++)
    {
        // Keys are held only in the first frame, so "key Space" is one press, not a held key.
        string loaded = Host.Step(frame == 0 ? keys : new KeyCode[0]);
        // Step returns a name only when a level load was pending, and Load has already set
        // Application.loadedLevel to the new index.
        if (loaded != null)
            Console.WriteLine("scene " + Application.loadedLevel + " " + loaded);
    }
    report?.Invoke();
}
if (Host.quit)
    Console.WriteLine("quit");

static float Number(string word) => float.Parse(word);

// Searches every object, inactive ones too, unlike GameObject.Find, which skips them.
static GameObject Named(string name) =>
    Host.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

// As a UI button's OnClick: the public method of that name on a behaviour of the scene.
static void Click(string name)
{
    // Matches only public parameterless instance methods declared on the behaviour's own class,
    // and the first behaviour in scene order wins.
    var behaviour = Host.objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
        .FirstOrDefault(b => b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null)
        ?? throw new ArgumentException("nothing in this scene to click for " + name);
    var method = behaviour.GetType().GetMethod(name, Type.EmptyTypes);
    try
    {
        var result = method.Invoke(behaviour, null);
        if (method.ReturnType != typeof(void))
            Console.WriteLine(name + " returned " + result);
    }
    catch (TargetInvocationException e)
    {
        // A script's own exception is printed with its type, so the run goes on as it does after a
        // logged error.
        Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
    }
}

static void Show(GameObject o)
{
    string Point(Vector3 v) => $"({v.x:0.##}, {v.y:0.##})";
    var t = o.transform;
    // Rotation is the z angle read back in 0 to 360, so a turn of -90 prints as 270.
    var parts = new System.Collections.Generic.List<string> { $"{o.name}: position {Point(t.position)}, rotation {t.eulerAngles.z:0.##}, active {o.activeInHierarchy}" };
    if (o.rigidbody2D != null)
        parts.Add("velocity " + Point(o.rigidbody2D.velocity));
    if (o.collider2D != null)
        parts.Add("trigger " + o.collider2D.isTrigger);
    if (o.renderer != null)
        parts.Add($"sorting {o.renderer.sortingOrder}, material {o.renderer.material.name ?? "-"}, texture {o.renderer.material.mainTexture?.name ?? "-"}");
    if (o.GetComponent<LineRenderer>() is LineRenderer line)
        parts.Add($"line {(line.enabled ? "on" : "off")} {Point(line.start)} to {Point(line.end)}");
    if (o.GetComponent<Button>() is Button button)
        parts.Add($"material {button.image.material.name ?? "-"}, texture {button.image.material.mainTexture?.name ?? "-"}");
    if (o.GetComponent<AudioSource>() is AudioSource music)
        parts.Add($"music {(music.mute ? "muted" : "unmuted")}, playing {music.isPlaying}");
    // Scale is printed unformatted, unlike the rounded points above.
    parts.Add($"scale ({t.localScale.x}, {t.localScale.y})");
    Console.WriteLine(string.Join(", ", parts));
}
