// A plain stand-in for UnityEngine.Networking: the game runs as the host, so a [Command] method
// runs where it is called and a [SyncVar] field is a plain field.
namespace UnityEngine.Networking;

public class NetworkBehaviour : MonoBehaviour
{
    public bool isLocalPlayer;
}

public class SyncVarAttribute : System.Attribute
{
    public string hook;
}

public class CommandAttribute : System.Attribute
{
}
