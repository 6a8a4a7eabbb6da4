using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

// The camera tests point CAMERA_FRAMES at folders of their own, so they run one at a time.
[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace ValtaRix.CameraSensor.Tests
{
    static class Frames
    {
        // A dark 320x240 frame, with a bright 60x60 square where one is given
        public static Bitmap Make(Point? square)
        {
            Bitmap image = new Bitmap(320, 240, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.FromArgb(30, 30, 30));
                if (square.HasValue)
                    graphics.FillRectangle(Brushes.White, new Rectangle(square.Value, new Size(60, 60)));
            }
            return image;
        }

        // Writes one camera's frames into a folder of that name under root
        public static void Camera(string root, string name, params Point?[] squares)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            for (int i = 0; i < squares.Length; i++)
                using (Bitmap image = Make(squares[i]))
                    image.Save(Path.Combine(folder, i.ToString("D3") + ".png"), ImageFormat.Png);
        }

        public static string PointCamerasAtNewFolder()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Environment.SetEnvironmentVariable("CAMERA_FRAMES", root);
            return root;
        }

        // Pumps the message loop until done or the time is up
        public static bool WaitFor(Func<bool> done, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }
    }
}
