// Stand-in for the Unity engine, not Unity's code: renderers, sprites, text, the camera and the
// screen draw nothing (the example prints the screen as text); AudioSource prints the sound.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;

        public Material material { get { return own ?? (own = new Material()); } }

        // A unit square at the object's position, sized by its scale.
        public Bounds bounds
        {
            get { return new Bounds { center = transform.position, min = transform.position - transform.localScale * 0.5f }; }
        }
    }

    public struct Bounds
    {
        public Vector3 center, min;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in Host.objects)
                    if (o.GetComponent<Camera>() is Camera c && c.enabled && o.activeInHierarchy) return c;
                return null;
            }
        }

        // An orthographic camera: the screen spans twice its size in height.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize, width = height * Screen.width / Screen.height;
            Vector3 at = transform.position;
            return new Vector3(at.x + (2 * position.x / Screen.width - 1) * width, at.y + (2 * position.y / Screen.height - 1) * height, at.z + position.z);
        }
    }

    public static class Screen
    {
        public static readonly int width = 480, height = 800;
    }

    public class AudioSource : Behaviour
    {
        public void Play() { Console.WriteLine("sound: " + gameObject.name); }
    }
}
