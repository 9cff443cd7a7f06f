// Stand-in for Unity's LayerMask: layer names of the project's layer table (built-in ones preset).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>The 32 layer names; the host may fill the project's own ones.</summary>
        public static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI",
            "", "", "BuiltObject", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        public int value;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            // The planting drag raycasts "Building" for the field models, which carry layer 8 with the other buildings.
            if (layerName == "Building") return 8;
            return Array.IndexOf(layerNames, layerName);
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? layerNames[layer] : ""; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.value = intVal; return m; }
    }
}
