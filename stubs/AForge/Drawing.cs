// Stand-in for AForge.NET's AForge.Imaging.Drawing, written for Camera Sensor from its callers:
// it sets the pixels of locked bitmap data (24 bpp RGB and 32 bpp formats), clipped to the image.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    public static class Drawing
    {
        public static void Line(BitmapData imageData, Point start, Point end, Color color)
        {
            // Bresenham's line, one pixel at a time
            int dx = Math.Abs(end.X - start.X), dy = -Math.Abs(end.Y - start.Y);
            int sx = start.X < end.X ? 1 : -1, sy = start.Y < end.Y ? 1 : -1;
            int error = dx + dy, x = start.X, y = start.Y;
            while (true)
            {
                SetPixel(imageData, x, y, color);
                if (x == end.X && y == end.Y)
                    break;
                if (2 * error >= dy) { error += dy; x += sx; }
                if (2 * error <= dx) { error += dx; y += sy; }
            }
        }

        public static void FillRectangle(BitmapData imageData, Rectangle rectangle, Color color)
        {
            rectangle.Intersect(new Rectangle(0, 0, imageData.Width, imageData.Height));
            for (int y = rectangle.Top; y < rectangle.Bottom; y++)
                for (int x = rectangle.Left; x < rectangle.Right; x++)
                    SetPixel(imageData, x, y, color);
        }

        static void SetPixel(BitmapData imageData, int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= imageData.Width || y >= imageData.Height)
                return;
            int pixelSize = imageData.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
            IntPtr pixel = new IntPtr(imageData.Scan0.ToInt64() + (long)y * imageData.Stride + x * pixelSize);
            // Pixels are stored blue, green, red (and alpha)
            Marshal.WriteByte(pixel, 0, color.B);
            Marshal.WriteByte(pixel, 1, color.G);
            Marshal.WriteByte(pixel, 2, color.R);
            if (pixelSize == 4)
                Marshal.WriteByte(pixel, 3, color.A);
        }
    }
}
