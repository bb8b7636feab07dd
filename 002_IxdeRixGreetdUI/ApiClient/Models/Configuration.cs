/*
 * Camera settings and home screen tiles read by GetConfigurationAsync; Menu holds MenuItem
 * subclasses chosen by MenuItemConverter.
 */
using System.Collections.Generic;

namespace IxdeRix.Greetd.ApiClient.Models
{
    public class Configuration
    {
        public int CameraIndex { get; set; }

        public int CameraResolutionOverride { get; set; }

        public bool CameraFlip { get; set; }

        public List<MenuItem> Menu { get; set; }
    }
}
