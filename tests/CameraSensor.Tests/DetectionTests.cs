/*
 * Drives ObjectDetector, VectorList and VectorListRenderer with synthetic frames from Frames.Make
 * and checks their results. The detector test feeds frames one at a time and records the order of
 * its three events, so each call to Process advances the detector's state. The list test reads a
 * private cache field by reflection to see what Clear keeps. The renderer test locks a bitmap,
 * draws into its BitmapData and reads pixels only after UnlockBits.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace ValtaRix.CameraSensor.Tests
{
    public class DetectionTests
    {
        /// <summary>
        /// Builds a frame, lets the detector score it and disposes the bitmap once ProcessFrame has
        /// returned; callers compare the score with MotionThreshold.
        /// </summary>
        static float Process(ObjectDetector detector, Point? square)
        {
            using (Bitmap image = Frames.Make(square))
                return detector.ProcessFrame(image);
        }

        [Fact]
        public void ObjectDetectorRaisesStartedChangedAndTimeOutAndClipsTheOverallRectangle()
        {
            ObjectDetector detector = new ObjectDetector();
            // These bounds are narrower and shorter than the 320x240 frame, so a square placed
            // near the corner gets clipped.
            detector.BoundsRect = new Rectangle(0, 0, 200, 160);
            detector.MotionExpirationTime = 100;
            List<string> events = new List<string>();
            detector.MotionStarted += delegate { events.Add("started"); };
            detector.MotionChanged += delegate { events.Add("changed"); };
            detector.MotionTimeOut += delegate { events.Add("timeout"); };

            // The first frame's result is not checked; the second, identical dark frame must score
            // below the threshold.
            Process(detector, null);
            Assert.True(Process(detector, null) < detector.MotionThreshold);
            Assert.True(Process(detector, new Point(40, 40)) > detector.MotionThreshold);
            Assert.Equal(new Rectangle(40, 40, 60, 60), detector.OverallRectangle);
            Assert.True(Process(detector, new Point(150, 120)) > detector.MotionThreshold);
            // The square at (150,120) would reach (210,180); clipping to the 200x160 bounds leaves
            // 50x40.
            Assert.Equal(new Rectangle(150, 120, 50, 40), detector.OverallRectangle);
            Process(detector, null);
            Assert.False(detector.IsMotion);
            // Going quiet on the dark frame does not by itself raise MotionTimeOut.
            Assert.Equal(new[] { "started", "changed" }, events);

            // Sleeping 200 ms passes the 100 ms MotionExpirationTime; after two more dark frames
            // exactly one timeout has been added.
            Thread.Sleep(200);
            Process(detector, null);
            Process(detector, null);
            Assert.Equal(new[] { "started", "changed", "timeout" }, events);
        }

        [Fact]
        public void VectorListKeepsCentresWeightsGravityAndCachesClearedLists()
        {
            VectorList list = new VectorList();
            Vector vector = list.AddFromRectangle(new Rectangle(0, 0, 16, 12), new Rectangle(0, 0, 160, 120));
            // The expected centre equals the rectangle's centre (8,6) less the frame's width and
            // height, and the weight 0.01 equals its area 192 over the frame's 19200.
            Assert.Equal(new Point(-152, -114), vector.Center);
            Assert.Equal(0.01f, vector.Weight, 5);
            // By the same arithmetic this rectangle's centre (160,120) gives a vector at (0,0).
            list.AddFromRectangle(new Rectangle(150, 110, 20, 20), new Rectangle(0, 0, 160, 120));
            Assert.Equal(new PointF(-38f, -28.5f), list.GravityPoint);

            // The cache field is private, so reflection is the only way to see what Clear hands
            // over to it.
            VectorListCache cache = (VectorListCache)typeof(VectorList).GetField("cache", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            list.Clear();
            Assert.Empty(list);
            Assert.Equal(PointF.Empty, list.GravityPoint);
            for (int count = 3; count <= 5; count++)
            {
                for (int i = 0; i < count; i++)
                    list.AddFromRectangle(new Rectangle(i, i, 8, 8), new Rectangle(0, 0, 160, 120));
                list.Clear();
            }
            // Lists cleared with 3, 4 and 5 vectors come back newest first and still hold their
            // vectors.
            Assert.Equal(new[] { 5, 4, 3 }, cache.Cast<VectorList>().Select(cached => cached.Count));
        }

        [Fact]
        public void VectorListRendererDrawsACrossAtEachVectorAndASquareForTheBigPoint()
        {
            VectorList list = new VectorList();
            list.AddFromRectangle(new Rectangle(100, 50, 20, 20), new Rectangle(0, 0, 320, 240));
            VectorListRenderer renderer = new VectorListRenderer(list);
            using (Bitmap image = new Bitmap(320, 240, PixelFormat.Format24bppRgb))
            {
                BitmapData data = image.LockBits(new Rectangle(0, 0, 320, 240), ImageLockMode.ReadWrite, image.PixelFormat);
                renderer.Draw(data, Color.Red);
                renderer.DrawBigPoint(data, list.GravityPoint, 5, Color.Yellow);
                image.UnlockBits(data);

                // The four arm pixels around (110,60), the rectangle's centre, must be red, while
                // the diagonal neighbour checked next stays black.
                foreach (Point p in new[] { new Point(109, 60), new Point(111, 60), new Point(110, 59), new Point(110, 61) })
                    Assert.Equal(Color.Red.ToArgb(), image.GetPixel(p.X, p.Y).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(109, 59).ToArgb());
                // The gravity point (-25,-30) lies at (135,90) in the frame.
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(133, 88).ToArgb());
                // Pixels two away from the centre lie inside the size-5 square; the third one out
                // does not.
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(137, 92).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(138, 92).ToArgb());
            }
        }
    }
}
