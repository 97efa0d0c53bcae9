// Stand-in of the Unity engine's UI, scene and analytics namespaces, not the engine itself: only the
// members that the game's scripts and the start use. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite overrideSprite;
    }

    public class Slider : Component
    {
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }

            public void RemoveAllListeners()
            {
                listeners.Clear();
            }

            public void Invoke()
            {
                listeners.ToList().ForEach(call => call());
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scripts import this namespace but call none of it; the start loads the scenes.
    /// </summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>
    /// Imported by the store, which calls none of it.
    /// </summary>
    public static class Analytics
    {
    }
}
