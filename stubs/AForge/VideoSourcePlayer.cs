// Stand-in for AForge.NET's AForge.Controls.VideoSourcePlayer, written for Camera Sensor from its
// callers: a control that runs a video source, hands each frame to its handlers and shows it.
using System;
using System.Drawing;
using System.Windows.Forms;
using AForge.Video;

namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);

        //Raised on the capture thread with a copy of each frame, which is then shown
        public event NewFrameHandler NewFrame;

        IVideoSource videoSource = null;
        Bitmap currentFrame = null;

        public VideoSourcePlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null)
                    videoSource.NewFrame -= videoSource_NewFrame;
                videoSource = value;
                if (videoSource != null)
                    videoSource.NewFrame += videoSource_NewFrame;
            }
        }

        public void Start()
        {
            if (videoSource != null)
                videoSource.Start();
        }

        public void SignalToStop()
        {
            if (videoSource != null)
                videoSource.SignalToStop();
        }

        public void WaitForStop()
        {
            if (videoSource != null)
                videoSource.WaitForStop();
        }

        private void videoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            Bitmap image = (Bitmap)eventArgs.Frame.Clone();
            if (NewFrame != null)
                NewFrame(this, ref image);
            lock (this)
            {
                if (currentFrame != null)
                    currentFrame.Dispose();
                currentFrame = image;
            }
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Invalidate));
        }

        /// <summary>
        /// With no frame this stub only clears to black; AForge.NET's player also draws a border
        /// and a connection message.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (this)
            {
                if (currentFrame == null)
                    e.Graphics.Clear(Color.Black);
                else
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
