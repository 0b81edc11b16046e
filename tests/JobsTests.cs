/*
 * Builds cars and a camera through Example's helpers and drives them with Example.Drive, checking
 * speed, turning, trails, colour, camera follow and touch-control visibility after fixed step
 * counts. Each step is Time.deltaTime, 0.02 simulated seconds. Every car built here stays in the
 * stub's static Rigidbody list, so later Drive calls also move cars from earlier tests. The camera
 * target and SystemInfo.deviceType are static as well, so each test sets whatever it reads first.
 */
using UnityEngine;
using Xunit;

// One class, since the scripts share static state.
public class JobsTests
{
    /// <summary>
    /// Reads only the right trail; the left one is not checked here.
    /// </summary>
    static bool Trails(GameObject car) => car.GetComponent<CarControlls>().RightTrail.emitting;

    [Fact]
    public void DrivesForwardThenTurnsRight()
    {
        GameObject car = Example.Car(true);
        // The camera is a bare GameObject, so its FixedUpdate reaches nothing. 50 full-throttle
        // steps are one simulated second, and a speed of 25 after them is 0.5 per step, the value
        // of CarSpeed.
        Example.Drive(new GameObject(), car, 1, 0, 50);
        // The same (0, -0.5, 0) that Example.Car gives ComObject as its position.
        Assert.Equal(new Vector3(0, -0.5f, 0), car.GetComponent<Rigidbody>().centerOfMass);
        Assert.Equal(25, car.GetComponent<Rigidbody>().velocity.z, 3);
        Example.Drive(new GameObject(), car, 1, 1, 30);
        // A forward x above 0.3 means the car has turned more than about 17 degrees towards +x.
        Assert.True(car.transform.forward.x > 0.3f);
    }

    [Fact]
    public void TurnsNotAtRestAndRightAtEightyPercentOfLeft()
    {
        GameObject car = Example.Car(true);
        Rigidbody rb = car.GetComponent<Rigidbody>();
        // From rest, one step of full left steering leaves the angular velocity at zero.
        Example.Drive(new GameObject(), car, 0, -1, 1);
        Assert.Equal(Vector3.zero, rb.angularVelocity);
        rb.velocity = new Vector3(0, 0, 20);
        Example.Drive(new GameObject(), car, 0, -1, 1);
        // Equals RotationSpeed, 0.05, with a minus sign for a left turn.
        Assert.Equal(-0.05f, rb.angularVelocity.y, 4);
        // Clears the left turn's value so that the right turn is read on its own.
        rb.angularVelocity = Vector3.zero;
        Example.Drive(new GameObject(), car, 0, 1, 1);
        // 0.04 is 80% of the 0.05 for a left turn.
        Assert.Equal(0.04f, rb.angularVelocity.y, 4);
    }

    [Fact]
    public void TrailsOnlyWhileDriftingFast()
    {
        GameObject car = Example.Car(true);
        Example.Drive(new GameObject(), car, 1, 0, 60);
        Assert.False(Trails(car));
        // 60 straight steps give no trail, then 40 steps with full right steering turn it on.
        Example.Drive(new GameObject(), car, 1, 1, 40);
        Assert.True(Trails(car));
    }

    [Fact]
    public void PaintsTheLocalColourTheColourSentAndObToColorWhereOneIsSet()
    {
        GameObject car = Example.Car(true);
        car.SendMessage("Start");
        Assert.Equal(1, car.GetComponent<CarControlls>().Color.a);
        Assert.Equal(car.GetComponent<CarControlls>().Color, car.GetComponent<Renderer>().material.color);
        GameObject other = Example.Car(false);
        CarControlls controls = other.GetComponent<CarControlls>();
        // The colour is sent before Start, and Start paints the colour that was sent.
        other.SendMessage("CmdColorChange", new Color(1, 0, 0, 1));
        other.SendMessage("Start");
        Assert.Equal(new Color(1, 0, 0, 1), other.GetComponent<Renderer>().material.color);
        other.SendMessage("OnColorChange", new Color(0, 0, 1, 1));
        Assert.Equal(new Color(0, 0, 1, 1), controls.Color);
        controls.ObToColor = new GameObject();
        controls.ObToColor.AddComponent<Renderer>();
        // Awake is sent again after ObToColor gets a Renderer, before SetColor is checked to paint
        // that Renderer.
        other.SendMessage("Awake");
        controls.SetColor(new Color(0, 1, 0, 1));
        Assert.Equal(new Color(0, 1, 0, 1), controls.ObToColor.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void CameraFollowsOnlyTheLocalCar()
    {
        GameObject camera = Example.Camera();
        camera.SendMessage("Start");
        // The target is static, so this clears any local car that an earlier test set.
        CameraControll.SetTarget(null);
        camera.SendMessage("FixedUpdate");
        // With no target, FixedUpdate leaves the camera at the origin.
        Assert.Equal(Vector3.zero, camera.transform.position);
        GameObject car = Example.Car(true);
        car.SendMessage("Start");
        // Turned 90 degrees about y, so forward is +x and the camera should settle at the car plus
        // (-6, 3, 0).
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        Example.Drive(camera, car, 0, 0, 100);
        Vector3 expected = car.transform.position + Vector3.up * 3 - car.transform.forward * 6;
        Assert.True((camera.transform.position - expected).magnitude < 0.01f);
        // A downward look from Pitch 15; sin 15° is about 0.26, so forward.y is near -0.26.
        Assert.True(camera.transform.forward.y < -0.2f);
    }

    [Fact]
    public void TouchControlsShownOnlyOnHandheld()
    {
        GameObject touchControls = new GameObject();
        touchControls.AddComponent<MobilePhoneController>();
        SystemInfo.deviceType = DeviceType.Handheld;
        touchControls.SendMessage("Start");
        Assert.True(touchControls.activeSelf);
        // Ends on Desktop, the stub's default, for the tests that follow.
        SystemInfo.deviceType = DeviceType.Desktop;
        touchControls.SendMessage("Start");
        Assert.False(touchControls.activeSelf);
    }
}
