// The levels' objects, as the Unity scenes would hold them, built by the example for each level name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
    // A fresh start on the given platform at the Main menu.
    public static void Start(RuntimePlatform platform)
    {
        // Reset clears objects, prefs and input but not the level builders; RegisterLevel
        // overwrites any builder of the same name, so calling Start again just replaces them.
        Host.Reset(platform);
        Host.RegisterLevel("Main", MainMenu);
        // Script builds the object inactive with its fields filled, and Activate then switches it
        // on, so the script wakes only once its fields are set.
        Host.RegisterLevel("SelectRaceType", () => Activate(Script<SelectRaceTypeScript>("SelectRaceType")));
        Host.RegisterLevel("Options", () => Activate(Script<OptionsScript>("Options")));
        Host.RegisterLevel("SingleRace", () => Showroom<SingleRaceScript>("SingleRace"));
        Host.RegisterLevel("Career", () => Showroom<CareerScript>("Career"));
        // Each pair names a Texture[] field and how many blank textures Fill puts in it; a
        // Texture[] field not listed stays null.
        Host.RegisterLevel("SelectCareerLevel", () => Activate(Script<SelectCareerSceneScript>("SelectCareerLevel",
            ("ArrayOfCareerLevelInfoTextures", 8), ("ArrayOfLevelImageTextures", 8), ("ArrayOfLockTextures", 2), ("ArrayOfInfoTextures", 2))));
        Host.RegisterLevel("SelectTrack", () => Activate(Script<SelectTrackScript>("SelectTrack",
            ("ArrayOfTrackTextures", 4), ("ArrayOfInfoBoardTextures", 3), ("ArrayOfLockTextures", 2), ("ArrayOfInfoTextures", 2))));
        Host.RegisterLevel("Upgrades", Upgrades);
        Host.RegisterLevel("Results", () => Activate(Script<ResultsScript>("Results", ("TexturesNumbers", 11))));
        for (int track = 0; track < 4; track++)
        {
            // A copy per pass is needed: otherwise every lambda would capture the one loop
            // variable, and every track level would build track 4 once the loop had ended.
            int number = track;
            Host.RegisterLevel(track.ToString(), () => Track(number));
        }
        // LoadLevel builds Main at once; the Step after it runs the first frame, with Start and
        // OnGUI, so the menu's drawings exist before the first command.
        Host.LoadLevel("Main");
        Host.Step();
    }

    static void MainMenu()
    {
        var jukebox = new GameObject("Jukebox");
        // Inactive while its components are added, so JukeboxScript wakes only after its music
        // source is assigned.
        jukebox.SetActive(false);
        var music = jukebox.AddComponent<AudioSource>();
        music.volume = 0;
        jukebox.AddComponent<JukeboxScript>().AudioSourceMenuBackgroundMusic = music;
        jukebox.SetActive(true);

        var main = Script<MainScript>("MainScript");
        // Fill has already run inside Script, so a list field that MainScript leaves null is an
        // empty list by now.
        for (int i = 0; i < 4; i++) main.ListOfMyGameAdImages.Add(Blank("ListOfMyGameAdImages" + i));
        Activate(main);
    }

    // SingleRace and Career: the script and its 4 showroom cars, inactive, each turning.
    static void Showroom<T>(string name) where T : MonoBehaviour
    {
        T script = Script<T>(name, ("ArrayOfCarPriceTextures", 4), ("ArrayOfLockTextures", 2), ("TexturesNumbers", 11), ("ArrayOfInfoTextures", 5));
        // T is only known as a MonoBehaviour here, so the cars go in through reflection on a
        // public field named ArrayOfCars; Fill leaves GameObject arrays alone.
        script.GetType().GetField("ArrayOfCars").SetValue(script, ShowroomCars(true));
        Activate(script);
    }

    static GameObject[] ShowroomCars(bool turning) => Enumerable.Range(0, 4).Select(i =>
    {
        var car = new GameObject("Car" + i);
        car.SetActive(false);
        if (turning) car.AddComponent<RotatingScript>();
        return car;
    }).ToArray();

    static void Upgrades()
    {
        var script = Script<UpgradesScript>("Upgrades", ("TexturesNumbers", 11), ("ArrayOfInfoTextures", 3),
            ("TexturesAcceleration", 5), ("TexturesBoostDuration", 5), ("TexturesHandling", 5), ("TexturesHighSpeed", 5));
        script.ArrayOfCars = ShowroomCars(false);
        Activate(script);
    }

    // An object holding the script, inactive until Activate, with its inspector fields set.
    static T Script<T>(string name, params (string field, int size)[] arrays) where T : Component
    {
        var go = new GameObject(name);
        // Kept inactive so that, as in Unity, Awake and OnEnable wait for Activate instead of
        // running when AddComponent adds the script.
        go.SetActive(false);
        T script = go.AddComponent<T>();
        Fill(script, arrays);
        return script;
    }

    static void Activate(params Component[] scripts)
    {
        foreach (Component c in scripts) c.gameObject.SetActive(true);
    }

    static Texture2D Blank(string name) => new Texture2D(64, 64) { name = name };

    // Sets what Unity's inspector would: each texture, style, skin, sound, GUITexture and list that no
    // script assigns gets a blank placeholder named after its field; texture arrays get the sizes given.
    static void Fill(Component script, params (string field, int size)[] arrays)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields that already hold a value are left alone, so callers can set references by
            // hand and call Fill afterwards.
            if (f.GetValue(script) != null) continue;
            Type t = f.FieldType;
            object value = null;
            if (t == typeof(Texture) || t == typeof(Texture2D)) value = Blank(f.Name);
            else if (t == typeof(GUIStyle)) value = new GUIStyle(f.Name);
            else if (t == typeof(GUISkin)) value = new GUISkin(f.Name);
            else if (t == typeof(AudioSource)) value = script.gameObject.AddComponent<AudioSource>();
            else if (t == typeof(GUITexture)) value = Hud(f.Name, 0, 0, 64, 64);
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
            else if (t == typeof(Texture[]) && arrays.Any(a => a.field == f.Name))
                value = Enumerable.Range(0, arrays.First(a => a.field == f.Name).size).Select(i => (Texture)Blank(f.Name + i)).ToArray();
            if (value != null) f.SetValue(script, value);
        }
    }

    // A GUITexture at (x, y), 0..1 of the screen from the bottom left, of the given pixel size.
    static GUITexture Hud(string name, float x, float y, float width, float height, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // x and y are fractions of the screen, as GUITexture.screenRect reads them: with the zero
        // inset offset, x 0.85 on a 1000 pixel wide screen puts the left edge at pixel 850.
        go.transform.position = new Vector3(x, y, 0);
        var g = go.AddComponent<GUITexture>();
        g.texture = Blank(name);
        g.pixelInset = new Rect(0, 0, width, height);
        return g;
    }
}
