// Stand-in for Unity's UI (UnityEngine.UI, uGUI): widgets keep their state (text, colours, sprites,
// values, interactable) and draw nothing. A tap is delivered by invoking the widget's event
// (Button.onClick.Invoke(), Toggle.isOn = ..., InputField.text = ...) as the scene's binding would.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	/// <summary>Base of the UI components.</summary>
	public abstract class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour() { }
	}
}

namespace UnityEngine.UI
{
	/// <summary>A UI element that would be drawn: colour, material and its place on a canvas. Not abstract
	/// (as Unity's is) so a blank placeholder can fill a null Graphic field.</summary>
	public class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = new Color(1f, 1f, 1f, 1f);
		[SerializeField] private bool m_RaycastTarget;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		/// <summary>Takes touches. Graphics here have no size, so none does unless its description says
		/// so, and one that does covers the screen, as an input blocker (see EventSystem.Covering).</summary>
		public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>The nearest Canvas up the hierarchy, or null.</summary>
		public Canvas canvas
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null) return c;
				}
				return null;
			}
		}

		/// <summary>Tweens the drawn tint, not <see cref="color"/>; with nothing drawn there is nothing to change.</summary>
		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }

		/// <summary>Tweens the drawn tint, not <see cref="color"/>; with nothing drawn there is nothing to change.</summary>
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { }

		public virtual void SetNativeSize() { }

		protected void SetSize(float width, float height)
		{
			RectTransform rt = rectTransform;
			if (rt != null) rt.sizeDelta = new Vector2(width, height);
		}
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] private string m_Text = string.Empty;
		[SerializeField] private Font m_Font;
		[SerializeField] private int m_FontSize = 14;

		public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
		public Font font { get { return m_Font; } set { m_Font = value; } }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
	}

	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		private Sprite m_OverrideSprite;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		/// <summary>Shown instead of sprite while set; reads back as sprite when unset.</summary>
		public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } set { m_OverrideSprite = value; } }

		public override void SetNativeSize()
		{
			Sprite s = overrideSprite;
			if (s != null) SetSize(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;
		[SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
		public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; } }

		public override void SetNativeSize()
		{
			if (m_Texture != null) SetSize(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
		}
	}

	/// <summary>A UI control that can be made non-interactable.</summary>
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		/// <summary>Fired by a tap; a tap is delivered by invoking it.</summary>
		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }

		/// <summary>The checkmark shown while on.</summary>
		public Graphic graphic;
		[SerializeField] private bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();

		/// <summary>Setting a new value fires onValueChanged, as a tap does.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (graphic != null) graphic.CrossFadeAlpha(value ? 1f : 0f, 0f, true);
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		[Serializable] public class ScrollEvent : UnityEvent<float> { }

		[SerializeField] private float m_Value;
		[SerializeField] private float m_Size = 0.2f;
		[SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

		/// <summary>Position 0..1; a change fires onValueChanged.</summary>
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp01(value);
				if (v == m_Value) return;
				m_Value = v;
				m_OnValueChanged.Invoke(v);
			}
		}
		public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : UIBehaviour
	{
	}

	public class InputField : Selectable
	{
		[Serializable] public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] private string m_Text = string.Empty;
		[SerializeField] private Text m_TextComponent;
		[SerializeField] private OnChangeEvent m_OnValueChange = new OnChangeEvent();
		private int m_Caret;

		/// <summary>Typed text; a change fires onValueChange (as typing does) and shows in textComponent.</summary>
		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? string.Empty;
				if (v == m_Text) return;
				m_Text = v;
				if (m_Caret > v.Length) m_Caret = v.Length;
				if (m_TextComponent != null) m_TextComponent.text = v;
				m_OnValueChange.Invoke(v);
			}
		}
		/// <summary>Unity 4.6 name of onValueChanged.</summary>
		public OnChangeEvent onValueChange { get { return m_OnValueChange; } set { m_OnValueChange = value; } }

		/// <summary>Puts the caret after the last character.</summary>
		public void MoveTextEnd(bool shift) { m_Caret = m_Text.Length; }
	}

	/// <summary>Routes taps to the graphics of its canvas; turned off, its canvas takes none (EventSystem.Raycasts).</summary>
	public class GraphicRaycaster : UIBehaviour
	{
	}
}
