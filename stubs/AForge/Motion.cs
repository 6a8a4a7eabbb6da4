// Stand-in for AForge.NET's AForge.Vision.Motion, written for Camera Sensor from its callers:
// background-modelling motion detection and the counting of moving objects, computed for real.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge
{
    internal static class GreyImage
    {
        // The grey level of each pixel, row by row
        public static byte[] FromBitmap(Bitmap image)
        {
            int width = image.Width, height = image.Height;
            BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            byte[] row = new byte[width * 3];
            byte[] grey = new byte[width * height];
            try
            {
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    for (int x = 0; x < width; x++)
                        grey[y * width + x] = (byte)((114 * row[3 * x] + 587 * row[3 * x + 1] + 299 * row[3 * x + 2]) / 1000);
                }
            }
            finally
            {
                image.UnlockBits(data);
            }
            return grey;
        }
    }
}

namespace AForge.Vision.Motion
{
    public interface IMotionDetector
    {
        //Returns the share of the frame's pixels that moved
        float ProcessFrame(Bitmap image);

        //The moving pixels of the last frame, [y, x]
        bool[,] MotionFrame { get; }
    }

    public interface IMotionProcessing
    {
        void ProcessFrame(Bitmap image, bool[,] motionFrame);
    }

    public class SimpleBackgroundModelingDetector : IMotionDetector
    {
        /// <summary>
        /// The threshold is a fixed constant in this stub; AForge.NET's detector exposes it as the
        /// settable DifferenceThreshold property.
        /// </summary>
        const int DifferenceThreshold = 15;
        bool suppressNoise;
        bool keepObjectsEdges;
        byte[] background = null;
        bool[,] motionFrame = null;

        public SimpleBackgroundModelingDetector(bool suppressNoise, bool keepObjectsEdges)
        {
            this.suppressNoise = suppressNoise;
            this.keepObjectsEdges = keepObjectsEdges;
        }

        /// <summary>
        /// The motion mask is a bool array in this stub; in AForge.NET it is an UnmanagedImage.
        /// </summary>
        public bool[,] MotionFrame
        {
            get { return motionFrame; }
        }

        public float ProcessFrame(Bitmap image)
        {
            int width = image.Width, height = image.Height;
            byte[] frame = GreyImage.FromBitmap(image);
            bool[,] moving = new bool[height, width];
            if (background == null || background.Length != frame.Length)
            {
                // The first frame becomes the background
                background = frame;
                motionFrame = moving;
                return 0;
            }
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = y * width + x;
                    int difference = frame[i] - background[i];
                    moving[y, x] = Math.Abs(difference) > DifferenceThreshold;
                    background[i] = (byte)(background[i] + Math.Sign(difference));
                }
            }
            if (suppressNoise)
                moving = Morph(moving, true);
            if (keepObjectsEdges)
                moving = Morph(moving, false);

            int count = 0;
            foreach (bool pixel in moving)
                if (pixel)
                    count++;
            motionFrame = moving;
            return (float)count / (width * height);
        }

        // A 3x3 erosion, or else a 3x3 dilation
        static bool[,] Morph(bool[,] source, bool erode)
        {
            int height = source.GetLength(0), width = source.GetLength(1);
            bool[,] result = new bool[height, width];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    bool value = erode;
                    for (int ny = Math.Max(0, y - 1); ny <= Math.Min(height - 1, y + 1); ny++)
                        for (int nx = Math.Max(0, x - 1); nx <= Math.Min(width - 1, x + 1); nx++)
                            if (source[ny, nx] != erode)
                                value = !erode;
                    result[y, x] = value;
                }
            }
            return result;
        }
    }

    public class MotionDetector
    {
        IMotionDetector detector;
        IMotionProcessing processing;

        public MotionDetector(IMotionDetector detector, IMotionProcessing processing)
        {
            this.detector = detector;
            this.processing = processing;
        }

        public float ProcessFrame(Bitmap image)
        {
            float motionLevel = detector.ProcessFrame(image);
            if (processing != null)
                processing.ProcessFrame(image, detector.MotionFrame);
            return motionLevel;
        }
    }

    public class BlobCountingObjectsProcessing : IMotionProcessing
    {
        Rectangle[] objectRectangles = new Rectangle[0];

        /// <summary>
        /// These auto-properties start at 0 and false, so every group is kept and nothing is drawn
        /// until they are set; AForge.NET's class defaults to a 10-pixel minimum size and to
        /// highlighting on.
        /// </summary>
        public int MinObjectsWidth { get; set; }

        public int MinObjectsHeight { get; set; }

        public Color HighlightColor { get; set; }

        public bool HighlightMotionRegions { get; set; }

        public int ObjectsCount
        {
            get { return objectRectangles.Length; }
        }

        public Rectangle[] ObjectRectangles
        {
            get { return objectRectangles; }
        }

        void IMotionProcessing.ProcessFrame(Bitmap image, bool[,] motionFrame)
        {
            int height = motionFrame.GetLength(0), width = motionFrame.GetLength(1);
            bool[,] seen = new bool[height, width];
            List<Rectangle> found = new List<Rectangle>();
            Stack<Point> stack = new Stack<Point>();
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (!motionFrame[y, x] || seen[y, x])
                        continue;
                    // Walk the 8-connected group and keep its bounds
                    int left = x, top = y, right = x, bottom = y;
                    seen[y, x] = true;
                    stack.Push(new Point(x, y));
                    while (stack.Count > 0)
                    {
                        Point p = stack.Pop();
                        left = Math.Min(left, p.X); right = Math.Max(right, p.X);
                        top = Math.Min(top, p.Y); bottom = Math.Max(bottom, p.Y);
                        for (int ny = Math.Max(0, p.Y - 1); ny <= Math.Min(height - 1, p.Y + 1); ny++)
                        {
                            for (int nx = Math.Max(0, p.X - 1); nx <= Math.Min(width - 1, p.X + 1); nx++)
                            {
                                if (motionFrame[ny, nx] && !seen[ny, nx])
                                {
                                    seen[ny, nx] = true;
                                    stack.Push(new Point(nx, ny));
                                }
                            }
                        }
                    }
                    Rectangle box = Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
                    if (box.Width >= MinObjectsWidth && box.Height >= MinObjectsHeight)
                        found.Add(box);
                }
            }
            objectRectangles = found.ToArray();

            if (HighlightMotionRegions && objectRectangles.Length > 0)
            {
                using (Graphics graphics = Graphics.FromImage(image))
                using (Pen pen = new Pen(HighlightColor))
                {
                    foreach (Rectangle box in objectRectangles)
                        graphics.DrawRectangle(pen, box.X, box.Y, box.Width - 1, box.Height - 1);
                }
            }
        }
    }
}
