using System.Collections.Generic;

namespace ValtaRix.CameraSensor
{
    /// <summary>
    /// The loaded plugins, in the same order as the names in the plugin list box.
    /// </summary>
    public class PluginList : List<PluginInteface.ICameraSensorPlugin>
    {
    }
}
