// Stand-in for Unity's small components (CanvasGroup, AudioSource, ParticleSystem, BoxCollider2D) and GUI.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        internal float alphaValue = 1f;
        internal bool interactableValue = true;
        public float alpha { get { return alphaValue; } set { alphaValue = Mathf.Clamp01(value); } }
        public bool interactable { get { return interactableValue; } set { interactableValue = value; } }
    }

    public class AudioSource : Behaviour
    {
        internal AudioClip clipValue;
        internal float volumeValue = 1f;
        internal bool playing;
        public AudioClip clip { get { return clipValue; } set { clipValue = value; } }
        public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp01(value); } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, which plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Emits nothing, unlike Unity.
        /// </summary>
        public void Play() { }
    }

    public class BoxCollider2D : Behaviour
    {
        internal Vector2 sizeValue = Vector2.one;
        public Vector2 size { get { return sizeValue; } set { sizeValue = value; } }
    }

    public enum TextAnchor { UpperLeft = 0 }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// Draws nothing, unlike Unity.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { }
    }
}
