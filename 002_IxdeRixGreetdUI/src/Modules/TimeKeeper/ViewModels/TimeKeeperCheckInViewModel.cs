/*
 * Drives the page where a chosen member signs in or out with a camera snapshot. Navigation
 * delivers the member and marks the camera as not loaded. The view's Loaded command then reads
 * configuration from the API client and opens the configured camera, whose frames become frozen
 * images in CameraFrame. Sign-in and sign-out send the member id, a 640 x 480 JPEG of the latest
 * frame and a direction flag. On success they stop the camera and show a message leading back to
 * HomeView, and leaving the page asks the camera to stop.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AForge.Video;
using AForge.Video.DirectShow;
using NLog;
using Prism.Commands;
using Prism.Regions;
using IxdeRix.Greetd.ApiClient;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class TimeKeeperCheckInViewModel : CustomBindableBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;
        private readonly IClient _apiService;

        private MemberViewModel _contact;
        private BitmapImage _cameraFrame;
        /// <summary>
        /// This field is null until Loaded opens a camera, and it stays null when the camera is
        /// disabled or not found, which is why every stop call uses ?.
        /// </summary>
        private VideoCaptureDevice _cameraDevice;
        /// <summary>
        /// Copied from configuration before capture starts and then read by the frame handler for
        /// each frame.
        /// </summary>
        private bool _cameraFlip;
        private bool _cameraLoaded;
        private Visibility _cameraNotLoaded;

        /// <summary>
        /// Each getter builds a new command, so a binding gets a fresh instance every time it reads
        /// the property.
        /// </summary>
        public ICommand LoadedCommand => new DelegateCommand(Loaded);

        public ICommand SignInCommand => new DelegateCommand(SignIn);

        public ICommand SignOutCommand => new DelegateCommand(SignOut);

        public MemberViewModel Contact
        {
            get => _contact;
            set => SetProperty(ref _contact, value);
        }

        public BitmapImage CameraFrame
        {
            get => _cameraFrame;
            set => SetProperty(ref _cameraFrame, value);
        }

        public bool CameraLoaded
        {
            get => _cameraLoaded;
            set
            {
                SetProperty(ref _cameraLoaded, value);
                // Keeps CameraNotLoaded the inverse of CameraLoaded. Hidden, unlike Collapsed,
                // keeps the element's layout space.
                CameraNotLoaded = _cameraLoaded ? Visibility.Hidden : Visibility.Visible;
            }
        }

        public Visibility CameraNotLoaded
        {
            get => _cameraNotLoaded;
            set => SetProperty(ref _cameraNotLoaded, value);
        }

        public TimeKeeperCheckInViewModel(
            IRegionManager regionManager,
            IClient apiService)
        {
            _regionManager = regionManager;
            _apiService = apiService;
        }

        public void OnNavigatedTo(NavigationContext context)
        {
            // Shows the not-loaded state until the first frame arrives. The member is read from
            // the navigation context with the key "Contact".
            CameraLoaded = false;
            Contact = context.GetParam<MemberViewModel>(nameof(Contact));
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // SignalToStop returns without waiting for capture to end, and the ?. skips it when no
            // camera was opened.
            _cameraDevice?.SignalToStop();
        }

        /// <summary>
        /// This method is async void, so every failure, including the configuration call, is caught
        /// and logged here.
        /// </summary>
        private async void Loaded()
        {
            try
            {
                var config = await _apiService.GetConfigurationAsync();
                // A negative index turns the camera off. An index of 2 with two devices attached
                // fails the next check and is only logged.
                if (config.CameraIndex >= 0)
                {
                    FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
                    if (config.CameraIndex < videoDevices.Count)
                    {
                        _cameraDevice = new VideoCaptureDevice(videoDevices[config.CameraIndex].MonikerString);

                        // A negative override keeps the device's default resolution. An
                        // out-of-range override is only logged, and capture still starts.
                        if (config.CameraResolutionOverride >= 0)
                        {
                            if (config.CameraResolutionOverride < _cameraDevice.VideoCapabilities.Length)
                            {
                                _cameraDevice.VideoResolution = _cameraDevice.VideoCapabilities[config.CameraResolutionOverride];
                                Logger.Info($"Camera resolution override set to {config.CameraResolutionOverride}: {_cameraDevice.VideoResolution.FrameSize.Height} x {_cameraDevice.VideoResolution.FrameSize.Width}.");
                            }
                            else
                            {
                                Logger.Warn($"Camera resolution override: {config.CameraResolutionOverride} is outside of valid options.");
                            }
                        }

                        _cameraFlip = config.CameraFlip;
                        // The handler is attached before Start so that the first frame is not
                        // missed.
                        _cameraDevice.NewFrame += VideoSourceOnNewFrame;
                        _cameraDevice.Start();
                    }
                    else
                    {
                        Logger.Error($"Camera index outside of available cameras range ({config.CameraIndex}).");
                    }
                }
                else
                {
                    Logger.Warn("Camera Disabled.");
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "Camera connection failed.");
            }
        }

        /// <summary>
        /// Runs for every frame on the device's capture thread, not on the UI thread.
        /// </summary>
        private void VideoSourceOnNewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            CameraLoaded = true;

            try
            {
                // The frame is only valid during this handler, so a copy is taken and disposed
                // when the using block ends.
                using (var bitmap = (Bitmap) eventArgs.Frame.Clone())
                {
                    var bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    using (var memory = new MemoryStream())
                    {
                        bitmap.Save(memory, ImageFormat.Bmp);
                        bitmapImage.StreamSource = memory;
                        // OnLoad makes EndInit read the whole stream, so the stream can be
                        // disposed as soon as its using block ends.
                        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        // Rotation, like the other settings, only takes effect when it is set
                        // between BeginInit and EndInit.
                        if (_cameraFlip) bitmapImage.Rotation = Rotation.Rotate180;
                        bitmapImage.EndInit();
                    }

                    // Freezing makes the image usable by UI-thread bindings even though it was
                    // built on the capture thread.
                    bitmapImage.Freeze();

                    CameraFrame = bitmapImage;
                }
            }
            catch (Exception err)
            {
                Logger.Error(err, "Unable to access camera.");
            }
        }

        /// <summary>
        /// Sends the member id and the latest frame with true, and SignOut sends the same request
        /// with false. Contact must already be set by navigation.
        /// </summary>
        private async void SignIn()
        {
            try
            {
                await _apiService.SignInAsync(new SignIn(Contact.Id, GetPhotoResized(), true));
                // The camera is stopped only after the upload succeeds; if it throws, the error is
                // logged and the page stays for another try.
                _cameraDevice?.Stop();
                _regionManager.ShowSimpleMessage(RegionNames.MainRegion, "Thank You, You are now signed in.", "HomeView");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Sign in failed.");
            }
        }

        private async void SignOut()
        {
            try
            {
                // A failure here also leaves the camera running and the page in place.
                await _apiService.SignInAsync(new SignIn(Contact.Id, GetPhotoResized(), false));
                _cameraDevice?.Stop();
                _regionManager.ShowSimpleMessage(RegionNames.MainRegion, "Thank You, You are now signed out.", "HomeView");
            }
            catch (Exception e)
            {
                Logger.Error(e, "Sign out failed.");
            }
        }

        /// <summary>
        /// Scales any frame to exactly 640 x 480; for example 1280 x 720 gives scales 0.5 and
        /// 0.667, so aspect ratio is not kept. With no frame yet, or no camera, there is no photo.
        /// </summary>
        private byte[] GetPhotoResized()
        {
            if (CameraFrame == null) return null;

            var transform = new ScaleTransform
            {
                ScaleX = 640D / CameraFrame.PixelWidth,
                ScaleY = 480D / CameraFrame.PixelHeight
            };

            var transformedBitmap = new TransformedBitmap(CameraFrame, transform);
            var encoder = new JpegBitmapEncoder();
            // QualityLevel runs from 1 to 100, and 70 trades detail for a smaller upload.
            encoder.QualityLevel = 70;
            encoder.Frames.Add(BitmapFrame.Create(transformedBitmap));

            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                // ToArray copies the bytes out before the stream is disposed.
                return ms.ToArray();
            }
        }
    }
}
