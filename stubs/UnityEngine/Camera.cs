// Stand-in for the Unity engine: the screen (800x600) and an orthographic camera.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public sealed class Camera : Component
	{
		// Normalized viewport on the screen
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize = 5f;

		// The first live camera of the scene
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.mScene)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null)
					{
						return cam;
					}
				}
				return null;
			}
		}

		// The camera at its position sees [-size*aspect, size*aspect] x [-size, size] across its rect:
		// pixel = (rect.x + (0.5 + dx / (2*size*aspect)) * rect.width) * Screen.width, likewise y; z = dz.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float w = rect.width * Screen.width;
			float h = rect.height * Screen.height;
			float aspect = w / h;
			float vx = 0.5f + (position.x - p.x) / (2f * orthographicSize * aspect);
			float vy = 0.5f + (position.y - p.y) / (2f * orthographicSize);
			return new Vector3(rect.x * Screen.width + vx * w, rect.y * Screen.height + vy * h, position.z - p.z);
		}
	}
}
