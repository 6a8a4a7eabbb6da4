// Stand-in for AForge.NET's AForge.Video.DirectShow and the webcam, written for Camera Sensor from
// its callers. Each subfolder of the folder that CAMERA_FRAMES names is one camera, which plays
// the folder's pictures in name order and then keeps sending the last one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AForge.Video;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }

        //The camera's folder
        public string MonikerString { get; private set; }
    }

    public class FilterInfoCollection
    {
        List<FilterInfo> filters = new List<FilterInfo>();

        /// <summary>
        /// The category is ignored in this stub, which lists folders instead; AForge.NET enumerates
        /// the system's DirectShow devices of the given category.
        /// </summary>
        public FilterInfoCollection(Guid category)
        {
            string folder = Environment.GetEnvironmentVariable("CAMERA_FRAMES");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            string[] cameras = Directory.GetDirectories(folder);
            Array.Sort(cameras, StringComparer.Ordinal);
            foreach (string camera in cameras)
                filters.Add(new FilterInfo(Path.GetFileName(camera), Path.GetFullPath(camera)));
        }

        public int Count
        {
            get { return filters.Count; }
        }

        public FilterInfo this[int index]
        {
            get { return filters[index]; }
        }
    }

    public class VideoCaptureDevice : IVideoSource
    {
        string folder;
        Thread thread = null;
        ManualResetEvent stopEvent = new ManualResetEvent(false);

        public event NewFrameEventHandler NewFrame;

        public VideoCaptureDevice(string deviceMoniker)
        {
            folder = deviceMoniker;
            DesiredFrameRate = 30;
            DesiredFrameSize = new Size(320, 240);
        }

        public int DesiredFrameRate { get; set; }

        public Size DesiredFrameSize { get; set; }

        public void Start()
        {
            if (thread != null)
                return;
            stopEvent.Reset();
            thread = new Thread(WorkerThread);
            thread.IsBackground = true;
            thread.Start();
        }

        public void SignalToStop()
        {
            stopEvent.Set();
        }

        public void WaitForStop()
        {
            if (thread != null)
            {
                thread.Join();
                thread = null;
            }
        }

        /// <summary>
        /// AForge.NET opens the device's own DirectShow property page here; this stub only shows a
        /// message box with its settings.
        /// </summary>
        public void DisplayPropertyPage(IntPtr parentWindow)
        {
            MessageBox.Show("Camera: " + Path.GetFileName(folder) + "\nFolder: " + folder +
                "\nFrame size: " + DesiredFrameSize.Width + "x" + DesiredFrameSize.Height +
                "\nFrame rate: " + DesiredFrameRate + " frames a second", "Camera Settings");
        }

        private void WorkerThread()
        {
            List<string> files = new List<string>();
            foreach (string file in Directory.GetFiles(folder))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                if (extension == ".png" || extension == ".jpg" || extension == ".bmp")
                    files.Add(file);
            }
            files.Sort(StringComparer.Ordinal);

            Bitmap frame = null;
            int next = 0;
            do
            {
                if (next < files.Count)
                {
                    Bitmap image = new Bitmap(DesiredFrameSize.Width, DesiredFrameSize.Height, PixelFormat.Format24bppRgb);
                    using (Image picture = Image.FromFile(files[next++]))
                    using (Graphics graphics = Graphics.FromImage(image))
                        graphics.DrawImage(picture, 0, 0, image.Width, image.Height);
                    if (frame != null)
                        frame.Dispose();
                    frame = image;
                }
                NewFrameEventHandler handler = NewFrame;
                if (frame != null && handler != null)
                    handler(this, new NewFrameEventArgs(frame));
            }
            while (!stopEvent.WaitOne(1000 / Math.Max(1, DesiredFrameRate)));
            if (frame != null)
                frame.Dispose();
        }
    }
}
