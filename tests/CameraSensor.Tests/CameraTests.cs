/*
 * Both tests run VideoControl and the main window on cameras built by the Frames helper in a new
 * folder, set up before the control or window is created. The first test checks the listed camera
 * names, the detector bounds derived from the resolution, the size of the delivered frames and
 * what selecting an unknown name does. The second checks that motion in a camera's pictures makes
 * the main window write a thumbnail file.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ValtaRix.CameraSensor.Tests
{
    public class CameraTests
    {
        [Fact]
        public void VideoControlListsStartsAndClearsCamerasAndSetsTheDetectorBounds()
        {
            string root = Frames.PointCamerasAtNewFolder();
            Frames.Camera(root, "Front", null, null);
            Frames.Camera(root, "Garden", new Point(0, 0));
            using (VideoControl control = new VideoControl())
            {
                ComboBox cameras = (ComboBox)control.Controls.Find("comboBox1", true)[0];
                // Each camera is listed as its index, a spaced colon and its name.
                Assert.Equal(new object[] { "0 : Front", "1 : Garden" }, cameras.Items.Cast<object>());

                control.Detector = new ObjectDetector();
                control.DesiredResolution = new Size(160, 120);
                // The bounds come out one pixel smaller than the resolution: 160 by 120 gives a
                // width of 159 and a height of 119.
                Assert.Equal(new Rectangle(0, 0, 159, 119), control.Detector.BoundsRect);

                Size size = Size.Empty;
                Color corner = Color.Empty;
                control.NewFrame += delegate (object sender, EveryFrameEventArgs e)
                {
                    corner = e.LockedImage.GetPixel(5, 5);
                    size = e.LockedImage.Size;
                };
                control.SelectByName("1 : Garden");
                // Frames arrive on the capture thread, so the test polls for up to 5 seconds
                // instead of reading the size at once.
                Assert.True(Frames.WaitFor(() => size != Size.Empty, 5000));
                Assert.Equal(new Size(160, 120), size);
                Assert.Equal(Color.White.ToArgb(), corner.ToArgb());

                // A name that is not in the list leaves no camera selected, so the index is -1.
                control.SelectByName("2 : Nowhere");
                Assert.Equal(-1, cameras.SelectedIndex);
                control.ShutDown();
            }
        }

        [Fact]
        public void MainWindowWritesAThumbnailWhenMotionStarts()
        {
            string root = Frames.PointCamerasAtNewFolder();
            Frames.Camera(root, "Yard", null, null, null, new Point(20, 90), new Point(60, 90), new Point(100, 90));
            string thumbnails = Path.Combine(Application.StartupPath, "Thumbnails");
            // Earlier runs may have left files in the shared Thumbnails folder, so only a rise
            // above this count shows a new thumbnail.
            int before = Directory.Exists(thumbnails) ? Directory.GetFiles(thumbnails).Length : 0;
            using (CameraSensorGUI window = new CameraSensorGUI())
            {
                window.Show();
                bool written = Frames.WaitFor(() => Directory.Exists(thumbnails) && Directory.GetFiles(thumbnails).Length > before, 10000);
                // Closing before the assertion runs FormClosing, which shuts the camera down, even
                // when no thumbnail was written.
                window.Close();
                Assert.True(written);
            }
        }
    }
}
