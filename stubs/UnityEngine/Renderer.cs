// Stand-in for the Unity engine's Renderer: whether the object is drawn, its material and its box.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] bool ownMaterial;

		// As in Unity, the first use of `material` gives this renderer its own copy.
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}

		// The object's BoxCollider box, else a box of the object's scale around its position.
		public Bounds bounds
		{
			get
			{
				BoxCollider box = GetComponent<BoxCollider>();
				if (box != null) return box.bounds;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}
}
