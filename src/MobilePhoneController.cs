/*
 * Keeps its object active on handheld devices and deactivates it on every other device type when
 * Start runs.
 */
using UnityEngine;

public class MobilePhoneController : MonoBehaviour {


	// Use this for initialization
	void Start () {
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            this.gameObject.SetActive(true);            
        }
        else
        {
            this.gameObject.SetActive(false);
        }		
	}
	
}
