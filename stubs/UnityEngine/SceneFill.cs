// Stand-in for the scene data that is not written (no Unity counterpart): after a layout runs,
// every serialized field of the game's components still null gets a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class SceneFill
    {
        // Fields the scene leaves empty for the game to set at run time (Engine.LeaveEmpty).
        internal static readonly HashSet<(object, string)> s_Empty = new HashSet<(object, string)>();

        internal static void Fill(List<GameObject> roots)
        {
            var objects = new List<GameObject>();
            foreach (GameObject r in roots) objects.AddRange(r.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject));
            var queue = new Queue<Component>(objects.SelectMany(o => o.m_Components).Where(IsGame));
            var filled = new HashSet<Component>();
            while (queue.Count > 0)
            {
                Component c = queue.Dequeue();
                if (filled.Add(c)) FillObject(c, c.gameObject, objects, queue, 0);
            }
        }

        static bool IsGame(Component c) { return c.GetType().Assembly != Engine.StubAssembly; }

        static void FillObject(object target, GameObject owner, List<GameObject> scene, Queue<Component> queue, int depth)
        {
            if (depth > 6) return;
            foreach (FieldInfo f in Engine.SerializedFields(target.GetType()))
            {
                object value = f.GetValue(target);
                if (value == null) { if (!s_Empty.Contains((target, f.Name))) f.SetValue(target, Blank(f.FieldType, f.Name, owner, scene, queue, depth)); }
                else if (value is IList list && !(value is Array a && a.Rank > 1))
                {
                    Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : typeof(object);
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i] == null) list[i] = Blank(element, f.Name + i, owner, scene, queue, depth);
                        else if (IsPlainSerializable(list[i].GetType())) FillObject(list[i], owner, scene, queue, depth + 1);
                    }
                }
                else if (IsPlainSerializable(value.GetType())) FillObject(value, owner, scene, queue, depth + 1);
            }
        }

        static bool IsPlainSerializable(Type t)
        {
            return t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string) && t.Assembly != Engine.StubAssembly;
        }

        static GameObject Child(GameObject owner, string name, bool active)
        {
            var go = new GameObject(name);
            go.m_ActiveSelf = active;
            go.transform.SetParent(owner.transform, false);
            return go;
        }

        static object Blank(Type type, string name, GameObject owner, List<GameObject> scene, Queue<Component> queue, int depth)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsInterface || type.IsAbstract || typeof(Delegate).IsAssignableFrom(type)) return null;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject)) return Child(owner, name, false);
            if (typeof(Transform).IsAssignableFrom(type)) return Child(owner, name, true).transform;
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.Assembly != Engine.StubAssembly)
                {
                    Component existing = FindIn(scene, type) ?? FindIn(Engine.AllSceneObjects(false), type);
                    if (existing != null || owner.m_IsPrefab) return existing;
                }
                Component made = Child(owner, name, true).AddComponent(type);
                if (IsGame(made)) queue.Enqueue(made);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            if (IsPlainSerializable(type) || type.Assembly == Engine.StubAssembly && HasDefaultConstructor(type))
            {
                object made = Engine.NewSerialized(type);
                if (IsPlainSerializable(type)) FillObject(made, owner, scene, queue, depth + 1);
                return made;
            }
            return null;
        }

        internal static bool HasDefaultConstructor(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        static Component FindIn(List<GameObject> objects, Type type)
        {
            foreach (GameObject o in objects)
                if (!o.m_IsPrefab && !o.m_Destroyed)
                    foreach (Component c in o.m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
    }
}
