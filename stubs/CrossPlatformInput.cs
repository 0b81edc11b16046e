// A replacement for UnityStandardAssets.CrossPlatformInput: virtual axes by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput;

public static class CrossPlatformInputManager
{
    static Dictionary<string, float> axes = new();

    public static void SetAxis(string name, float value)
    {
        axes[name] = value;
    }

    // 0 for an axis never set.
    public static float GetAxisRaw(string name)
    {
        return axes.GetValueOrDefault(name);
    }
}
