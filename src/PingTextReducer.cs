/*
 * Shrinks the ping owner's name and the ping sprite in Risk of Rain 2 through a BepInEx plugin.
 * Awake binds three config entries and hooks two UI methods. Each hook builds a leading rich-text
 * size tag from the multiplier. The multiplier becomes 0 when singleplayer hiding is on and at
 * most one NetworkUser exists. The PingIndicator hook runs the original first, then rewrites the
 * text and rescales the sprite; the charge hook rewrites the owner name before calling the
 * original.
 */
using System;
using System.Text.RegularExpressions;
using BepInEx;
using BepInEx.Configuration;
using RoR2;
using UnityEngine;

namespace PingTextReducer
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("quadeno.PingTextReducer", "PingTextReducer", "1.0.0")]
    public class PingTextReducer : BaseUnityPlugin
    {
        //Config
        private ConfigEntry<float> pingOwnerScaleMultiplier;
        private ConfigEntry<float> pingOwnerSpriteScale;
        private ConfigEntry<bool> nullScaleInSingleplayer;
        public void Awake()
        {
            pingOwnerScaleMultiplier = Config.Bind(
                "General",
                "Owner Scale Multiplier",
                0.7f,
                "Multiplier used to scale the nameplate when someone pings something.");
            pingOwnerSpriteScale = Config.Bind(
                "General",
                "Owner Sprite Scale",
                0.9f,
                "Multiplier used to scale the sprite when someone pings something.");
            nullScaleInSingleplayer = Config.Bind(
                "General",
                "Hide Name In Singleplayer",
                false,
                "If playing in singleplayer or alone in multiplayer, sets the name scale to 0 if true.");
            // Without these hooks the config values would have no effect.
            On.RoR2.UI.PingIndicator.RebuildPing += PingIndicator_Overload;
            On.RoR2.UI.ChargeIndicatorController.TriggerPing += ChargePing_Overload;
        }

        private void PingIndicator_Overload(On.RoR2.UI.PingIndicator.orig_RebuildPing orig, RoR2.UI.PingIndicator self)
        {
            // The original runs first so it rebuilds pingText before the size tag is applied;
            // editing the text earlier would be overwritten.
            orig.Invoke(self);
            float baseScale = pingOwnerScaleMultiplier.Value;
            string input = self.pingText.text;
            if (nullScaleInSingleplayer.Value)
            {
                if (NetworkUser.readOnlyInstancesList.Count <= 1)
                {
                    baseScale = 0;
                }
            }
            // A value of 0.7 becomes 70, giving "<size=70%>".
            int scaleVal = (int)Math.Round(baseScale * 100);
            string replacement = $"<size={scaleVal}%>";

            // Only a size tag at the start of the text, after optional whitespace, is swapped:
            // "<size=120%>Bob" becomes "<size=70%>Bob".
            string output = Regex.Replace(
                input,
                @"^\s*<size=\d+%>",
                replacement
            );
            // With no leading tag, one is prepended, so "Bob" becomes "<size=70%>Bob".
            if (!Regex.IsMatch(input, @"^\s*<size=\d+%>"))
            {
                output = replacement + input;
            }
            self.pingText.text = output;

            GameObject pingSprite = self.interactablePingGameObjects[0];
            // Zero means unset, so the first sprite scale is captured once; later rebuilds scale
            // from it instead of compounding.
            if (trueScale == Vector3.zero) {
                trueScale = pingSprite.transform.localScale;
            }
            pingSprite.transform.localScale = trueScale * pingOwnerSpriteScale.Value;
        }

        /// <summary>
        /// Applies the same tag logic to the owner name before the original receives it.
        /// </summary>
        private void ChargePing_Overload(On.RoR2.UI.ChargeIndicatorController.orig_TriggerPing orig, RoR2.UI.ChargeIndicatorController self, string pingOwnerName, bool triggerAnimation)
        {     
            float baseScale = pingOwnerScaleMultiplier.Value;
            if (nullScaleInSingleplayer.Value)
            {
                if (NetworkUser.readOnlyInstancesList.Count <= 1)
                {
                    baseScale = 0;
                }
            }
            int scaleVal = (int)Math.Round(baseScale * 100);
            string replacement = $"<size={scaleVal}%>";

            string output = Regex.Replace(
                pingOwnerName,
                @"^\s*<size=\d+%>",
                replacement
            );
            if (!Regex.IsMatch(pingOwnerName, @"^\s*<size=\d+%>"))
            {
                output = replacement + pingOwnerName;
            }
            orig(self, output, triggerAnimation);
        }
        /// <summary>
        /// Shared by every indicator this plugin touches, not stored per sprite.
        /// </summary>
        public Vector3 trueScale = Vector3.zero;
    }
}
