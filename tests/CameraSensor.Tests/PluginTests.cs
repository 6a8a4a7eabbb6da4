/*
 * Checks how pluginLister loads, lists and docks plugins and how it passes thumbnail, upload and
 * close notifications on to them. The first test relies on the lister finding exactly one plug-in
 * by itself. The second replaces that list with RecordingPlugin instances, which log every call
 * before optionally throwing, so a logged call shows that the lister made the call even when the
 * plugin failed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PluginInteface;
using Xunit;

namespace ValtaRix.CameraSensor.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// Logs each callback as a short string; Record adds the entry before throwing, so a
        /// throwing instance's log still shows every call it received.
        /// </summary>
        class RecordingPlugin : ICameraSensorPlugin
        {
            public List<string> Calls = new List<string>();
            public bool Throws = false;

            public ICameraSensorPluginHost Host { get; set; }
            public string PluginName { get { return "Recording"; } }
            public bool Active { get; set; }
            public void Show(Control parent) { }
            public void FirstThumbnailReceived(string fileName) { Record("first " + fileName); }
            public void ReadyForUpload(UploadItem item) { Record("upload " + item.FirstThumbnail); }
            public void SubmitDelayedThumbnail(Bitmap image) { Record("delayed " + image.Width); }
            public void SubmitAppClose() { Record("close"); }

            void Record(string call)
            {
                Calls.Add(call);
                if (Throws)
                    throw new InvalidOperationException(call);
            }
        }

        [Fact]
        public void ListerLoadsTheSamplePluginFromItsFolderAndDocksTheChosenOne()
        {
            using (pluginLister lister = new pluginLister())
            {
                // Construction alone loads the plug-in and sets its Host to the lister.
                ICameraSensorPlugin plugin = Assert.Single(lister.pluginIntefaceList);
                Assert.Equal("Sample plug-in", plugin.PluginName);
                Assert.Same(lister, plugin.Host);

                ListBox list = (ListBox)lister.Controls.Find("pluginList", true)[0];
                Assert.Equal(new object[] { "Sample plug-in" }, list.Items.Cast<object>());
                // Selecting the entry makes the plugin object itself the dock's single child
                // control.
                list.SelectedIndex = 0;
                Control dock = lister.Controls.Find("pluginSettingsDock", true)[0];
                Assert.Same(plugin, Assert.Single(dock.Controls.Cast<Control>()));
            }
        }

        [Fact]
        public void ListerNotifiesActivePluginsPastOneThatThrowsAndAllOfThemOfClosing()
        {
            RecordingPlugin throwing = new RecordingPlugin { Active = true, Throws = true };
            RecordingPlugin active = new RecordingPlugin { Active = true };
            RecordingPlugin inactive = new RecordingPlugin();
            using (pluginLister lister = new pluginLister())
            {
                // Clearing first removes the loaded sample plug-in, so only the three recorders
                // are notified.
                lister.pluginIntefaceList.Clear();
                lister.pluginIntefaceList.AddRange(new[] { throwing, active, inactive });
                lister.SubmitFirstThumbnail("a.jpg");
                using (Bitmap image = new Bitmap(16, 12))
                    lister.SubmitDelayedThumbnail(image);
                lister.SubmitReadyForUpload(new UploadItem { FirstThumbnail = "a.jpg" });
                // Close is sent before the using block disposes the lister.
                lister.SubmitAppClose();
            }
            // The throwing plugin logs all four calls, so an exception from one plugin stops
            // neither later calls to it nor calls to the next; the inactive one hears only of
            // closing.
            string[] all = { "first a.jpg", "delayed 16", "upload a.jpg", "close" };
            Assert.Equal(all, throwing.Calls);
            Assert.Equal(all, active.Calls);
            Assert.Equal(new[] { "close" }, inactive.Calls);
        }
    }
}
