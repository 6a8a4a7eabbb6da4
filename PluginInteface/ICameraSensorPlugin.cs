using System.Drawing;
using System.Windows.Forms;

namespace PluginInteface
{
    /// <summary>
    /// An add-in that the sensor loads from its folder. Its settings are docked in the sensor's
    /// window, and it is handed the thumbnails and finished motion events while it is active.
    /// </summary>
    public interface ICameraSensorPlugin
    {
        //Set by the loader right after the plugin is created
        ICameraSensorPluginHost Host { get; set; }

        string PluginName { get; }

        //Inactive plugins are only told of the application closing
        bool Active { get; }

        //Called with the panel that the plugin's settings are docked in
        void Show(Control parent);

        void FirstThumbnailReceived(string fileName);

        void ReadyForUpload(ValtaRix.CameraSensor.UploadItem item);

        void SubmitDelayedThumbnail(Bitmap image);

        void SubmitAppClose();
    }
}
