using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ValtaRix.CameraSensor
{
    /// <summary>
    /// The main window. It joins the camera, the detector, the motion vectors and the plugins.
    /// </summary>
    public partial class CameraSensorGUI : Form
    {
        ObjectDetector detector = new ObjectDetector();
        VectorList vectorList = new VectorList();

        //A copy of the latest frame, with what was drawn on it
        Bitmap currentImage = null;

        //The motion event that is going on or that ended last
        UploadItem LastItem = null;

        //How long after the motion starts the delayed thumbnail is sent, in ms
        public int DelayedThumbnailTime = 2000;

        public CameraSensorGUI()
        {
            InitializeComponent();

            vectorList.Renderer = new VectorListRenderer(vectorList);
            detector.MotionStarted += new EventHandler(detector_MotionStarted);
            detector.MotionTimeOut += new EventHandler(detector_MotionTimeOut);

            // The detection bounds are set by DesiredResolution only once the detector is there.
            videoControl1.Detector = detector;
            videoControl1.DesiredResolution = new Size(320, 240);
        }

        private void CameraSensorGUI_Load(object sender, EventArgs e)
        {
            // The first camera is started once the window is there to be passed the frames.
            if (videoControl1.videoDevices.Count > 0)
                videoControl1.SelectById(0);
        }

        /// <summary>
        /// This runs on the capture thread.
        /// </summary>
        private void videoControl1_NewFrame(object sender, EveryFrameEventArgs e)
        {
            Bitmap image = e.LockedImage;
            detector.ProcessFrame(image);

            if (detector.IsMotion)
            {
                vectorList.Clear();
                foreach (Rectangle rect in detector.ObjectRectangles)
                {
                    vectorList.AddFromRectangle(rect, detector.BoundsRect);
                }

                VectorListRenderer renderer = (VectorListRenderer)vectorList.Renderer;
                BitmapData bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadWrite, image.PixelFormat);
                try
                {
                    renderer.Draw(bitmapData, Color.Red);
                    if (vectorList.ShowCurrentGravityCenter)
                        renderer.DrawBigPoint(bitmapData, vectorList.GravityPoint, 5, Color.Yellow);
                }
                finally
                {
                    image.UnlockBits(bitmapData);
                }
            }

            lock (this)
            {
                if (currentImage != null)
                    currentImage.Dispose();
                currentImage = (Bitmap)image.Clone();
            }
        }

        // The detector's events come on the capture thread. They are handed to the window's
        // thread with BeginInvoke, since ShutDown waits on the capture thread.
        private void detector_MotionStarted(object sender, EventArgs e)
        {
            // The frame that started the motion is copied here, before later frames replace it.
            Bitmap frame = (Bitmap)detector.CurrentBitmap.Clone();
            BeginInvoke(new MethodInvoker(delegate { OnMotionStarted(frame); }));
        }

        private void detector_MotionTimeOut(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(OnMotionTimeOut));
        }

        private void OnMotionStarted(Bitmap frame)
        {
            DateTime now = DateTime.Now;
            string folder = Path.Combine(Application.StartupPath, "Thumbnails");
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, now.ToString("yyyyMMdd_HHmmss_fff") + ".jpg");
            using (Bitmap thumbnail = new Bitmap(frame, 160, 120))
            {
                thumbnail.Save(fileName, ImageFormat.Jpeg);
            }
            frame.Dispose();

            LastItem = new UploadItem();
            LastItem.FirstThumbnail = fileName;
            LastItem.MotionStarted = now;
            pluginLister1.SubmitFirstThumbnail(fileName);

            delayedThumbnailTimer.Interval = DelayedThumbnailTime;
            delayedThumbnailTimer.Start();
        }

        private void OnMotionTimeOut()
        {
            LastItem.MotionEnded = DateTime.Now;
            pluginLister1.SubmitReadyForUpload(LastItem);
        }

        private void delayedThumbnailTimer_Tick(object sender, EventArgs e)
        {
            delayedThumbnailTimer.Stop();
            Bitmap image = null;
            lock (this)
            {
                image = (Bitmap)currentImage.Clone();
            }
            pluginLister1.SubmitDelayedThumbnail(image);
        }

        private void CameraSensorGUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            pluginLister1.SubmitAppClose();
            videoControl1.ShutDown();
        }
    }
}
