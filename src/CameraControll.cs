using UnityEngine;


/// <summary>
/// Follows whatever object SetTarget was last given; the target is static, so every camera with
/// this script follows the same car.
/// </summary>
public class CameraControll : MonoBehaviour {

    //Objects
    public static GameObject ObjectTarget;
    public static Transform targetTransform;

    //Positions
    Vector3 NewPosition;
    Quaternion NewRotation;

    //Camera Rotation
    public float Pitch;

    //How far behind and how high up the camera is
    public float distanceBehind;
    public float height;

    //Speed the camera becomes the target rotation and the target position
    public float locSpeed;
    public float rotSpeed;

    private void Start()
    {
        //instios
        NewPosition = Vector3.zero;
        NewRotation = new Quaternion();
    }


    public static void SetTarget(GameObject go)
    {
        ObjectTarget = go;
    }


    /// <summary>
    /// Each step moves a fraction deltaTime * speed of the remaining gap, e.g. 0.02 * 5 = 10% per
    /// step; values making that 1 or more snap straight to the target.
    /// </summary>
    public void FixedUpdate()
    {
        // Nothing to follow until a local player has called SetTarget.
        if (ObjectTarget == null)    
            return;

        targetTransform = ObjectTarget.transform;

        //Set new position
        NewPosition = new Vector3(targetTransform.position.x, targetTransform.position.y + height, targetTransform.position.z) + (-(targetTransform.forward) * distanceBehind);
       
        //Soften position
        transform.position = Vector3.Lerp(transform.position, NewPosition, Time.deltaTime * locSpeed);

        
        //Get new rotation of camera
        Quaternion RotationTo = Quaternion.Euler(Pitch, 0, 0);
        // Pitch is applied in the car's local space, so the camera tilts relative to the car
        // rather than the world.
        NewRotation = targetTransform.rotation * RotationTo;

        //Turn camera to correct rotation
        transform.rotation = Quaternion.Lerp(transform.rotation, NewRotation, Time.deltaTime * rotSpeed);
    }
}
