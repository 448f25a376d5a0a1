// Stand-in for the engine (UnityEngine.UI): texts, images, buttons and effects as plain holders (nothing is drawn)
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public bool resizeTextForBestFit;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1f;
        public float fillAmount { get { return fill; } set { fill = Math.Max(0f, Math.Min(1f, value)); } }
        // a blank sprite has no size of its own to give
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        // no event system here to hold the selection
        public void Select() { }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        // a tap (the host's `send PATH OnPointerClick`): an interactable button calls its listeners
        public virtual void OnPointerClick(EventSystems.PointerEventData eventData) { if (interactable) onClick.Invoke(); }
    }

    public class Slider : Selectable { }

    public class Outline : MonoBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
