using RoR2;
using RoR2.UI;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PluginTests
    {
        // Loaded once, as the loader does, since the game's hook events are static.
        private static readonly PingTextReducer.PingTextReducer Plugin = new PingTextReducer.PingTextReducer();
        static PluginTests() => Plugin.Awake();

        private static PingIndicator Rebuild(string text)
        {
            var ping = new PingIndicator { interactablePingGameObjects = new[] { new GameObject() } };
            ping.pingText.text = text;
            ping.RebuildPing();
            return ping;
        }

        private static string Charge(string name)
        {
            var charge = new ChargeIndicatorController();
            charge.TriggerPing(name, true);
            return charge.pingText.text;
        }

        [Fact]
        public void RebuiltPingTagsNameAndScalesSprite()
        {
            PingIndicator ping = Rebuild("Alice");
            Assert.Equal("<size=70%>Alice", ping.pingText.text);
            Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), ping.interactablePingGameObjects[0].transform.localScale);
        }

        [Fact]
        public void ChargePingTagsName()
        {
            Assert.Equal("<size=70%>Bob", Charge("Bob"));
        }

        [Fact]
        public void TaggedNameKeepsOneTag()
        {
            PingIndicator ping = Rebuild("Alice");
            ping.RebuildPing();
            Assert.Equal("<size=70%>Alice", ping.pingText.text);
            Assert.Equal(new Vector3(0.9f, 0.9f, 0.9f), ping.interactablePingGameObjects[0].transform.localScale);
            Assert.Equal("<size=70%>Bob", Charge("<size=70%>Bob"));
            Assert.Equal("<size=70%>Bob", Charge(" <size=50%>Bob"));
        }

        [Fact]
        public void HideNameInSingleplayerZeroesSizeOnlyWhenAlone()
        {
            var hide = Plugin.Config.Bind("General", "Hide Name In Singleplayer", false, "");
            hide.Value = true;
            try
            {
                NetworkUser.readOnlyInstancesList.Add(new NetworkUser());
                Assert.Equal("<size=0%>Solo", Rebuild("Solo").pingText.text);
                Assert.Equal("<size=0%>Solo", Charge("Solo"));
                NetworkUser.readOnlyInstancesList.Add(new NetworkUser());
                Assert.Equal("<size=70%>Duo", Rebuild("Duo").pingText.text);
                Assert.Equal("<size=70%>Duo", Charge("Duo"));
            }
            finally
            {
                hide.Value = false;
                NetworkUser.readOnlyInstancesList.Clear();
            }
        }
    }
}
