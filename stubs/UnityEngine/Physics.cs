// Stand-in for the Unity engine's Physics: rays along the z axis against enabled BoxColliders on
// active objects whose world x/y box holds the ray's x/y; the nearest box along the ray wins.
namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, Mathf.Infinity);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (direction.z == 0f) return false;
			bool found = false;
			foreach (BoxCollider c in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!c.enabled) continue;
				Bounds b = c.bounds;
				Vector3 lo = b.min, hi = b.max;
				if (origin.x < lo.x || origin.x > hi.x || origin.y < lo.y || origin.y > hi.y) continue;
				// Where the ray enters the box (at the origin when it starts inside).
				float z = direction.z > 0f ? Mathf.Max(origin.z, lo.z) : Mathf.Min(origin.z, hi.z);
				if (z < lo.z || z > hi.z) continue;
				float d = Mathf.Abs(z - origin.z);
				if (d > distance || (found && d >= hit.distance)) continue;
				hit.collider = c;
				hit.distance = d;
				hit.point = new Vector3(origin.x, origin.y, z);
				found = true;
			}
			return found;
		}
	}
}
