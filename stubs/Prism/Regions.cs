// Stand-in for Prism.Regions: a region is a ContentControl marked with RegionManager.RegionName;
// navigation puts a new view in it, and no view is kept.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Unity;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]

namespace Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters = null);
    }

    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public class NavigationContext
    {
        public NavigationParameters Parameters { get; }

        public NavigationContext(NavigationParameters parameters)
        {
            Parameters = parameters;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegionMemberLifetimeAttribute : Attribute
    {
        /// <summary>
        /// Not read here; in Prism, false removes the view from the region on navigating away.
        /// </summary>
        public bool KeepAlive { get; set; }
    }

    public class RegionManager : IRegionManager
    {
        private static readonly Dictionary<string, ContentControl> Regions = new Dictionary<string, ContentControl>();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager),
            new PropertyMetadata((region, e) => Regions[(string)e.NewValue] = (ContentControl)region));

        private readonly IUnityContainer _container;

        public RegionManager(IUnityContainer container)
        {
            _container = container;
        }

        public static string GetRegionName(DependencyObject region) => (string)region.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject region, string name) => region.SetValue(RegionNameProperty, name);

        public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters = null)
        {
            var region = Regions[regionName];
            var context = new NavigationContext(navigationParameters ?? new NavigationParameters());
            ((region.Content as FrameworkElement)?.DataContext as INavigationAware)?.OnNavigatedFrom(context);
            // Every request resolves a new view here, whereas Prism first reuses a region view
            // whose IsNavigationTarget accepts the context.
            var view = _container.Resolve<FrameworkElement>(source);
            region.Content = view;
            (view.DataContext as INavigationAware)?.OnNavigatedTo(context);
        }
    }
}
