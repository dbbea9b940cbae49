// Stand-in for the engine: renderers, sound, the camera, UI and text components. Nothing is drawn or heard;
// they keep the state that the scripts set and read.
using System;
using UnityEngine;

namespace UnityEngine
{
    /// <summary>Positions are in the object's local space.</summary>
    public class LineRenderer : Behaviour
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPositions(Vector3[] values) => Array.Copy(values, positions, Math.Min(values.Length, positions.Length));

        public int GetPositions(Vector3[] values)
        {
            int count = Math.Min(values.Length, positions.Length);
            Array.Copy(positions, values, count);
            return count;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class SpriteRenderer : Behaviour
    {
    }

    /// <summary>A sound plays for its length in seconds from Play.</summary>
    public class AudioSource : Behaviour
    {
        public float length = 0.5f;
        float startedAt = float.NegativeInfinity;

        public void Play() => startedAt = Time.time;
        public bool isPlaying => Time.time < startedAt + length;
    }

    /// <summary>An orthographic camera on a screen of pixelWidth x pixelHeight pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1600, pixelHeight = 900;

        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = 2 * orthographicSize / pixelHeight;
            return transform.position + new Vector3((p.x - pixelWidth / 2f) * unitsPerPixel, (p.y - pixelHeight / 2f) * unitsPerPixel, 0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: there is one scene, built by the start.</summary>
    public static class SceneManager
    {
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color32 faceColor = new Color32(255, 255, 255, 255);
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
