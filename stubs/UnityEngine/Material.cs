// Stand-in for the Unity engine's Material: a colour and named float properties of a shader.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			floats = new Dictionary<string, float>(source.floats);
		}

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName)
		{
			float v;
			return floats.TryGetValue(propertyName, out v) ? v : 0f;
		}
	}
}
