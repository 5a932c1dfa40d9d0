// Stand-in for Unity's UnityEngine.UI controls (Selectable, Button, Toggle, ToggleGroup): keep state, raise their events.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        /// <summary>A tap: runs onClick only when the button is active, enabled and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        [System.Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        ToggleGroup m_Group;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        /// <summary>Setting a new value fires onValueChanged with it, as a click does; in an active
        /// group, turning one on turns the others off.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled
                    && (m_IsOn || (!m_Group.AnyOtherOn(this) && !m_Group.allowSwitchOff)))
                {
                    m_IsOn = true;
                    m_Group.TurnOthersOff(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.m_Toggles.Remove(this);
                m_Group = value;
                if (value != null && !value.m_Toggles.Contains(this)) value.m_Toggles.Add(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get; set; }

        internal bool AnyOtherOn(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles) if (t != toggle && t != null && t.isOn) return true;
            return false;
        }
        internal void TurnOthersOff(Toggle toggle)
        {
            foreach (Toggle t in m_Toggles.ToArray()) if (t != toggle && t != null) t.isOn = false;
        }
    }
}
