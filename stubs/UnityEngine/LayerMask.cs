// Stand-in for the game engine: layer names, which the host defines as project settings. An
// unknown name gives -1.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        internal static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : names.IndexOf(layerName);
        }
    }
}
