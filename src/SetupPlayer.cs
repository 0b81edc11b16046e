using UnityEngine;
using UnityEngine.Networking;

public class SetupPlayer : NetworkBehaviour
{

    [SyncVar(hook = "OnColorChange")]
    Color CarColor;

    Color TempColor;

    // Use this for initialization
    void Start()
    {
        if (isLocalPlayer)
        {
            //Set up the cameras target ( the player ) and various attributes of the local player
            CameraControll.SetTarget(gameObject);

            // Only the local player picks a colour; the server then stores it in the SyncVar.
            TempColor = Random.ColorHSV();

            CmdColorChange(TempColor);

            GetComponent<CarControlls>().SetColor(TempColor);
        }
        else
        {
            //If not the local player, just set the colour to the player
            GetComponent<CarControlls>().SetColor(CarColor);
        }
    }

    [Command]
    private void CmdColorChange(Color InColor)
    {
        //Set the player color then colour the player
        CarColor = InColor;
        GetComponent<CarControlls>().SetColor(InColor);
    }

    void OnColorChange(Color InColor)
    {
        CarColor = InColor;
        GetComponent<CarControlls>().SetColor(InColor);
    }
}
