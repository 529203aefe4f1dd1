// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems) and UnityEngine.Events:
// graphics, buttons and toggles whose persistent calls (target, method, argument) are stored as
// the editor stores them, so they survive Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public object argument;
        public bool hasArgument;
    }

    public abstract class UnityEventBase
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        public void AddPersistent(Object target, string methodName)
        {
            calls.Add(new PersistentCall { target = target, methodName = methodName });
        }
        public void AddPersistent(Object target, string methodName, object argument)
        {
            calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument, hasArgument = true });
        }

        protected void InvokeCalls(object dynamicArgument, bool hasDynamic)
        {
            foreach (PersistentCall call in calls.ToArray())
            {
                if (call.target == null) continue;
                object[] args = call.hasArgument ? new[] { call.argument } : new object[0];
                MethodInfo m = Engine.FindMethod(call.target.GetType(), call.methodName, args.Length);
                if (m == null && !call.hasArgument && hasDynamic)
                {
                    args = new[] { dynamicArgument };
                    m = Engine.FindMethod(call.target.GetType(), call.methodName, 1);
                }
                if (m == null) { Debug.LogError("No method " + call.methodName + " on " + call.target.name); continue; }
                try { m.Invoke(call.target, args); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void Invoke() { InvokeCalls(null, false); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg) { InvokeCalls(arg, true); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public void SetNativeSize() { }
    }

    public class RawImage : Graphic
    {
        public Rect uvRect = new Rect(0, 0, 1, 1);
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public Image image { get { return targetGraphic as Image; } set { targetGraphic = value; } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : Events.UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
