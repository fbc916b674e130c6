// Stand-in for Unity's UI (UnityEngine.UI): the components the game's scripts read and set, and a
// button's click event, whose listeners the scenes bind by method name as the engine's scene files do.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
        public Texture mainTexture => sprite?.texture;
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            public List<PersistentCall> calls = new List<PersistentCall>();
            Action listeners;

            public void AddListener(Action call) => listeners += call;

            public void AddListener(Component target, string method, params object[] args) =>
                calls.Add(new PersistentCall { target = target, method = method, args = args });

            public void Invoke()
            {
                foreach (var c in calls.ToList()) Engine.Send(c.target, c.method, c.args);
                listeners?.Invoke();
            }
        }

        public class PersistentCall
        {
            public Component target;
            public string method;
            public object[] args;
        }
    }
}
