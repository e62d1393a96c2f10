// A stand-in for Unity's engine (input, time, screen, settings, scenes, physics queries), which cannot be
// had here: only what the game's scripts call; the host sets what a device would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Space, C, E, Escape, Return, Mouse0 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        // What the host says is pressed in the coming frame.
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> lastFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastFrame.Contains(key);
        public static bool anyKeyDown => keys.Any(k => !lastFrame.Contains(k));
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame()
        {
            lastFrame.Clear();
            lastFrame.UnionWith(keys);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds at a time scale of 1, whereas Unity measures real
        /// frame time.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType = DeviceType.Desktop;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only for the run, whereas Unity saves them to storage.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName;
        /// <summary>
        /// Only records the name and leaves the host to build the scene, whereas Unity loads the
        /// scene itself.
        /// </summary>
        public static void LoadLevel(string name) => loadedLevelName = name;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogEndDistance;
        public static Color ambientLight;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        // The nearest active collider along the ray, skipping one that holds the ray's start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            var dir = direction.normalized;
            foreach (var collider in GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()))
            {
                // Bounds ignore rotation and scale, so every box is tested as axis-aligned, unlike
                // Unity's box colliders.
                var (min, max) = collider.Bounds();
                float enter = 0, exit = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= origin[i] >= min[i] && origin[i] <= max[i];
                    if (dir[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) exit = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!inside && enter <= exit && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo = new RaycastHit { transform = collider.transform, distance = enter };
                }
            }
            return !(hitInfo.transform is null);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);
    }
}
