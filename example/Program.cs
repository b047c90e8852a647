// Plays the engine's part: one scene of the scripts, driven by the player's lines.
using UnityEngine;
using UnityEngine.UI;

// Builds a scene of script components, runs a first frame and prints one state line, then handles
// standard-input commands until input ends. A line can invoke a MainMenu method by name, fire
// OnTriggerEnter between the vehicle and a tagged zone, add typewriter text, advance time or
// rebuild the menu. A zero-length frame and a new state line follow each line.
var menu = Menu();
var arrow = new GameObject();
var renderer = arrow.AddComponent<Renderer>();
var scroll = arrow.AddComponent<ArrowMovement>();
scroll.X = scroll.Y = true;
// This is separate from renderer.material, so Print shows the two texture offsets apart as arrowX
// and arrowY.
scroll.mat = new Material();
var vehicle = Zone("Vehicle");
var body = vehicle.AddComponent<Rigidbody>();
var hud = vehicle.AddComponent<HudCameraScript>();
vehicle.AddComponent<KinamaticController>().Vehicle = vehicle;
var finalPark = new GameObject();
finalPark.SetActive(false);
var endPoint = Zone("EndPoint");
endPoint.AddComponent<Trig>().FinalPark = finalPark;
Text text = null;
PlayerLoop.Frame(0);
Print();
for (string line; (line = Console.ReadLine()) != null; )
{
    // The argument is everything after the first space: "enter newWater" gives "newWater", and a
    // bare "text" gives "".
    var arg = line.Contains(' ') ? line[(line.IndexOf(' ') + 1)..] : "";
    // Only parameterless public methods fit, since Invoke passes no arguments.
    if (line.StartsWith("click ")) typeof(MainMenu).GetMethod(arg).Invoke(menu, null);
    if (line.StartsWith("enter "))
    {
        // Only EndPoint reuses the zone that carries Trig; any other tag gets a fresh zone with
        // just a Collider.
        var zone = arg == "EndPoint" ? endPoint : Zone(arg);
        vehicle.SendMessage("OnTriggerEnter", zone.GetComponent<Collider>());
        zone.SendMessage("OnTriggerEnter", vehicle.GetComponent<Collider>());
    }
    if (line.StartsWith("text"))
    {
        text = new GameObject().AddComponent<Text>();
        text.text = arg;
        text.gameObject.AddComponent<UITextTypeWriter>();
    }
    // The bound is recomputed on each pass: "wait 0.1" gives 6.4, so 7 frames of 1/64 s run.
    if (line.StartsWith("wait ")) for (var i = 0; i < float.Parse(arg) * 64; i++) PlayerLoop.Frame(1f / 64);
    if (line == "menu") menu = Menu();
    PlayerLoop.Frame(0);
    Print();
}

// Every public GameObject field gets its new object after AddComponent, so Awake sees these fields
// unset. Only three of them start active.
MainMenu Menu()
{
    var mainMenu = new GameObject().AddComponent<MainMenu>();
    foreach (var field in typeof(MainMenu).GetFields().Where(f => f.FieldType == typeof(GameObject)))
    {
        var part = new GameObject();
        part.SetActive(field.Name is "mainMenuPanel" or "mainMenuScript" or "touchhighlight");
        field.SetValue(mainMenu, part);
    }
    return mainMenu;
}

GameObject Zone(string tag) => new GameObject { tag = tag }.AddComponent<Collider>().gameObject;

void Print()
{
    var shown = typeof(MainMenu).GetFields().Where(f => f.GetValue(menu) is GameObject { activeSelf: true });
    Console.WriteLine($"time={Time.timeSinceLevelLoad} scale={Time.timeScale} sleep={Screen.sleepTimeout} " +
        $"Sound={PlayerPrefs.GetInt("Sound")} volume={AudioListener.volume} Control={PlayerPrefs.GetInt("Control")} " +
        $"shown={string.Join(",", shown.Select(f => f.Name))} arrowX={renderer.material.mainTextureOffset} " +
        $"arrowY={scroll.mat.mainTextureOffset} kinematic={body.isKinematic} endPosition={hud.endPosition} " +
        $"FinalPark={finalPark.activeSelf} GameOver={PlayerPrefs.GetString("GameOver")} level={Application.loadedLevelName} text={text?.text}");
}
