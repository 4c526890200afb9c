// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events) and event system
// (UnityEngine.EventSystems): widgets keep their state, buttons invoke their onClick, the event
// system keeps the selected object. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        /// <summary>Calls set in the scene (target and method), copied with their target by Instantiate.</summary>
        protected readonly List<(Object target, string method)> persistent = new List<(Object, string)>();

        public void AddPersistentListener(Object target, string method) { persistent.Add((target, method)); }
        public bool Targets(Object target, string method) { return persistent.Any(p => p.target == target && p.method == method); }

        protected void InvokePersistent()
        {
            foreach (var (target, method) in persistent.ToList())
            {
                if (!target) continue;
                if (target is MonoBehaviour mb) Engine.Call(mb, method);
                else target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
            }
        }

        internal UnityEventBase CloneFor(Func<Object, Object> remap)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var (target, method) in persistent) copy.persistent.Add((remap(target), method));
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void Invoke() { InvokePersistent(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        GameObject selected;

        /// <summary>The first enabled event system of the loaded scenes; null while none is enabled, as in the engine.</summary>
        public static EventSystem current
        {
            get { return FindObjectsOfType<EventSystem>().FirstOrDefault(e => e.isActiveAndEnabled); }
        }

        public GameObject currentSelectedGameObject { get { return selected ? selected : null; } }
        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }
    }

    /// <summary>The event system's input module: while it is disabled no pointer or key reaches a button.</summary>
    public abstract class BaseInputModule : Behaviour { }

    public class StandaloneInputModule : BaseInputModule { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public float fillAmount = 1f;
        public Type type;
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
        public static Navigation defaultNavigation { get { return new Navigation { mode = Mode.Automatic }; } }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Navigation navigation = Navigation.defaultNavigation;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } }

        /// <summary>Makes this the event system's selected object.</summary>
        public virtual void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A press as a pointer or a submit key gives it: only when it can be pressed.</summary>
        public bool Press()
        {
            if (!interactable || !isActiveAndEnabled) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class Toggle : Selectable { }

    public class InputField : Selectable
    {
        public string text = "";
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing = Vector2.zero;
    }
}
