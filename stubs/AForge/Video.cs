// Stand-in for AForge.NET's AForge.Video, written for Camera Sensor from its callers: the video
// source contract that the camera stand-in and VideoSourcePlayer share.
using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public interface IVideoSource
    {
        //Raised on the source's own thread for each frame; the frame stays the source's
        event NewFrameEventHandler NewFrame;

        void Start();

        void SignalToStop();

        void WaitForStop();
    }
}
