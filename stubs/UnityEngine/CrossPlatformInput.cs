// Replacement for Unity's Standard Assets CrossPlatformInput: the virtual axes are the engine
// stand-in's input axes, which a drag on the touch pad sets.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name)
        {
            return Input.GetAxis(name);
        }
    }
}
