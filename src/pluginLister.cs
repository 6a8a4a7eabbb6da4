/*
 * Finds plugin classes in the DLLs beside the executable, lists them by name, shows the settings
 * of the selected one and forwards application events to them. LoadPlugins fills the list box and
 * pluginIntefaceList in the same order, so a list box index selects the matching plugin. Each
 * plugin gets this control as its Host. The Submit methods loop over the plugins and catch each
 * call's exceptions separately, so one failing plugin does not keep the others from being called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ValtaRix.CameraSensor
{
    public partial class pluginLister : UserControl, PluginInteface.ICameraSensorPluginHost
    {
        public PluginList pluginIntefaceList = new PluginList();

        public pluginLister()
        {
            InitializeComponent();
            try
            {
                // Loading is skipped when the forms designer creates the control; an exception
                // that escapes LoadPlugins is swallowed and leaves the lists as far as they got.
                if(LicenseManager.UsageMode != LicenseUsageMode.Designtime)
                    LoadPlugins();
            }
            catch { }
        }

        private void LoadPlugins()
        {
            // Both lists are cleared together so that their indexes stay aligned.
            pluginList.Items.Clear();
            pluginIntefaceList.Clear();

            string folder = Application.StartupPath;
            string[] assfiles = Directory.GetFiles(folder, "*.dll");
            foreach (string pfile in assfiles)
            {
                // The assembly name is the file's name without its folder and its extension.
                string assemblyname = Path.GetFileNameWithoutExtension(pfile);

                // Skips the AForge library DLLs, matched by a case-insensitive prefix.
                if (assemblyname.ToLower().StartsWith("aforge"))
                    continue;

                Type iplug = null;
                try
                {
                    // Loads by assembly name rather than by path, so the runtime resolves the file
                    // through its normal probing; a failure skips the whole file and writes the
                    // message to the console.
                    Assembly pluginAssembly = Assembly.Load(assemblyname);
                    if (pluginAssembly != null)
                    {

                        Type[] types = pluginAssembly.GetTypes();
                        iplug = null;
                        for (int i = 0; i < types.Length; ++i)
                        {
                            // Matches the interface by name while ignoring case; if the type does
                            // not implement the PluginInteface type itself, the cast below throws,
                            // and the exception is caught and logged.
                            iplug = types[i].GetInterface("ICameraSensorPlugin", true);
                            if (iplug != null)
                            {
                                iplug = types[i];
                                try
                                {
                                    if (iplug != null)
                                    {
                                        // Activator.CreateInstance needs a public parameterless
                                        // constructor; every matching type in an assembly gets its
                                        // own instance.
                                        PluginInteface.ICameraSensorPlugin plugin = (PluginInteface.ICameraSensorPlugin)Activator.CreateInstance(iplug);

                                        if (plugin != null)
                                        {
                                            plugin.Host = this;
                                            pluginList.Items.Add(plugin.PluginName);
                                            pluginIntefaceList.Add(plugin);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine(ex.Message);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Accepts every plugin: it returns true and keeps no record.
        /// </summary>
        public bool Reigster(PluginInteface.ICameraSensorPlugin iPlugin)
        {
            try
            {
                return(true);
            }
            catch { }
            return (false);
        }

        private void pluginList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = pluginList.SelectedIndex;

            PluginInteface.ICameraSensorPlugin plugin = null;
            try
            {
                // Any exception from here on, whether from the lookup or from the plugin's Show,
                // is swallowed.
                plugin = pluginIntefaceList[index];

                // Only plugins that are user controls get a settings view; selecting any other
                // plugin changes nothing on screen.
                if (plugin is System.Windows.Forms.UserControl)
                {
                    pluginSettingsDock.SuspendLayout();
                    try
                    {
                        (plugin as UserControl).BackColor = pluginSettingsDock.BackColor;
                        (plugin as UserControl).ForeColor = pluginSettingsDock.ForeColor;
                        // Clearing first keeps only one plugin's view in the panel at a time.
                        pluginSettingsDock.Controls.Clear();
                        pluginSettingsDock.Controls.Add(plugin as UserControl);
                        (plugin as UserControl).Dock = DockStyle.Fill;
                        plugin.Show(pluginSettingsDock);
                    }
                    finally
                    {
                        // Resuming in finally keeps SuspendLayout and ResumeLayout paired even
                        // when the plugin's Show throws.
                        pluginSettingsDock.ResumeLayout();
                        pluginSettingsDock.PerformLayout();
                    }
                }
            }

            catch { }
        }

        public void SubmitFirstThumbnail(string fileName)
        {
            foreach (PluginInteface.ICameraSensorPlugin plugin in pluginIntefaceList)
            {
                // Inactive plugins are skipped; the try around each call keeps one plugin's
                // exception from stopping the rest.
                if (plugin.Active == false)
                    continue;

                try { plugin.FirstThumbnailReceived(fileName); }
                catch { }
            }
        }

        internal void SubmitReadyForUpload(UploadItem LastItem)
        {
            foreach (PluginInteface.ICameraSensorPlugin plugin in pluginIntefaceList)
            {
                if (plugin.Active == false)
                    continue;

                try { plugin.ReadyForUpload(LastItem); }
                catch { }
            }
        }

        internal void SubmitDelayedThumbnail(Bitmap currentImage)
        {
            foreach (PluginInteface.ICameraSensorPlugin plugin in pluginIntefaceList)
            {
                if (plugin.Active == false)
                    continue;

                try { plugin.SubmitDelayedThumbnail(currentImage); }
                catch { }
            }
        }

        internal void SubmitAppClose()
        {
            // Unlike the other Submit methods, this one sends the close notice to every plugin,
            // active or not.
            foreach (PluginInteface.ICameraSensorPlugin plugin in pluginIntefaceList)
            {
                try { plugin.SubmitAppClose(); }
                catch { }
            }
        }
    }
}
