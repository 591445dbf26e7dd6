// Stand-in for the Unity engine (UnityEngine.UI): UI controls as plain state; clicks come through EventSystems.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        public virtual void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

        /// <summary>
        /// The sprite's pixel size is used as is; Unity divides it by the image's pixelsPerUnit, so
        /// the two match only where that is 1.
        /// </summary>
        public override void SetNativeSize()
        {
            if (sprite != null)
                rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        // Not interactable when an enclosing CanvasGroup says so, as in Unity.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
                return false;
            foreach (var group in GetComponentsInParent<CanvasGroup>())
            {
                if (!group.interactable)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Empty in this stub; Unity makes this object the EventSystem's current selection.
        /// </summary>
        public virtual void Select()
        {
        }

        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerUp(PointerEventData eventData) { }
        public virtual void OnPointerEnter(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>
        /// Any pointer button clicks here, since eventData is ignored; Unity reacts only to the
        /// left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
                onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;
        public ToggleEvent onValueChanged = new ToggleEvent();

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                    m_Group.UnregisterToggle(this);
                m_Group = value;
                if (value != null && IsActive())
                {
                    value.RegisterToggle(this);
                    if (m_IsOn)
                        value.NotifyToggleOn(this);
                }
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                    return;
                // Behaves like Unity's ToggleGroup with allowSwitchOff off; this stub's group has
                // no such setting.
                if (!value && m_Group != null && IsActive() && !m_Group.AnyOtherTogglesOn(this))
                    return;
                m_IsOn = value;
                if (value && m_Group != null && IsActive())
                    m_Group.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }

        protected virtual void OnEnable()
        {
            if (m_Group != null)
                m_Group.RegisterToggle(this);
        }

        protected virtual void OnDisable()
        {
            if (m_Group != null)
                m_Group.UnregisterToggle(this);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable())
                isOn = !isOn;
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [NonSerialized] private readonly List<Toggle> toggles = new List<Toggle>();

        internal void RegisterToggle(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
                toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle)
        {
            toggles.Remove(toggle);
        }

        internal bool AnyOtherTogglesOn(Toggle toggle)
        {
            return toggles.Any(t => t != toggle && t.isOn);
        }

        public void NotifyToggleOn(Toggle toggle)
        {
            foreach (var t in toggles.ToArray())
            {
                if (t != toggle)
                    t.isOn = false;
            }
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value); } }

        public virtual float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        private void Set(float input)
        {
            var v = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
            if (m_Value == v)
                return;
            m_Value = v;
            m_OnValueChanged.Invoke(v);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField] private Vector2 m_NormalizedPosition = new Vector2(0, 1);

        public bool vertical = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        /// <summary>
        /// This stub only stores the value; Unity derives it from the content and viewport bounds
        /// and moves the content when it is set.
        /// </summary>
        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set
            {
                var position = new Vector2(m_NormalizedPosition.x, value);
                if (m_NormalizedPosition == position)
                    return;
                m_NormalizedPosition = position;
                onValueChanged.Invoke(position);
            }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField] private string m_Text = "";

        public OnChangeEvent onValueChanged = new OnChangeEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                var v = value ?? "";
                if (m_Text == v)
                    return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class HorizontalLayoutGroup : UIBehaviour
    {
    }

    public class VerticalLayoutGroup : UIBehaviour
    {
    }
}
