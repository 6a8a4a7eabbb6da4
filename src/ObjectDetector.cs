/*
 * Wraps an AForge motion detector that pairs a simple background-modeling detector with this
 * blob-counting processor, and turns each frame's motion level into three events. Callers pass
 * frames to ProcessFrame. When the level exceeds MotionThreshold and at least ObjectThreshold
 * blobs are found, it draws the blob bounds onto the frame and raises MotionStarted for the first
 * such frame or MotionChanged after that. A stopwatch restarted on every such frame measures the
 * quiet period, and once that passes MotionExpirationTime, MotionTimeOut fires and the cycle
 * starts over.
 */
namespace ValtaRix.CameraSensor
{
    using AForge.Vision.Motion;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ObjectDetector : BlobCountingObjectsProcessing
    {
        private EventHandler motionStarted;
        private EventHandler motionChanged;
        private EventHandler motionTimeOut;
        public Rectangle BoundsRect
        {
            get
            {
                return this.boundsRect;
            }
            set
            {
                this.boundsRect = value;
            }
        }
        private IMotionDetector motionDetector = null;
        private MotionDetector detector = null;
        private Rectangle boundsRect = Rectangle.Empty;
        public Rectangle OverallRectangle = Rectangle.Empty;
        public bool IsMotion = false;
        /// <summary>
        /// True from the first qualifying frame until the timeout fires, choosing between
        /// MotionStarted and MotionChanged.
        /// </summary>
        private bool gotFirst = false;
        public Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Milliseconds, so 10000 gives ten seconds of quiet before MotionTimeOut.
        /// </summary>
        public int MotionExpirationTime = 10000;
        public Bitmap CurrentBitmap = null;
        /// <summary>
        /// Compared against the motion level returned by the wrapped detector.
        /// </summary>
        public float MotionThreshold = 0.02f;
        public int ObjectThreshold = 1;

        public ObjectDetector()
        {
            base.HighlightColor = Color.FromArgb(20, Color.Wheat);
            base.HighlightMotionRegions = false;
            base.MinObjectsHeight = 8;
            base.MinObjectsWidth = 8;
            this.motionDetector = new SimpleBackgroundModelingDetector(true, true);
            // Passing this as the processor is what fills base.ObjectRectangles and ObjectsCount
            // on every detector frame.
            this.detector = new MotionDetector(motionDetector, this);
        }

        public Rectangle GetOverallMotionRectangle()
        {
            // Starts from Empty; if no blobs are found, Empty is returned.
            Rectangle rect = Rectangle.Empty;

            foreach (Rectangle item in base.ObjectRectangles)
            {
                if (rect == Rectangle.Empty)
                {
                    rect = item;
                }
                else
                {
                    rect = Rectangle.Union(rect, item);
                }

                // Clipping runs after each union, so with the default empty BoundsRect every step
                // ends Empty. A blob outside the bounds also resets rect to Empty, and the next
                // blob then starts a new union.
                rect = Rectangle.Intersect(BoundsRect, rect);
            }

            return rect;
        }
        public event EventHandler MotionStarted
        {
            // Synchronized locks on the instance, so adding and removing handlers from different
            // threads are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.motionStarted += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.motionStarted -= value;
            }
        }
        public event EventHandler MotionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.motionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.motionChanged -= value;
            }
        }
        public event EventHandler MotionTimeOut
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.motionTimeOut += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.motionTimeOut -= value;
            }
        }
        public float ProcessFrame(Bitmap image)
        {
            Graphics graphics = null;
            float returnVal = 0;
            // Reset first so that a frame with no motion reports Empty.
            OverallRectangle = Rectangle.Empty;
            try
            {
                IsMotion = false;
                CurrentBitmap = image;
                // Must run before ObjectsCount is read, because that count comes from this frame's
                // processing.
                returnVal = this.detector.ProcessFrame(image);

                // Draws onto the caller's bitmap in place.
                graphics = Graphics.FromImage(image);

                if (returnVal > MotionThreshold)
                {
                    if (base.ObjectsCount >= this.ObjectThreshold)
                    {
                        IsMotion = true;
                        OverallRectangle = GetOverallMotionRectangle();
                        graphics.DrawRectangle(Pens.Aqua, OverallRectangle);
                        if (!gotFirst)
                        {
                            if (null != motionStarted)
                            {
                                this.motionStarted(this, new EventArgs());
                            }
                            gotFirst = true;
                        }
                        else
                        {
                            if (null != this.motionChanged)
                            {
                                this.motionChanged(this, new EventArgs());
                            }
                        }
                        // Restarted on every qualifying frame, so the timeout counts from the most
                        // recent motion.
                        stopWatch.Reset();
                        stopWatch.Start();
                    }
                }

                // For example, after motion followed by 10001 ms of quiet frames, this fires once.
                // Stop and Reset then keep ElapsedMilliseconds at zero until motion restarts the
                // watch.
                if (stopWatch.ElapsedMilliseconds > MotionExpirationTime)
                {
                    if (gotFirst && !IsMotion)
                    {
                        if (null != motionTimeOut)
                        {
                            motionTimeOut(this, new EventArgs());
                        }
                        stopWatch.Stop();
                        stopWatch.Reset();
                        gotFirst = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user. returnVal keeps what it held, which is 0 if
                // the detector itself threw.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (null != graphics)
                    graphics.Dispose();
            }
            return returnVal;
        }
    }
}
