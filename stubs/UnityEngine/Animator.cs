// Stand-in for Unity's Animator: keeps its parameters and the last state played; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        struct Parameter
        {
            public string name;
            public float value;
        }

        List<Parameter> m_Parameters = new List<Parameter>();
        string m_State = "";
        // What the controller's clips would do to the scene: objects a bool parameter or a state shows.
        internal readonly List<(string name, GameObject target, bool isState)> m_Shows = new List<(string, GameObject, bool)>();

        public float speed { get; set; } = 1f;

        public void SetBool(string name, bool value) { Set(name, value ? 1f : 0f); }
        public bool GetBool(string name) { return Get(name) != 0f; }
        public void SetInteger(string name, int value) { Set(name, value); }
        public void SetFloat(string name, float value) { Set(name, value); }
        public float GetFloat(string name) { return Get(name); }

        /// <summary>Records the state as the current one of every layer.</summary>
        public void Play(string stateName)
        {
            m_State = stateName ?? "";
            foreach (var show in m_Shows) if (show.isState) show.target.SetActive(show.name == m_State);
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(m_State); }

        void Set(string name, float value)
        {
            int i = m_Parameters.FindIndex(p => p.name == name);
            var parameter = new Parameter { name = name, value = value };
            if (i < 0) m_Parameters.Add(parameter); else m_Parameters[i] = parameter;
            foreach (var show in m_Shows) if (!show.isState && show.name == name) show.target.SetActive(value != 0f);
        }
        float Get(string name)
        {
            int i = m_Parameters.FindIndex(p => p.name == name);
            return i < 0 ? 0f : m_Parameters[i].value;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;

        internal AnimatorStateInfo(string name) { m_Name = name; }

        /// <summary>True for the last state played, named alone or as "Base Layer.Name".</summary>
        public bool IsName(string name)
        {
            if (string.IsNullOrEmpty(m_Name) || name == null) return false;
            return name == m_Name || name == "Base Layer." + m_Name || "Base Layer." + name == m_Name;
        }
    }
}
