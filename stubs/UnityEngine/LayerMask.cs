// Stand-in for the Unity engine's LayerMask: layer names; a name not yet known gets the next free user layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 } };

		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { LayerMask m; m.value = value; return m; }

		public static int NameToLayer(string layerName)
		{
			int id;
			if (!layers.TryGetValue(layerName, out id)) {
				id = 8;
				foreach (int used in layers.Values) id = Math.Max(id, used + 1);
				layers[layerName] = id;
			}
			return id;
		}

		public static string LayerToName(int layer)
		{
			foreach (KeyValuePair<string, int> p in layers)
				if (p.Value == layer) return p.Key;
			return "";
		}
	}
}
