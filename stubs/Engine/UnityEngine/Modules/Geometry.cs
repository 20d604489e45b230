// Stand-in for the Unity engine (UnityEngine.Color, Color32, Rect, Bounds, Ray, Plane, GeometryUtility): maths for real.
using System;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color Lerp(Color x, Color y, float t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
		public static Color operator *(Color x, Color y) => new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
		public static bool operator ==(Color x, Color y) => (Vector4)x == (Vector4)y;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
		public override bool Equals(object o) => o is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
		public override int GetHashCode() => ((Vector4)this).GetHashCode();
		public override string ToString() => string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
		public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString() => string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
	}

	public struct Rect
	{
		float m_x, m_y, m_w, m_h;
		public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }
		public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }
		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_w; } set { m_w = value; } }
		public float height { get { return m_h; } set { m_h = value; } }
		public Vector2 position { get { return new Vector2(m_x, m_y); } set { m_x = value.x; m_y = value.y; } }
		public Vector2 size { get { return new Vector2(m_w, m_h); } set { m_w = value.x; m_h = value.y; } }
		public Vector2 center { get { return new Vector2(m_x + m_w / 2f, m_y + m_h / 2f); } set { m_x = value.x - m_w / 2f; m_y = value.y - m_h / 2f; } }
		public float xMin { get { return m_x; } set { float mx = xMax; m_x = value; m_w = mx - m_x; } }
		public float yMin { get { return m_y; } set { float mx = yMax; m_y = value; m_h = mx - m_y; } }
		public float xMax { get { return m_x + m_w; } set { m_w = value - m_x; } }
		public float yMax { get { return m_y + m_h; } set { m_h = value - m_y; } }
		public Vector2 min { get { return new Vector2(xMin, yMin); } set { xMin = value.x; yMin = value.y; } }
		public Vector2 max { get { return new Vector2(xMax, yMax); } set { xMax = value.x; yMax = value.y; } }
		public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		public bool Contains(Vector3 p) => Contains((Vector2)p);
		public bool Overlaps(Rect o) => o.xMax > xMin && o.xMin < xMax && o.yMax > yMin && o.yMin < yMax;
		public static bool operator ==(Rect a, Rect b) => a.m_x == b.m_x && a.m_y == b.m_y && a.m_w == b.m_w && a.m_h == b.m_h;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object o) => o is Rect r && r == this;
		public override int GetHashCode() => m_x.GetHashCode() ^ (m_w.GetHashCode() << 2) ^ (m_y.GetHashCode() >> 2) ^ (m_h.GetHashCode() >> 1);
		public override string ToString() => string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_w, m_h);
	}

	public struct Bounds
	{
		Vector3 m_center, m_extents;
		public Bounds(Vector3 center, Vector3 size) { m_center = center; m_extents = size * 0.5f; }
		public Vector3 center { get { return m_center; } set { m_center = value; } }
		public Vector3 extents { get { return m_extents; } set { m_extents = value; } }
		public Vector3 size { get { return m_extents * 2f; } set { m_extents = value * 0.5f; } }
		public Vector3 min { get { return m_center - m_extents; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return m_center + m_extents; } set { SetMinMax(min, value); } }
		public void SetMinMax(Vector3 min, Vector3 max) { m_extents = (max - min) * 0.5f; m_center = min + m_extents; }
		public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
		public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
		public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.y >= a.y && p.z >= a.z && p.x <= b.x && p.y <= b.y && p.z <= b.z; }
		public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
		public override string ToString() => string.Format("Center: {0}, Extents: {1}", m_center, m_extents);
	}

	public struct Ray
	{
		Vector3 m_origin, m_dir;
		public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_dir = direction.normalized; }
		public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
		public Vector3 direction { get { return m_dir; } set { m_dir = value.normalized; } }
		public Vector3 GetPoint(float distance) => m_origin + m_dir * distance;
		public override string ToString() => string.Format("Origin: {0}, Dir: {1}", m_origin, m_dir);
	}

	public struct Plane
	{
		Vector3 m_normal; float m_distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { m_normal = inNormal.normalized; m_distance = -Vector3.Dot(m_normal, inPoint); }
		public Plane(Vector3 inNormal, float d) { m_normal = inNormal.normalized; m_distance = d; }
		public Vector3 normal { get { return m_normal; } set { m_normal = value; } }
		public float distance { get { return m_distance; } set { m_distance = value; } }
		public float GetDistanceToPoint(Vector3 p) => Vector3.Dot(m_normal, p) + m_distance;
		public bool Raycast(Ray ray, out float enter)
		{
			float vdot = Vector3.Dot(ray.direction, m_normal), ndot = -Vector3.Dot(ray.origin, m_normal) - m_distance;
			if (Mathf.Approximately(vdot, 0f)) { enter = 0f; return false; }
			enter = ndot / vdot;
			return enter > 0f;
		}
	}

	public static class GeometryUtility
	{
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 c = bounds.center, e = bounds.extents;
			foreach (Plane p in planes)
			{
				Vector3 n = p.normal;
				float r = e.x * Math.Abs(n.x) + e.y * Math.Abs(n.y) + e.z * Math.Abs(n.z);
				if (p.GetDistanceToPoint(c) + r < 0f) return false;
			}
			return true;
		}
	}
}
