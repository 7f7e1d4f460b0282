// The race levels "0".."3": a closed circular track through the start grid that LapTimeManagerScript
// holds for the track, turning right with a radius of TrackRadius, and every object the race needs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Levels
{
    public const float TrackRadius = 100;

    // Each track's grid centre and heading (from LapTimeManagerScript's start grid) and its waypoint count,
    // enough for that track's corner warnings.
    static readonly (float x, float z, float heading, int waypoints)[] Grids =
    {
        (352, 181.75f, 96, 41), (425.5f, 174.125f, 83, 94), (482, 180.5f, 90, 92), (484, 117.5f, -90, 137),
    };

    static float length => 2 * Mathf.PI * TrackRadius;

    // The point of the track at arc length s from the grid centre, and the heading there.
    public static Vector3 TrackPoint(int track, float s, out float heading)
    {
        var g = Grids[track];
        // Heading grows by s/TrackRadius radians, given in degrees: a quarter lap, s ≈ 157.08,
        // adds 90°, so track 0 turns from 96 to 186.
        heading = g.heading + s / TrackRadius * Mathf.Rad2Deg;
        // The circle's centre lies TrackRadius to the right of the grid at its heading, so travel
        // with growing s turns right around it; the height is fixed at 1.8.
        Vector3 centre = new Vector3(g.x, 1.8f, g.z) + Quaternion.Euler(0, g.heading, 0) * Vector3.right * TrackRadius;
        // Subtracting the right vector at the current heading gives the grid itself at s 0; s
        // beyond length or below 0 just goes round again.
        return centre - Quaternion.Euler(0, heading, 0) * Vector3.right * TrackRadius;
    }

    // A trigger across the track at arc length s; its forward points to the left of the way, as the game's waypoints do.
    static GameObject Line(string name, int track, float s, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = TrackPoint(track, s, out float heading);
        go.transform.rotation = Quaternion.Euler(0, heading - 90, 0);
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // The box is 2 along the way, 6 high and 40 across it, since its local z is the forward
        // that points to the left.
        box.size = new Vector3(2, 6, 40);
        return go;
    }

    static void Track(int track)
    {
        int count = Grids[track].waypoints;
        var terrain = new GameObject("Terrain");
        terrain.transform.position = new Vector3(Grids[track].x, 0, Grids[track].z);
        terrain.AddComponent<BoxCollider>().size = new Vector3(3000, 1, 3000);

        var waypoints = new GameObject("Waypoints");
        // Inactive while its lines and WaypointsScript are added, so the script wakes only when
        // all its child waypoints exist.
        waypoints.SetActive(false);
        // Evenly from the finish line to the grid; the last one just past the finish line, so that a lap
        // is counted before the next waypoint starts again from 0.
        float first = 27, last = length - 16;
        for (int i = 0; i < count - 1; i++) Line(i.ToString(), track, first + (i + 0.5f) * (last - first) / (count - 1), waypoints.transform);
        // The last waypoint is at length+24, that is s 24 on the next lap, 4 past the finish line
        // at s 20.
        Line((count - 1).ToString(), track, length + 24, waypoints.transform);
        Fill(waypoints.AddComponent<WaypointsScript>());
        waypoints.SetActive(true);

        // Intermediate lines a third and two thirds of a lap past the finish line: about s 229.4
        // and 438.9.
        Line("LineIntermediate1", track, 20 + length / 3).AddComponent<LineIntermediate1Script>();
        Line("LineIntermediate2", track, 20 + 2 * length / 3).AddComponent<LineIntermediate2Script>();

        var camera = new GameObject("Main Camera").AddComponent<CameraScript>();
        var touchObject = new GameObject("TouchInput");
        // The touch object stays inactive until the Activate at the end, when its references and
        // those of the lap manager are all in place.
        touchObject.SetActive(false);
        var touch = touchObject.AddComponent<TouchInputScript>();
        touch.GUITextureGasPedal = Hud("GUITextureGasPedal", 0.85f, 0.02f, 100, 140);
        touch.GUITextureBrakePedal = Hud("GUITextureBrakePedal", 0.03f, 0.01f, 100, 140);
        touch.GUITextureBoostButton = Hud("GUITextureBoostButton", 0.72f, 0.35f, 80, 80);
        touch.GUITextureWheel = Hud("GUITextureWheel", 0.02f, 0.02f, 200, 200);
        touch.GUITextureWheelApuSquare = Hud("GUITextureWheelApuSquare", 0.02f, 0.02f, 300, 200);
        touch.GUITextureWheel.enabled = touch.GUITextureWheelApuSquare.enabled = false;
        Fill(touch);

        // JoystickScript reads a touch from the screen's corner, so its texture sits there.
        var joystick = Hud("Joystick", 0, 0, 128, 128).gameObject.AddComponent<JoystickScript>();
        joystick.buttonFire = Hud("JoystickFire", 0.17f, 0, 64, 64);

        var coin = new GameObject("Coin");
        // The coin waits inactive until the final Activate, so CoinBoostScript wakes with
        // TouchInput and its filled fields already set.
        coin.SetActive(false);
        coin.AddComponent<Renderer>();
        var coinBox = coin.AddComponent<BoxCollider>();
        coinBox.isTrigger = true;
        coinBox.size = new Vector3(10, 4, 10);
        var coinBoost = coin.AddComponent<CoinBoostScript>();
        coinBoost.TouchInput = touch;
        Fill(coinBoost);

        // The finish line is at s 20, 20 past the grid centre, so cars on the grid start just
        // behind it; it also carries the LapTimeManagerScript.
        var lapObject = Line("FinishLine", track, 20);
        lapObject.SetActive(false);
        var lap = lapObject.AddComponent<LapTimeManagerScript>();
        touch.LapTimeManager = lap;
        lap.TouchInput = touch;
        lap.ScriptForCamera = camera;
        lap.CoinBoost = coinBoost;
        RaceHud(lap);

        var skidmark = new GameObject("Skidmark").transform;
        lap.ArrayOfPlayerCarGameObjects = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject car = Car("PlayerCar" + i, "Player", i, false);
            var script = car.AddComponent<CarScript>();
            script.LapTimeManager = lap;
            script.TouchInput = touch;
            script.CarGameObject = car;
            script.ColliderCar = car.GetComponent<BoxCollider>();
            script.skidmarkPrefab = skidmark;
            // Wheels goes before Fill, so Fill keeps the wheel, dust and renderer fields that
            // Wheels has set.
            Wheels(script, car);
            Fill(script);
            lap.ArrayOfPlayerCarGameObjects[i] = car;
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject car = Car("CarAI" + i, "CarAI", i, true);
            var script = car.AddComponent<CarAIScript>();
            script.LapTimeManager = lap;
            script.ThisCarAIObject = car;
            Wheels(script, car);
            var agent = new GameObject("NavMeshAgent" + i);
            agent.SetActive(false);
            var agentBox = agent.AddComponent<BoxCollider>();
            agentBox.isTrigger = true;
            script.NavMeshAgentGameObject = agent;
            // The agent object holds the NavMeshAgent and its NavMeshAgentForCarAI, and each AI
            // script and its agent script refer to each other.
            script.NavMeshAgentForCarAI = agent.AddComponent<NavMeshAgent>();
            script.NavMeshAgentScript = agent.AddComponent<NavMeshAgentForCarAI>();
            script.NavMeshAgentScript.NavMesh = script.NavMeshAgentForCarAI;
            script.NavMeshAgentScript.CarAIScript = script;
            script.NavMeshAgentScript.LapTimeManager = lap;
            lap.ArrayOfCarAIGameObjects.Add(car);
        }
        // Fill comes last so that every field set above is kept; only ArrayOfPositionTextures is
        // named, and it gets four blank textures.
        Fill(lap, ("ArrayOfPositionTextures", 4));
        // These objects wake only now, with every reference above set; the cars made by Car are
        // not activated here.
        Activate(touch, joystick, coinBoost, lap);
    }

    // A car body, inactive: rigidbody, box collider, 4 wheels with their graphics, 2 dust emitters and
    // a renderer whose materials include the brake-light material that the car scripts look for.
    static GameObject Car(string name, string tag, int index, bool ai)
    {
        var car = new GameObject(name) { tag = tag };
        car.SetActive(false);
        car.AddComponent<Rigidbody>().mass = 200;
        car.AddComponent<BoxCollider>().size = new Vector3(2, 1.4f, 4.4f);
        foreach (string wheel in new[] { "FL", "FR", "RL", "RR" })
        {
            var w = new GameObject("WheelCollider" + wheel);
            w.transform.parent = car.transform;
            // The name's second letter picks the side and its first letter front or rear: RL sits
            // at (−0.8, −0.4, −1.3).
            w.transform.localPosition = new Vector3(wheel[1] == 'L' ? -0.8f : 0.8f, -0.4f, wheel[0] == 'F' ? 1.3f : -1.3f);
            var collider = w.AddComponent<WheelCollider>();
            collider.radius = 0.4f;
            collider.mass = 20;
            var graphic = new GameObject("Wheel" + wheel);
            graphic.transform.parent = car.transform;
            graphic.transform.localPosition = w.transform.localPosition;
            // Each wheel graphic shares its collider's local position and gets the alignment
            // script that matches a player car or an AI car.
            if (ai) graphic.AddComponent<WheelAlignmentAIScript>().CorrespondingCollider = collider;
            else graphic.AddComponent<WheelAlignmentScript>().CorrespondingCollider = collider;
        }
        foreach (string dust in new[] { "WheelDustRL", "WheelDustRR" })
        {
            var d = new GameObject(dust);
            d.transform.parent = car.transform;
            d.AddComponent<ParticleEmitter>();
        }
        var body = new GameObject("Body");
        body.transform.parent = car.transform;
        // index must be 0 to 3; it picks one of four brake-light material names, which the
        // renderer carries as its second material, after Car plus index.
        string brakeLights = new[] { "Backlights", "BacklightsCar2", "BrakelightsCar5", "BrakelightsCar6" }[index];
        body.AddComponent<Renderer>().sharedMaterials = new[] { new Material("Car" + index), new Material(brakeLights) };
        return car;
    }

    // Hands the car's wheel colliders, dust emitters and renderer to its script's fields of those names.
    static void Wheels(Component script, GameObject car)
    {
        foreach (Transform part in car.transform)
        {
            // A field named like the child, such as WheelColliderFL or WheelDustRL, takes the
            // child's component; Body maps to CarRenderer, and any other child finds no field,
            // since GetField with an empty name gives null.
            var field = script.GetType().GetField(part.name) ?? script.GetType().GetField(part.name == "Body" ? "CarRenderer" : "");
            if (field == null) continue;
            field.SetValue(script, part.gameObject.GetComponent(field.FieldType));
        }
    }

    // The HUD of LapTimeManagerScript: labels, the race time, fastest lap and elimination timer digits
    // (10 in each digit list, the first shown), the 4 starting-light numbers, the corner sign and race over.
    static void RaceHud(LapTimeManagerScript lap)
    {
        // Each name passed here must be a public instance field of LapTimeManagerScript.
        void Set(string field, object value) => typeof(LapTimeManagerScript).GetField(field).SetValue(lap, value);
        GUITexture Label(string field, float x, float y, bool enabled)
        {
            GUITexture g = Hud(field, x, y, 120, 40);
            g.enabled = enabled;
            Set(field, g);
            return g;
        }
        Label("GUITextureHolderLapNumberLabel", 0.02f, 0.88f, true);
        Label("GUITextureHolderPositionLabel", 0.02f, 0.78f, true);
        // The corner sign and the race over texture start disabled, as do the fastest lap and
        // elimination labels below.
        Label("GUITextureCornerWarningSign", 0.45f, 0.7f, false);
        Label("GUITextureRaceOver", 0.4f, 0.5f, false);
        Label("GUITextureHolderRaceTimeLabel", 0.3f, 0.9f, true);
        Label("GUITextureFHolderFastestLapTimeLabel", 0.3f, 0.82f, false);
        Label("GUITextureEHolderEliminationTimerLabel", 0.3f, 0.74f, false);

        // There are three timers: prefix "" is the race time, F the fastest lap and E the
        // elimination timer; F and E hang under an inactive group object that is stored in the lap
        // manager.
        foreach (string prefix in new[] { "", "F", "E" })
        {
            Transform group = null;
            if (prefix != "")
            {
                var digits = new GameObject(prefix == "F" ? "FastestLapTimeDigits" : "EliminationTimerDigits");
                digits.SetActive(false);
                Set(prefix == "F" ? "GUITextureHolderFastestLapTimeDigits" : "GUITextureHolderEliminationTimerDigitsGameObject", digits);
                group = digits.transform;
            }
            foreach (string part in new[] { "Minutes", "DoublePointFirst", "TensOfSeconds", "OnesOfSeconds", "DoublePointSecond", "OneTenthOfSeconds" })
            {
                // The holder's name doubles as the field name, such as GUITextureFHolderMinutes,
                // so the two must match.
                GUITexture holder = Hud($"GUITexture{prefix}Holder{part}", 0, 0, 24, 40, group);
                Set(holder.name, holder);
                if (part.StartsWith("DoublePoint")) continue;
                holder.enabled = false;
                var list = new List<GUITexture>();
                for (int d = 0; d < 10; d++)
                {
                    GUITexture digit = Hud($"{prefix}{part}{d}", 0, 0, 24, 40, holder.transform);
                    // Only digit 0 starts active, and for E none does: the race time shows
                    // Minutes0, while Minutes1 to Minutes9 stay hidden.
                    digit.gameObject.SetActive(d == 0 && prefix != "E");
                    list.Add(digit);
                }
                Set($"ListOf{prefix}{part}", list);
            }
        }

        var lights = Hud("GUITextureHolderStartingLightNumbers", 0.45f, 0.5f, 64, 64);
        lights.enabled = false;
        lap.GUITextureHolderStartingLightNumbers = lights;
        for (int i = 0; i < 4; i++)
        {
            // The four children are named StartingLightNumber3, 2, 1 and Go for i 0 to 3, all
            // inactive under the disabled holder.
            GUITexture light = Hud("StartingLightNumber" + (i < 3 ? (3 - i).ToString() : "Go"), 0.45f, 0.5f, 64, 64, lights.transform);
            light.gameObject.SetActive(false);
            lap.ListOfStartingLightNumbers.Add(light);
        }
    }
}
