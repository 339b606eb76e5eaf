// Stand-in for the Unity engine's Camera: an orthographic camera looking along +z from its
// transform position (rotation ignored), over the part `rect` of the screen.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float farClipPlane = 1000f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The first enabled camera tagged "MainCamera", else the first enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
				{
					if (!c.enabled) continue;
					if (c.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public float pixelWidth { get { return rect.width * Screen.width; } }
		public float pixelHeight { get { return rect.height * Screen.height; } }
		public float aspect { get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float halfH = orthographicSize, halfW = halfH * aspect;
			return new Vector3(
				rect.x * Screen.width + ((p.x - c.x) / halfW + 1f) * pixelWidth / 2f,
				rect.y * Screen.height + ((p.y - c.y) / halfH + 1f) * pixelHeight / 2f,
				p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float halfH = orthographicSize, halfW = halfH * aspect;
			return new Vector3(
				c.x + ((s.x - rect.x * Screen.width) / (pixelWidth / 2f) - 1f) * halfW,
				c.y + ((s.y - rect.y * Screen.height) / (pixelHeight / 2f) - 1f) * halfH,
				c.z + s.z);
		}
	}
}
