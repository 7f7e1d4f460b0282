/*
 * Drives a race on Android through the test host and checks how touch and tilt input reach the
 * car. Each test stores the Steering pref, loads track 0 in Normal mode and passes the start
 * lights. It then sends holds, releases and tilt as Run commands and advances time with Step, Wait
 * or WaitUntil. Assertions read the touch, joystick and navigator scripts and the torques and
 * steer angles on the car's wheel colliders.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AndroidTests : Race
{
    public AndroidTests() : base(RuntimePlatform.Android) { }

    /// <summary>
    /// Steering 0 is used by the tilt, boost, joystick and navigator tests, and 1 by the wheel
    /// test. The pref is written before Load, so it is already stored when the level starts.
    /// </summary>
    void Start(int steering)
    {
        PlayerPrefs.SetInt("Steering", steering);
        Load(0, "Normal");
        AfterLights();
    }

    /// <summary>
    /// A GUITexture's rect counts y from the bottom, so subtracting from Screen.height (480) gives
    /// its middle as a y from the top. For example, a rect at y 20 with height 100 gives 480 - 20 -
    /// 50 = 410.
    /// </summary>
    static Vector2 Centre(GUITexture g) => new Vector2(g.screenRect.x + g.screenRect.width / 2, Screen.height - g.screenRect.y - g.screenRect.height / 2);
    // A touch on the texture, and one more frame for the car to take it.
    static void Hold(GUITexture g)
    {
        Run($"hold {Centre(g).x} {Centre(g).y}");
        Host.Step();
    }

    [Fact]
    public void TiltSteeringDrivesWithThePedals()
    {
        Start(0);
        TouchInputScript touch = Lap.TouchInput;
        Hold(touch.GUITextureGasPedal);
        Run("tilt 0.5");
        Assert.True(touch.GasPedalTouched);
        Assert.Equal(Car.MotorTorque, Car.WheelColliderRR.motorTorque);
        // Tilt steering is 40 degrees times the tilt: 40 × 0.5 = 20 on the front-left wheel.
        Assert.Equal(40 * 0.5f, Car.WheelColliderFL.steerAngle);
        Host.Wait(3);
        Assert.True(Car.CurrentSpeed > 20);
        Run("release");
        Hold(touch.GUITextureBrakePedal);
        Assert.True(touch.BrakePedalTouched);
        Assert.Equal(140, Car.WheelColliderFL.brakeTorque);
        Assert.Equal(0, Car.WheelColliderFL.motorTorque);
        // With the brake still held the car rolls backwards within 10 seconds. One frame later the
        // rear wheel drives with the negated reverse torque and its brake is off, so the brake
        // pedal also reverses.
        Assert.True(WaitUntil(() => Car.CurrentSpeed < 0, 10));
        Host.Step();
        Assert.Equal(-Car.MotorTorqueReverse, Car.WheelColliderRL.motorTorque);
        Assert.Equal(0, Car.WheelColliderRL.brakeTorque);
    }

    [Fact]
    public void WheelSteeringFollowsATouchOnTheWheelAndReturnsToCentre()
    {
        Start(1);
        TouchInputScript touch = Lap.TouchInput;
        Rect wheel = touch.GUITextureWheelApuSquare.screenRect;
        float centre = wheel.x + wheel.width / 2;
        // A touch 84 pixels right of the wheel's centre gives a ratio of 84 / 100 × 0.8 = 0.672
        // and a front steer angle of 40 × 0.6 × 0.672 ≈ 16.13 degrees.
        Run($"hold {centre + 84} 400");
        Host.Step();
        Assert.True(touch.WheelPressed);
        Assert.Equal(84 / 100f * 0.8f, touch.TurningRatio, 3);
        Assert.Equal(40 * 0.6f * touch.TurningRatio, Car.WheelColliderFR.steerAngle, 3);
        // The wheel texture is drawn turned by ratio × 90, here 60.48 degrees.
        Assert.Contains(Host.Drawn, d => d.Kind == "rotate" && d.Name == (touch.TurningRatio * 90).ToString("0.##"));
        Assert.True(Drew("TextureWheel"));
        Run("release");
        // Touches just inside the right and left edges give exactly 1 and -1.
        Run($"hold {wheel.x + wheel.width - 1} 400");
        Assert.Equal(1, touch.TurningRatio);
        Run("release");
        Run($"hold {wheel.x + 1} 400");
        Assert.Equal(-1, touch.TurningRatio);
        Run("release");
        // After release the ratio eases back from -1 and is within 0.01 of centre a second later,
        // still on the negative side.
        Host.Wait(1);
        Assert.InRange(touch.TurningRatio, -0.01f, 0);
        Assert.Equal(626, Centre(touch.GUITextureBrakePedal).x, 0);
    }

    [Fact]
    public void HoldingBoostRaisesTheTorqueUntilTheBarIsEmpty()
    {
        Start(0);
        TouchInputScript touch = Lap.TouchInput;
        Hold(touch.GUITextureBoostButton);
        Host.Step();
        Assert.True(touch.BoostButtonPressed);
        Assert.Equal(Car.MotorTorqueDefault * Car.BoostMultiplier, Car.WheelColliderFL.motorTorque, 3);
        Assert.True(touch.BoostBarAmount < 1 / 6f);
        // The touch stays held. The boost runs out within 4 seconds, by which time 7 to 8 seconds
        // have passed since the level loaded, counting the start lights.
        Assert.True(WaitUntil(() => !touch.BoostLeft, 4));
        Assert.InRange(Time.timeSinceLevelLoad, 7, 8);
        // Two frames after the bar empties, the torque is back to the default and the button
        // counts as released, though the touch was never lifted.
        Host.Step();
        Host.Step();
        Assert.Equal(Car.MotorTorqueDefault, Car.MotorTorque);
        Assert.False(touch.BoostButtonPressed);
    }

    [Fact]
    public void JoystickRatiosFollowATouchAndFallBackWithout()
    {
        Start(0);
        JoystickScript joystick = Host.Find<JoystickScript>();
        Run("hold 127 416");
        Host.Wait(1);
        Assert.True(joystick.joystickButtonPressed);
        Assert.InRange(joystick.steerRatio, 0.95f, 1);
        Assert.InRange(joystick.gasRatio, 0.6f, 0.7f);
        // Releasing drops gas to 0 at once, while the steer ratio takes half a second to fall
        // under 0.01.
        Run("release");
        Assert.Equal(0, joystick.gasRatio);
        Host.Wait(0.5f);
        Assert.InRange(joystick.steerRatio, 0, 0.01f);
        Hold(joystick.buttonFire);
        Assert.True(joystick.fireButtonPressed);
    }

    [Fact]
    public void NavigatorLeadsItsAgentRoundTheWaypointsWithAnOffset()
    {
        Start(0);
        // The object is built inactive so that the collider, the agent and the navigator's NavMesh
        // field are all set before it becomes active. The two steps below let it pick its first
        // destination.
        var go = new GameObject("Navigator");
        go.SetActive(false);
        go.transform.position = Car.transform.position;
        go.AddComponent<BoxCollider>().isTrigger = true;
        var agent = go.AddComponent<NavMeshAgent>();
        agent.speed = 30;
        var navigator = go.AddComponent<NavigatorScript>();
        navigator.NavMesh = agent;
        go.SetActive(true);
        Host.Step();
        Host.Step();
        Transform first = WaypointsScript.ListOfWaypoints[0];
        // The offset is -3, 0 or 3, and the destination is the waypoint moved that far along its
        // own forward. For example, offset 3 with forward (0,0,1) puts it 3 units further in z.
        Assert.Contains(navigator.RandomPoikkeama, new[] { -3, 0, 3 });
        Assert.Equal(first.position + first.forward * navigator.RandomPoikkeama, agent.destination);
        // Within 5 seconds at speed 30 the agent crosses the first waypoint, and the crossing is
        // stamped with that frame's Time.time. The next frame retargets it to the second waypoint
        // with the same offset.
        Assert.True(WaitUntil(() => navigator.TargetWaypointIndex == 1, 5));
        Assert.Equal(Time.time, navigator.PreviousWaypointCrossedTimestamp);
        Host.Step();
        Transform second = WaypointsScript.ListOfWaypoints[1];
        Assert.Equal(second.position + second.forward * navigator.RandomPoikkeama, agent.destination);
    }
}
