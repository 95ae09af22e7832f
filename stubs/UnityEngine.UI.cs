// Stand-in for Unity's UI module (UnityEngine.UI): the widgets that src/ and the example use.
// Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color;

        // The renderer sizes the image to its sprite; there is no renderer here.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        // The listeners of the inspector's On Click list.
        public Action onClick;

        // The event system: a click reaches the listeners only while the button is enabled on an active object. False when it does not respond.
        public bool Click()
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }
            onClick();
            return true;
        }
    }
}
