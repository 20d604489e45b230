// Stand-in for the Unity engine (renderers, materials, shaders, sprites, meshes, GUI, canvas, quality):
// no rendering; values set are kept and read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		bool[] own = new bool[0];
		public bool enabled = true;
		/// <summary>
		/// Always false here, as nothing is drawn; Unity reports true while any camera sees the
		/// renderer.
		/// </summary>
		public bool isVisible => false;
		/// <summary>
		/// A box of zero size at the transform's position, where Unity gives the world-space box
		/// around the rendered geometry.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, Vector3.zero);
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); own = new bool[mats.Length]; } }
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) sharedMaterials = new[] { value }; else { mats[0] = value; own[0] = false; } } }
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < mats.Length; i++)
					if (!own[i] && mats[i] != null) { mats[i] = new Material(mats[i]); own[i] = true; }
				return (Material[])mats.Clone();
			}
			set { sharedMaterials = value; for (int i = 0; i < own.Length; i++) own[i] = true; }
		}
		public Material material { get { Material[] m = materials; return m.Length > 0 ? m[0] : null; } set { sharedMaterial = value; own[0] = true; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		/// <summary>
		/// An unknown name still yields a new Shader, which is cached under that name; Unity's
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!found.TryGetValue(name, out s)) found[name] = s = new Shader { name = name };
			return s;
		}
		public static int PropertyToID(string name)
		{
			int id;
			lock (ids) if (!ids.TryGetValue(name, out id)) ids[name] = id = ids.Count + 1;
			return id;
		}
		public static void WarmupAllShaders() { }
	}

	public class Material : Object
	{
		readonly Dictionary<int, object> props = new Dictionary<int, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; props = new Dictionary<int, object>(source.props); }
		T Get<T>(int id, T def) { object v; return props.TryGetValue(id, out v) ? (T)v : def; }
		static int Id(string n) => Shader.PropertyToID(n);
		public bool HasProperty(string name) => props.ContainsKey(Id(name));
		public bool HasProperty(int id) => props.ContainsKey(id);
		public void SetFloat(string name, float v) => props[Id(name)] = v;
		public void SetFloat(int id, float v) => props[id] = v;
		public float GetFloat(string name) => Get(Id(name), 0f);
		public float GetFloat(int id) => Get(id, 0f);
		public void SetColor(string name, Color v) => props[Id(name)] = v;
		public void SetColor(int id, Color v) => props[id] = v;
		public Color GetColor(string name) => Get(Id(name), Color.white);
		public Color GetColor(int id) => Get(id, Color.white);
		public void SetVector(string name, Vector4 v) => props[Id(name)] = v;
		public Vector4 GetVector(string name) => Get(Id(name), Vector4.zero);
		public void SetTexture(string name, Texture v) => props[Id(name)] = v;
		public Texture GetTexture(string name) => Get<Texture>(Id(name), null);
		public void SetTextureOffset(string name, Vector2 v) => props[Id(name + "_ST.offset")] = v;
		public Vector2 GetTextureOffset(string name) => Get(Id(name + "_ST.offset"), Vector2.zero);
		public void SetTextureScale(string name, Vector2 v) => props[Id(name + "_ST.scale")] = v;
		public Vector2 GetTextureScale(string name) => Get(Id(name + "_ST.scale"), Vector2.one);
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }
	public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf, Default = 7 }

	public class Texture : Object
	{
		protected int m_width, m_height;
		public virtual int width => m_width;
		public virtual int height => m_height;
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth;
		public RenderTextureFormat format;
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_width = width; m_height = height; this.depth = depth; this.format = format; }
		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default) => new RenderTexture(width, height, depthBuffer, format);
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public Vector2 pivot { get; private set; }
		public Vector4 border { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
			new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
	}
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>
		/// The getter gives the shared mesh itself; Unity's MeshFilter.mesh makes a copy on first
		/// use so edits don't reach other users of the shared mesh.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}
	public struct BoneWeight { }

	public static class Graphics
	{
		/// <summary>
		/// Both overloads copy nothing and leave the destination as it was, where Unity draws the
		/// source into it.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
	}
	public static class QualitySettings
	{
		public static int vSyncCount = 1;
		public static void IncreaseLevel() { }
		public static void DecreaseLevel() { }
	}

	public class Font : Object
	{
		public string[] fontNames = new string[0];
		public Font() { }
		public Font(string name) { this.name = name; fontNames = new[] { name }; }
	}
	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}
	public class GUIStyle
	{
		public int fontSize;
		/// <summary>
		/// Always 0 here, unlike Unity, which measures the wrapped text at the given width.
		/// </summary>
		public float CalcHeight(GUIContent content, float width) => 0f;
	}
	public static class GUI
	{
		public static void Label(Rect position, GUIContent content, GUIStyle style) { }
	}
	public static class Gizmos
	{
		public static Color color;
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}

	public class Canvas : Behaviour { }
	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true;
	}
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}
