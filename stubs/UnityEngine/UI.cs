// Stand-in for Unity's UI components (UnityEngine.UI): plain data holders, nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        internal Color colorValue = Color.white;
        public Color color { get { return colorValue; } set { colorValue = value; } }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        internal Sprite spriteValue;
        internal float fill = 1f;
        public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Graphic
    {
        // Width of one character in the stand-in's layout (preferredWidth = characters x this).
        public const float CharWidth = 20f;
        internal string textValue = "";
        public string text { get { return textValue; } set { textValue = value ?? ""; } }
        public float preferredWidth { get { return textValue.Length * CharWidth; } }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite { get; set; }
        public Sprite pressedSprite { get; set; }
        public Sprite disabledSprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        internal bool interactableValue = true;
        internal SpriteState spriteStateValue;
        public bool interactable { get { return interactableValue; } set { interactableValue = value; } }
        public SpriteState spriteState { get { return spriteStateValue; } set { spriteStateValue = value; } }
    }

    public class Button : Selectable { }

    public class InputField : Selectable
    {
        internal string textValue = "";
        public string text { get { return textValue; } set { textValue = value ?? ""; } }
        /// <summary>
        /// Does nothing here; Unity gives the field focus and starts editing.
        /// </summary>
        public void ActivateInputField() { }
    }

    public class ScrollRect : MonoBehaviour { }

    public class GridLayoutGroup : MonoBehaviour
    {
        internal Vector2 cell = new Vector2(100, 100);
        public Vector2 cellSize { get { return cell; } set { cell = value; } }
    }
}
