/*
 * Checks the plugin's text and sprite changes through the example host's Ping helper. All tests
 * share one plugin and the static user list, so a test that changes a setting or the list must put
 * it back.
 */
using Example;
using RoR2;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        // Loaded once, as the loader does: the hook events are static.
        private static readonly PingTextReducer.PingTextReducer Plugin = new PingTextReducer.PingTextReducer();
        static PluginTests() => Plugin.Awake();

        [Fact]
        public void RebuiltPingShowsOneSizeTagAndScalesSpriteOnce()
        {
            var (ping, _) = Host.Ping("Alice");
            // Host.Ping has already rebuilt the ping once, so this is the second rebuild. The
            // asserts require no doubled tag and a scale of 0.9 rather than 0.9 × 0.9 = 0.81.
            ping.RebuildPing();
            Assert.Equal("<size=70%>Alice", ping.pingText.text);
            Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), ping.interactablePingGameObjects[0].transform.localScale);
        }

        /// <summary>
        /// A name that already carries a size tag, even after a leading space, must end up with
        /// exactly one 70% tag.
        /// </summary>
        [Theory]
        [InlineData("Bob")]
        [InlineData("<size=70%>Bob")]
        [InlineData(" <size=50%>Bob")]
        public void ChargePingShowsNameWithOneSizeTag(string name)
        {
            Assert.Equal("<size=70%>Bob", Host.Ping(name).charge.pingText.text);
        }

        [Theory]
        [InlineData(1, "<size=0%>Solo")]
        [InlineData(2, "<size=70%>Solo")]
        public void HideNameInSingleplayerZeroesSizeOnlyWhenAlone(int users, string shown)
        {
            var hide = Plugin.Config.Bind("General", "Hide Name In Singleplayer", false, "");
            hide.Value = true;
            // Adds an array of nulls of the given length, so the list count equals users.
            NetworkUser.readOnlyInstancesList.AddRange(new NetworkUser[users]);
            var (ping, charge) = Host.Ping("Solo");
            // Resetting before the asserts leaves the setting off and the list empty even when an
            // assertion fails.
            hide.Value = false;
            NetworkUser.readOnlyInstancesList.Clear();
            Assert.Equal(shown, ping.pingText.text);
            Assert.Equal(shown, charge.pingText.text);
        }
    }
}
