// Stand-in for the Unity engine (UnityEngine.UI): components that hold their values and raise their events;
// nothing is laid out or drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		Material m_Material;
		public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
		public bool raycastTarget = true;
		public RectTransform rectTransform => transform as RectTransform;
		public Canvas canvas => GetComponentInParent<Canvas>();
		static Material s_DefaultUI;
		// Unset, a graphic draws with the shared default UI material, as in Unity.
		public virtual Material material { get { return m_Material ?? (s_DefaultUI ??= new Material(Shader.Find("UI/Default"))); } set { m_Material = value; } }
		public virtual void SetAllDirty() { SetVerticesDirty(); }
		/// <summary>
		/// Does nothing here; Unity registers the graphic with the canvas update registry for a
		/// vertex rebuild.
		/// </summary>
		public virtual void SetVerticesDirty() { }
		/// <summary>
		/// True whenever active, ignoring sp and eventCamera; Unity also consults each
		/// ICanvasRaycastFilter on the object and its parents.
		/// </summary>
		public virtual bool Raycast(Vector2 sp, Camera eventCamera) => IsActive();
		protected virtual void OnFillVBO(List<UIVertex> vbo) { }
	}

	public abstract class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		string m_Text = "";
		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; SetVerticesDirty(); } }
		// Unity gives a new text its built-in Arial font.
		public Font font = arial;
		static readonly Font arial = new Font("Arial");
		public int fontSize = 14, resizeTextMinSize = 10, resizeTextMaxSize = 40;
		public bool resizeTextForBestFit;
		// No font metrics: half the font size per character on the longest line.
		public virtual float preferredWidth { get { float w = 0; foreach (string l in m_Text.Split('\n')) w = Mathf.Max(w, l.Length * fontSize * 0.5f); return w; } }
	}

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum OriginHorizontal { Left, Right }
		float m_Fill = 1f;
		public Sprite sprite, overrideSprite;
		public Type type;
		public FillMethod fillMethod = FillMethod.Radial360;
		public int fillOrigin;
		public bool preserveAspect, fillClockwise = true, fillCenter = true;
		public float fillAmount { get { return m_Fill; } set { m_Fill = Mathf.Clamp01(value); SetVerticesDirty(); } }
		/// <summary>
		/// Takes the sprite's rect in pixels and ignores overrideSprite; Unity sizes from the shown
		/// sprite divided by pixels per unit.
		/// </summary>
		public void SetNativeSize() { if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size; }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
		/// <summary>
		/// Ignores uvRect; Unity scales the texture size by uvRect's width and height.
		/// </summary>
		public void SetNativeSize() { if (texture != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height); }
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public virtual bool IsInteractable() => interactable;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		/// <summary>
		/// Any mouse button clicks here; Unity reacts only to the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) onClick.Invoke(); }
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool m_IsOn;
		ToggleGroup m_Group;
		public ToggleGroup group
		{
			get { return m_Group; }
			set { if (m_Group != null) m_Group.UnregisterToggle(this); m_Group = value; if (value != null) { value.RegisterToggle(this); if (m_IsOn) value.NotifyToggleOn(this); } }
		}
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this)) return;
				m_IsOn = value;
				if (value && m_Group != null) m_Group.NotifyToggleOn(this);
				onValueChanged.Invoke(value);
			}
		}
		public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && IsInteractable()) isOn = !isOn; }
	}

	public class ToggleGroup : UIBehaviour
	{
		readonly List<Toggle> toggles = new List<Toggle>();
		public bool allowSwitchOff;
		public void RegisterToggle(Toggle toggle) { if (!toggles.Contains(toggle)) toggles.Add(toggle); }
		public void UnregisterToggle(Toggle toggle) { toggles.Remove(toggle); }
		public void NotifyToggleOn(Toggle toggle)
		{
			bool keep = allowSwitchOff; allowSwitchOff = true;
			foreach (Toggle t in toggles.ToArray()) if (t != toggle) t.isOn = false;
			allowSwitchOff = keep;
		}
		internal bool AnyOtherOn(Toggle toggle) => toggles.Exists(t => t != toggle && t.isOn);
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float m_Value, m_Min, m_Max = 1f;
		bool m_Whole;
		public float minValue { get { return m_Min; } set { m_Min = value; Set(m_Value); } }
		public float maxValue { get { return m_Max; } set { m_Max = value; Set(m_Value); } }
		public bool wholeNumbers { get { return m_Whole; } set { m_Whole = value; Set(m_Value); } }
		public virtual float value { get { return m_Whole ? Mathf.Round(m_Value) : m_Value; } set { Set(value); } }
		public float normalizedValue { get { return Mathf.Approximately(m_Min, m_Max) ? 0f : Mathf.InverseLerp(m_Min, m_Max, value); } set { this.value = Mathf.Lerp(m_Min, m_Max, value); } }
		void Set(float v)
		{
			v = Mathf.Clamp(v, m_Min, m_Max);
			if (m_Whole) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			onValueChanged.Invoke(v);
		}
	}

	public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		Vector2 m_Pos = new Vector2(0f, 1f);
		public RectTransform content;
		public Vector2 velocity;
		/// <summary>
		/// Stored as given and raised on set; Unity derives it from the content bounds, raising the
		/// event in LateUpdate.
		/// </summary>
		public Vector2 normalizedPosition { get { return m_Pos; } set { if (m_Pos == value) return; m_Pos = value; onValueChanged.Invoke(value); } }
		public float horizontalNormalizedPosition { get { return m_Pos.x; } set { normalizedPosition = new Vector2(value, m_Pos.y); } }
		public float verticalNormalizedPosition { get { return m_Pos.y; } set { normalizedPosition = new Vector2(m_Pos.x, value); } }
		public void StopMovement() { velocity = Vector2.zero; }
		public virtual void OnBeginDrag(PointerEventData eventData) { velocity = Vector2.zero; }
		/// <summary>
		/// Nothing moves; Unity drags the content with the pointer.
		/// </summary>
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}

	public class InputField : Selectable, IPointerClickHandler
	{
		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChange = new OnChangeEvent();
		string m_Text = "";
		public int characterLimit;
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (m_Text == v) return;
				m_Text = v;
				onValueChange.Invoke(v);
			}
		}
		/// <summary>
		/// Does nothing; Unity starts editing the field on a left click.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { }
	}

	public class LayoutElement : UIBehaviour
	{
		public bool ignoreLayout;
	}
	public abstract class LayoutGroup : UIBehaviour { }
	public class HorizontalLayoutGroup : LayoutGroup { }
	public class VerticalLayoutGroup : LayoutGroup { }
	public static class LayoutRebuilder
	{
		public static void MarkLayoutForRebuild(RectTransform rect) { }
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}

	public class GraphicRaycaster : UIBehaviour { }

	public abstract class BaseVertexEffect : UIBehaviour
	{
		protected Graphic graphic => GetComponent<Graphic>();
		public abstract void ModifyVertices(List<UIVertex> verts);
	}
}
