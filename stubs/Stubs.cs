// Stand-in for the game, its mod loader, Unity and TextMeshPro: what the plugin uses and a host drives.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Charge = RoR2.UI.ChargeIndicatorController;
using Ping = RoR2.UI.PingIndicator;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, nothing here calls Awake on its own, so the host or test has to call it.
    /// </summary>
    public class MonoBehaviour { }
    public class Transform { public Vector3 localScale = new Vector3(1, 1, 1); }
    public class GameObject { public Transform transform = new Transform(); }
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 zero;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// The comparison is exact here, unlike Unity, whose == also counts nearly equal vectors as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    }
}

namespace TMPro { public class TextMeshPro { public string text; } }

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour { public Configuration.ConfigFile Config = new Configuration.ConfigFile(); }
    public class BepInPlugin : System.Attribute { public BepInPlugin(string guid, string name, string version) { } }
    public class BepInDependency : System.Attribute
    {
        public enum DependencyFlags { HardDependency }
        public BepInDependency(string guid, DependencyFlags flags) { }
    }
}

namespace BepInEx.Configuration
{
    public class ConfigEntry<T> { public T Value; }
    public class ConfigFile
    {
        private readonly Dictionary<string, object> entries = new Dictionary<string, object>();
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            if (!entries.TryGetValue(section + "/" + key, out object entry))
                entries[section + "/" + key] = entry = new ConfigEntry<T> { Value = defaultValue };
            return (ConfigEntry<T>)entry;
        }
    }
}

namespace RoR2 { public class NetworkUser { public static readonly List<NetworkUser> readOnlyInstancesList = new List<NetworkUser>(); } }

namespace RoR2.UI
{
    public class PingIndicator : MonoBehaviour
    {
        public TextMeshPro pingText = new TextMeshPro();
        public GameObject[] interactablePingGameObjects;
        public void RebuildPing() => On.RoR2.UI.PingIndicator.Run(this);
    }
    public class ChargeIndicatorController : MonoBehaviour
    {
        public TextMeshPro pingText = new TextMeshPro();
        public void TriggerPing(string pingOwnerName, bool triggerAnimation) => On.RoR2.UI.ChargeIndicatorController.Run(this, pingOwnerName, triggerAnimation);
    }
}

namespace On.RoR2.UI
{
    public static class PingIndicator
    {
        public delegate void orig_RebuildPing(Ping self);
        public delegate void hook_RebuildPing(orig_RebuildPing orig, Ping self);
        public static event hook_RebuildPing RebuildPing;
        /// <summary>
        /// With no hook, the original step is an empty body in this stub. With several hooks, each
        /// one gets this same original, whereas MonoMod chains them so that each orig calls the
        /// next hook.
        /// </summary>
        internal static void Run(Ping self) => (RebuildPing ?? ((o, s) => o(s)))(s => { }, self);
    }
    public static class ChargeIndicatorController
    {
        public delegate void orig_TriggerPing(Charge self, string pingOwnerName, bool triggerAnimation);
        public delegate void hook_TriggerPing(orig_TriggerPing orig, Charge self, string pingOwnerName, bool triggerAnimation);
        public static event hook_TriggerPing TriggerPing;
        internal static void Run(Charge self, string name, bool animate) =>
            (TriggerPing ?? ((o, s, n, a) => o(s, n, a)))((s, n, a) => s.pingText.text = n, self, name, animate);
    }
}
