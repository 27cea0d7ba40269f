/*
 * Drives the plugin the way the game would: it loads the plugin, applies command-line settings,
 * adds one network user per player name, then pings once for each name. For each ping it prints
 * the ping text, the sprite's x scale and the charge-ping text. Arguments of the form key=value
 * become settings, and every other argument is a player name.
 */
using System;
using System.Linq;
using RoR2;
using RoR2.UI;
using UnityEngine;

namespace Example
{
    // Stands in for the host: the mod loader, the players who join and the game's pings.
    public static class Host
    {
        public static void Main(string[] args)
        {
            var plugin = new PingTextReducer.PingTextReducer();
            plugin.Awake();
            foreach (string[] setting in args.Select(arg => arg.Split('=')).Where(pair => pair.Length == 2))
            {
                // A value that parses as true or false binds a bool entry, and anything else must
                // be a number, because float.Parse throws otherwise. For example, "x=0.9" binds
                // the float 0.9 and overwrites any entry already bound under that key.
                if (bool.TryParse(setting[1], out bool flag))
                    plugin.Config.Bind("General", setting[0], flag, "").Value = flag;
                else
                    plugin.Config.Bind("General", setting[0], 0f, "").Value = float.Parse(setting[1]);
            }
            string[] names = args.Where(arg => !arg.Contains('=')).ToArray();
            // All users are added before the first ping, so every ping sees the full player count.
            // An argument like "a=b=c" is neither a setting nor a name.
            NetworkUser.readOnlyInstancesList.AddRange(names.Select(name => new NetworkUser()));
            foreach (string name in names)
            {
                var (ping, charge) = Ping(name);
                Console.WriteLine($"{ping.pingText.text} | sprite scale {ping.interactablePingGameObjects[0].transform.localScale.x} | {charge.pingText.text}");
            }
        }

        public static (PingIndicator ping, ChargeIndicatorController charge) Ping(string name)
        {
            var ping = new PingIndicator { interactablePingGameObjects = new[] { new GameObject() } };
            ping.pingText.text = name;
            ping.RebuildPing();
            var charge = new ChargeIndicatorController();
            charge.TriggerPing(name, true);
            return (ping, charge);
        }
    }
}
