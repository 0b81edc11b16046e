using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Networking;


/// <summary>
/// Needs a Rigidbody and a ComObject on the same object; Awake reads both without a null check.
/// </summary>
public class CarControlls : MonoBehaviour {

    

    //For trails
    public TrailRenderer LeftTrail;
    public TrailRenderer RightTrail;

    //Center Of Mass
    

    public GameObject ComObject;
    Rigidbody rb;

    //For colours of car
    public GameObject ObToColor;
    Material Mat;
    public Color Color;

    //Colouration
    float AlphaSpeed;

    //####Values that can be changed####
    //Top Speed
    public float MaxSpeed;

    //How fast the car can accelerate or decelerate
    public float CarSpeed;

    //How fast the car can reverse
    public float ReverseFactor;

    //How fast the car rotates 
    public float RotationSpeed;

    //Direction of car in terms of forward
    float horizontalAxis;

    Vector3 Location;
    //Save the rotation of the car in a varable
    Vector3 Rotation;


    private void Awake()
    {
        if (ObToColor)
        {
            Mat = ObToColor.GetComponent<Renderer>().material;
            
        }
        else
        {
            Mat = GetComponent<Renderer>().material;
        }

        rb = GetComponent<Rigidbody>();

        // Centre of mass is given in the body's local space, so the marker's world position is
        // converted first.
        rb.centerOfMass = transform.InverseTransformPoint(ComObject.transform.position);
    }

    public void SetColor(Color InColor)
    {
        Color = InColor;
        Mat.color = Color;
    }


    /// <summary>
    /// VelocityChange ignores mass and is added every physics step, so CarSpeed and RotationSpeed
    /// act as per-step velocity changes and MaxSpeed does not cap speed here.
    /// </summary>
    private void FixedUpdate()
    {
        //Forward velocity of car     
        float ForwardVelo = rb.velocity.magnitude;

        //Alpha Speed (used for graphical purposes) 
        AlphaSpeed = ForwardVelo / MaxSpeed; 

        //used to lerp the velocity torque (to make controlls more drifty)
        float RotFactor = ForwardVelo / (MaxSpeed * 0.20f);
        // Turning grows from zero at rest to full RotationSpeed at 20% of MaxSpeed, e.g. MaxSpeed
        // 50 gives full turning from speed 10 onward.
        RotFactor = Mathf.Clamp(RotFactor, 0.0f, 1.0f);

        //Lerp rotation torque by the abouve factor
        float TempRotVelocity = Mathf.Lerp(0, RotationSpeed, RotFactor);

        //Make turning more less perceptive
        float TempHorizontalAxis;

        //Check for right turn, and decrease speed
        if (CrossPlatformInputManager.GetAxisRaw("Horizontal") > 0)
        {
            // Right turns are scaled to 80% while left turns stay full, so steering is not
            // symmetric.
            TempHorizontalAxis = CrossPlatformInputManager.GetAxisRaw("Horizontal") * 0.8f;
        }
        else
        {
            TempHorizontalAxis = CrossPlatformInputManager.GetAxisRaw("Horizontal");
        }

        //Driving forces
        rb.AddRelativeForce(Vector3.forward * CrossPlatformInputManager.GetAxisRaw("Vertical")  * CarSpeed, ForceMode.VelocityChange);

        //Turning
        rb.AddRelativeTorque(Vector3.up * TempHorizontalAxis * TempRotVelocity, ForceMode.VelocityChange);
    }

    void Update()
    {
        //If trails are connected
        if (LeftTrail && RightTrail)
        {
            //Assume emitting
            LeftTrail.emitting = true;
            RightTrail.emitting = true;

            //If car velocity and car direction differ noticeably (drifting) at a certain speed
            if (Vector3.Dot(rb.velocity.normalized, transform.forward) < 0.866f && AlphaSpeed > 0.5f)
            {
                //Emit trails
                LeftTrail.emitting = true;
                RightTrail.emitting = true;
            }
            else
            {
                //Stop emitting
                LeftTrail.emitting = false;
                RightTrail.emitting = false;
            }
        }
    }

}
