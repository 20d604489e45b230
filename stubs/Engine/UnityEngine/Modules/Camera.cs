// Stand-in for the Unity engine (UnityEngine.Camera): no rendering; projections computed as Unity does
// from the transform, field of view / orthographic size and the screen size.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly List<Camera> cameras = new List<Camera>();
		public Camera() { cameras.Add(this); }

		public static Camera main
		{
			get
			{
				cameras.RemoveAll(c => c == null);
				return cameras.Find(c => c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");
			}
		}

		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f, depth;
		public bool orthographic;
		public int cullingMask = -1;
		public float[] layerCullDistances = new float[32];
		public RenderTexture targetTexture;
		float? m_aspect;
		public float aspect { get { return m_aspect ?? (float)pixelWidth / pixelHeight; } set { m_aspect = value; } }
		public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
		/// <summary>
		/// Render does nothing in this stub, while Unity's Camera.Render draws the camera's view
		/// into its target texture or onto the screen.
		/// </summary>
		public void Render() { }

		Matrix4x4 cameraToWorld => Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one) * Matrix4x4.Scale(new Vector3(1, 1, -1));
		public Matrix4x4 worldToCameraMatrix => cameraToWorld.inverse;
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (!orthographic) return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
				float h = orthographicSize, w = h * aspect;
				return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(p);
			Vector4 c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1f);
			return new Vector3((c.x / c.w + 1f) * 0.5f, (c.y / c.w + 1f) * 0.5f, -v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p)
		{
			float nx = p.x * 2f - 1f, ny = p.y * 2f - 1f, d = p.z, hy;
			hy = orthographic ? orthographicSize : d * Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			return cameraToWorld.MultiplyPoint3x4(new Vector3(nx * hy * aspect, ny * hy, -d));
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z));
		public Ray ViewportPointToRay(Vector3 p)
		{
			Vector3 a = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(a, ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1f)) - a);
		}
		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(new Vector3(p.x / pixelWidth, p.y / pixelHeight, 0f));
	}

	public static class RectTransformUtility
	{
		static Ray ScreenPointToRay(Camera cam, Vector2 sp) => cam != null ? cam.ScreenPointToRay(sp) : new Ray(new Vector3(sp.x, sp.y, -100f), Vector3.forward);
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Ray ray = ScreenPointToRay(cam, screenPoint);
			float d;
			localPoint = Vector2.zero;
			if (!new Plane(rect.rotation * Vector3.back, rect.position).Raycast(ray, out d)) return false;
			localPoint = rect.InverseTransformPoint(ray.GetPoint(d));
			return true;
		}
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : new Vector2(worldPoint.x, worldPoint.y);
	}
}
