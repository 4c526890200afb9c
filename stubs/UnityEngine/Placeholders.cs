// Stand-in for the Unity engine's scene data: a serialized field of an engine type that the scene
// leaves empty gets a blank placeholder before Awake (a child object with that component, or a blank
// asset), as missing art would be. Fields of the game's own types are wired by the scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholders
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        /// <summary>The fields the engine serializes: public or [SerializeField], not static; with engine types, all their own fields.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type, bool engineState)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool ownEngineType = t.Assembly == engine;
                if (t == typeof(Transform) || t == typeof(RectTransform)) continue;
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsNotSerialized || field.IsInitOnly && !ownEngineType) continue;
                    if (ownEngineType ? engineState : field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        yield return field;
                }
            }
        }

        static bool IsEngineType(Type type)
        {
            return type.Assembly == engine && (typeof(Component).IsAssignableFrom(type) || typeof(Object).IsAssignableFrom(type));
        }

        internal static void Fill(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                if (component.GetType().Assembly == engine) continue;
                foreach (FieldInfo field in SerializedFields(component.GetType(), false))
                {
                    Type type = field.FieldType;
                    object value = field.GetValue(component);
                    if (IsEngineType(type) && (value == null || !(Object)value))
                        field.SetValue(component, Blank(type, field.Name, go));
                    else if (type.IsArray && IsEngineType(type.GetElementType()))
                    {
                        Array array = (Array)value ?? Array.CreateInstance(type.GetElementType(), 0);
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) == null) array.SetValue(Blank(type.GetElementType(), field.Name + i, go), i);
                        field.SetValue(component, array);
                    }
                    else if (value == null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && IsEngineType(type.GetGenericArguments()[0]))
                        field.SetValue(component, Activator.CreateInstance(type));
                }
            }
        }

        /// <summary>A blank engine object of the type: a child with the component, or an empty asset.</summary>
        public static Object Blank(Type type, string name, GameObject owner)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject child = new GameObject(name);
                child.transform.SetParent(owner.transform, false);
                if (type == typeof(GameObject)) return child;
                return child.AddComponent(type == typeof(Component) || type == typeof(Behaviour) ? typeof(Transform) : type);
            }
            Object asset = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
            asset.name = name;
            return asset;
        }
    }
}
