// Stand-in for AForge.Video.DirectShow: the cameras come from STUB_CAMERAS, e.g.
// "Front=640x480,1280x720;Back=320x240", each name its moniker string; unset or empty means none.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using AForge.Video;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        public string MonikerString { get; }

        public FilterInfo(string monikerString)
        {
            MonikerString = monikerString;
        }
    }

    public class FilterInfoCollection : List<FilterInfo>
    {
        /// <summary>
        /// The category argument is ignored here, whereas AForge lists the DirectShow devices of
        /// that category.
        /// </summary>
        public FilterInfoCollection(Guid category)
            : base(Cameras().Select(camera => new FilterInfo(camera.Key)))
        {
        }

        internal static IEnumerable<KeyValuePair<string, VideoCapabilities[]>> Cameras() =>
            (Environment.GetEnvironmentVariable("STUB_CAMERAS") ?? "")
                .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(camera => camera.Split('='))
                .Select(camera => new KeyValuePair<string, VideoCapabilities[]>(camera[0],
                    camera[1].Split(',').Select(mode => mode.Split('x').Select(int.Parse).ToArray())
                        .Select(size => new VideoCapabilities(new Size(size[0], size[1]))).ToArray()));
    }

    public class VideoCapabilities
    {
        public Size FrameSize { get; }

        public VideoCapabilities(Size frameSize)
        {
            FrameSize = frameSize;
        }
    }

    public class VideoCaptureDevice
    {
        private Thread _thread;
        private volatile bool _stopping;

        public VideoCapabilities[] VideoCapabilities { get; }

        public VideoCapabilities VideoResolution { get; set; }

        public event NewFrameEventHandler NewFrame;

        public VideoCaptureDevice(string deviceMoniker)
        {
            VideoCapabilities = FilterInfoCollection.Cameras().First(camera => camera.Key == deviceMoniker).Value;
        }

        public void Start()
        {
            _stopping = false;
            _thread = new Thread(Capture) { IsBackground = true };
            _thread.Start();
        }

        public void SignalToStop() => _stopping = true;

        public void Stop()
        {
            SignalToStop();
            _thread?.Join();
        }

        /// <summary>
        /// Frames here are plain fills whose red steps by 8 each frame, about 25 a second, where a
        /// real device delivers camera images.
        /// </summary>
        private void Capture()
        {
            var size = (VideoResolution ?? VideoCapabilities[0]).FrameSize;
            for (var frame = 0; !_stopping; frame++)
            {
                using (var bitmap = new Bitmap(size.Width, size.Height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                        graphics.Clear(Color.FromArgb(frame * 8 % 256, 96, 128));
                    NewFrame?.Invoke(this, new NewFrameEventArgs(bitmap));
                }
                Thread.Sleep(40);
            }
        }
    }
}
