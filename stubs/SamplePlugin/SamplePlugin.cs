// Stand-in plug-in for Camera Sensor, written against the PluginInteface contract so that the
// plug-in jobs can be run: it shows an "Active" check box and lists every call that it receives,
// writing each to standard output as well.
using System;
using System.Drawing;
using System.Windows.Forms;
using PluginInteface;
using ValtaRix.CameraSensor;

namespace SamplePlugin
{
    public class SamplePlugin : UserControl, ICameraSensorPlugin
    {
        CheckBox activeCheckBox = new CheckBox();
        ListBox callList = new ListBox();
        ICameraSensorPluginHost host = null;

        public SamplePlugin()
        {
            activeCheckBox.Text = "Active";
            activeCheckBox.Checked = true;
            activeCheckBox.Dock = DockStyle.Top;
            callList.Dock = DockStyle.Fill;
            callList.IntegralHeight = false;
            Controls.Add(callList);
            Controls.Add(activeCheckBox);
        }

        public ICameraSensorPluginHost Host
        {
            get { return host; }
            set
            {
                host = value;
                if (host != null)
                    AddLine("Registered: " + host.Reigster(this));
            }
        }

        public string PluginName
        {
            get { return "Sample plug-in"; }
        }

        public bool Active
        {
            get { return activeCheckBox.Checked; }
        }

        public void Show(Control parent)
        {
            Show();
        }

        public void FirstThumbnailReceived(string fileName)
        {
            AddLine("First thumbnail: " + fileName);
        }

        public void SubmitDelayedThumbnail(Bitmap image)
        {
            AddLine("Delayed thumbnail: " + image.Width + "x" + image.Height);
        }

        public void ReadyForUpload(UploadItem item)
        {
            AddLine("Ready for upload: " + item.FirstThumbnail + ", " + item.MotionStarted + " to " + item.MotionEnded);
        }

        public void SubmitAppClose()
        {
            AddLine("Application closing");
        }

        private void AddLine(string line)
        {
            Console.WriteLine(PluginName + ": " + line);
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(delegate { callList.Items.Add(line); }));
            else
                callList.Items.Add(line);
        }
    }
}
