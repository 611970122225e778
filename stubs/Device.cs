// Stand-in for the engine's device, time, rendering, audio, GUI and asset classes (UnityEngine),
// not the engine: the screen size and the touches are set by the player, the speaker writes the
// clip's name on standard output, and GUI.Label records what is drawn for the player to print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static bool multiTouchEnabled;
        /// <summary>
        /// This frame's touches, positions in screen pixels with y from the bottom.
        /// </summary>
        public static List<Touch> touches = new List<Touch>();

        public static int touchCount
        {
            get { return touches.Count; }
        }
        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Time
    {
        public static float realtimeSinceStartup;

        public static float deltaTime
        {
            get { return 1f / Application.targetFrameRate; }
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    // The engine's numbering: lan_id in the language XML uses these values.
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
        Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = 30;

        /// <summary>
        /// The UI culture's language (from LANG), by its English name.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (culture.Parent.Name != string.Empty)
                {
                    culture = culture.Parent;
                }
                SystemLanguage language;
                return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }
        /// <summary>
        /// The game's folder under the user's local data folder (XDG_DATA_HOME, else
        /// ~/.local/share), made when missing.
        /// </summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "circles")).FullName; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class GUI
    {
        /// <summary>
        /// The labels drawn in the last frame.
        /// </summary>
        public static List<string> drawn = new List<string>();

        public static void Label(Rect position, string text)
        {
            drawn.Add(text);
        }
    }

    /// <summary>
    /// An orthographic camera: orthographicSize world units from the screen's centre to its top.
    /// </summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Engine.Walk(Engine.roots).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
        public float pixelsPerUnit
        {
            get { return Screen.height / (2 * orthographicSize); }
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 d = new Vector3((position.x - Screen.width / 2f) / pixelsPerUnit, (position.y - Screen.height / 2f) / pixelsPerUnit, position.z);
            return transform.position + d;
        }
    }

    public abstract class Renderer : Component
    {
        public abstract Bounds bounds { get; }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
        public Sprite sprite;

        /// <summary>
        /// The sprite's size in world units times the scale.
        /// </summary>
        public override Bounds bounds
        {
            get { return new Bounds { size = new Vector3(sprite.size.x * transform.localScale.x, sprite.size.y * transform.localScale.y, 0) }; }
        }
    }

    public class Sprite : Object
    {
        // In world units.
        public Vector2 size;
    }

    public class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Canvas : Component
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
