// The program's start: does the engine's part, what a scene, its prefabs and the engine loop would do.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Example
{
    /// <summary>
    /// Wires a car as a prefab would, setting every field before Awake is sent at the end. A local
    /// car and another car differ only in isLocalPlayer.
    /// </summary>
    public static GameObject Car(bool isLocalPlayer)
    {
        GameObject car = new GameObject();
        car.AddComponent<Renderer>();
        // The Rigidbody's constructor adds it to the stub's static list, so each car built, local
        // or not, is moved by every later Physics.Simulate.
        car.AddComponent<Rigidbody>();
        CarControlls controls = car.AddComponent<CarControlls>();
        controls.ComObject = new GameObject();
        // With the car still at the origin, this is also its offset from the car. The test expects
        // the same value back as centerOfMass.
        controls.ComObject.transform.position = new Vector3(0, -0.5f, 0);
        controls.LeftTrail = new GameObject().AddComponent<TrailRenderer>();
        controls.RightTrail = new GameObject().AddComponent<TrailRenderer>();
        controls.MaxSpeed = 50;
        controls.CarSpeed = 0.5f;
        controls.RotationSpeed = 0.05f;
        car.AddComponent<SetupPlayer>().isLocalPlayer = isLocalPlayer;
        car.SendMessage("Awake");
        return car;
    }

    public static GameObject Camera()
    {
        GameObject camera = new GameObject();
        CameraControll follow = camera.AddComponent<CameraControll>();
        // The test expects the camera to settle 6 behind and 3 above the car.
        follow.distanceBehind = 6;
        follow.height = 3;
        follow.Pitch = 15;
        follow.locSpeed = 5;
        follow.rotSpeed = 5;
        return camera;
    }

    // An optional argument names the DeviceType; input lines are "vertical horizontal steps".
    public static void Main(string[] args)
    {
        if (args.Length > 0)
            SystemInfo.deviceType = Enum.Parse<DeviceType>(args[0]);
        GameObject touchControls = new GameObject();
        touchControls.AddComponent<MobilePhoneController>();
        GameObject camera = Camera();
        GameObject car = Car(true);
        GameObject other = Car(false);
        other.SendMessage("CmdColorChange", UnityEngine.Random.ColorHSV());
        foreach (GameObject go in new[] { touchControls, camera, car, other })
            go.SendMessage("Start");
        Console.WriteLine("touch controls shown: " + touchControls.activeSelf);
        Console.WriteLine("colours: " + car.GetComponent<CarControlls>().Color + " other " + other.GetComponent<CarControlls>().Color);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A line with fewer than three fields throws IndexOutOfRangeException, and a field
            // that is not a number throws FormatException; either one ends the program.
            string[] input = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Drive(camera, car, float.Parse(input[0]), float.Parse(input[1]), int.Parse(input[2]));
            Console.WriteLine($"car {car.transform.position} speed {car.GetComponent<Rigidbody>().velocity.magnitude:F2} facing {car.transform.forward} trails {car.GetComponent<CarControlls>().LeftTrail.emitting} camera {camera.transform.position}");
        }
    }

    // Sets the axes, then runs the engine's loop for the camera and the local car.
    public static void Drive(GameObject camera, GameObject car, float vertical, float horizontal, int steps)
    {
        CrossPlatformInputManager.SetAxis("Vertical", vertical);
        CrossPlatformInputManager.SetAxis("Horizontal", horizontal);
        // Each step is 0.02 s, so 50 steps are one simulated second. Zero or negative steps only
        // set the axes.
        for (; steps > 0; steps--)
        {
            // The camera runs before the physics step, so it follows where the car stood after the
            // previous step.
            camera.SendMessage("FixedUpdate");
            car.SendMessage("FixedUpdate");
            Physics.Simulate(Time.deltaTime);
            car.SendMessage("Update");
        }
    }
}
