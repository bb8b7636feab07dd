/*
 * Lists each DirectShow video input device by its moniker string, prints every capture resolution
 * it reports, then waits for a key before exiting.
 */
using System;
using AForge.Video.DirectShow;

namespace IxdeRix.RezCheck {
    internal static class Program {

        private static void Main(string[] args) {
            Console.WriteLine("Getting Cameras:");
            FilterInfoCollection cameras = new FilterInfoCollection(FilterCategory.VideoInputDevice);

            for (int i = 0; i < cameras.Count; i++) {
                string monikerString = cameras[i].MonikerString;
                // The device object is only used to read its capabilities; capture is never
                // started.
                VideoCaptureDevice cam = new VideoCaptureDevice(monikerString);

                Console.WriteLine($"Cam: {i}: #{monikerString}");

                for (int ci = 0; ci < cam.VideoCapabilities.Length; ci++) {
                    VideoCapabilities rez = cam.VideoCapabilities[ci];
                    // Height prints before width, so a 640 by 480 mode shows as 480 x 640.
                    Console.WriteLine($"{ci}: {rez.FrameSize.Height} x {rez.FrameSize.Width}.");
                }

                Console.WriteLine();
            }
            Console.ReadKey();
        }
    }
}
