// Stand-in for AForge.Video: the frame event that a camera raises.
using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public Bitmap Frame { get; }

        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }
    }
}
