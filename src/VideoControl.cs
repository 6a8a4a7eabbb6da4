/*
 * Wraps an AForge video source player with a camera chooser. The constructor lists DirectShow
 * video input devices in the combo box, choosing an entry starts that camera, and each frame the
 * player delivers is passed to NewFrame subscribers. The combo box, SelectedCamera, SelectById and
 * SelectByName all end at the combo box index, which StartCamera reads to pick the device. One
 * lock on the control guards both subscriber changes and frame dispatch. DesiredFrameRate and
 * DesiredResolution take effect only when StartCamera next runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge;


namespace ValtaRix.CameraSensor
{
    public class EveryFrameEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the same bitmap reference that the player handed over, not a copy.
        /// </summary>
        public System.Drawing.Bitmap LockedImage = null;

        public EveryFrameEventArgs(Bitmap image)
        {
            LockedImage = image;
        }
    }

    public partial class VideoControl : UserControl
    {
        //Camera capture related
        public FilterInfoCollection videoDevices;
        Size desiredResolution = new Size(320, 240);
        public int DesiredFrameRate = 30;
        public VideoCaptureDevice videoSource = null;

        //This is the detector object to be created per individual camera
        ObjectDetector detector = null;

        string selectedCamera = "";

        public VideoControl()
        {
            InitializeComponent();

            // enumerate video devices
            videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            // add all devices to combo
            for (int i = 0; i < videoDevices.Count; i++)
            {
                // Item text is the device index, " : " and the name, so any name looked up later
                // must include this prefix.
                string itemString = i + " : " + videoDevices[i].Name;
                comboBox1.Items.Add(itemString);
            }
        }

        /// <summary>
        /// WaitForStop blocks, so StartCamera attaches a new source only after the old one has
        /// stopped.
        /// </summary>
        public void TryStop()
        {
            // stop current video source
            videoSourcePlayer1.SignalToStop();
            // wait for it to stop
            videoSourcePlayer1.WaitForStop();
        }

        public Size DesiredResolution
        {
            get { return (desiredResolution); }
            set
            {
                desiredResolution = value;

                //Automatic change of the detection bounds
                if (detector != null)
                {
                    // A 320x240 resolution gives a rectangle at (0,0) with width 319 and height
                    // 239.
                    detector.BoundsRect = new Rectangle(0, 0, desiredResolution.Width - 1, desiredResolution.Height - 1);
                }
            }
        }

        public void StartCamera()
        {
            try
            {
                // Any exception here, for example from a SelectedIndex of -1 during the device
                // lookup, is shown in a message box and is not thrown further.
                TryStop();

                // create video source
                videoSource = new VideoCaptureDevice(videoDevices[comboBox1.SelectedIndex].MonikerString);
                videoSource.DesiredFrameRate = DesiredFrameRate;
                videoSource.DesiredFrameSize = DesiredResolution;

                videoSourcePlayer1.VideoSource = videoSource;
                videoSourcePlayer1.Start();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Routes the user's choice through the SelectedCamera setter, which finds the same
            // item again and starts the camera.
            SelectedCamera = comboBox1.Text;
        }

        public void SelectById(int id)
        {
            comboBox1.SelectedIndex = id;
        }

        public void SelectByName(string name)
        {
            // IndexOf returns -1 when no item matches, and that index clears the combo selection.
            int id = comboBox1.Items.IndexOf(name);
            SelectById(id);
        }

        //Event handling
        private EveryFrameEventHandler EveryFrame;
        public event EveryFrameEventHandler NewFrame
        {
            // Locks on the control, the same lock that is held while a frame is dispatched, so
            // subscribers are not added or removed during a dispatch.
            add { lock (this) { EveryFrame += value; } }
            remove { lock (this) { EveryFrame -= value; } }
        }

        private void ProcessImage(System.Drawing.Bitmap image)
        {
            try
            {
                if (EveryFrame != null)
                    EveryFrame(this, new EveryFrameEventArgs(image));
            }
            finally
            {
            }
        }

        private void videoSourcePlayer1_NewFrame(object sender, ref Bitmap image)
        {
            lock (this)
            {
                ProcessImage(image);
            }
        }

        internal void ShutDown()
        {
            TryStop();
        }

        private void cameraSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (videoSource != null)
            {
                // Opens the device's property dialog, owned by this control; nothing happens
                // before StartCamera has created a source.
                videoSource.DisplayPropertyPage(this.Handle);
            }
        }

        public ObjectDetector Detector
        {
            get { return detector; }
            set { detector = value; }
        }

        public string SelectedCamera
        {
            get { return selectedCamera; }
            set 
            { 
                selectedCamera = value;
                int index = comboBox1.Items.IndexOf(selectedCamera);
                // An unknown name leaves the index unchanged and starts nothing, but
                // selectedCamera still keeps the new value.
                if (index >= 0)
                {
                    comboBox1.SelectedIndex = index;
                    StartCamera();
                }
            }
        }
    }
}
