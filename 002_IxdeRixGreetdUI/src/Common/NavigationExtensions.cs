using Prism.Regions;
using IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels;

namespace IxdeRix.Greetd.UI.Common
{
    public static class NavigationExtensions
    {
        /// <summary>
        /// Opens the check-in screen for the member, passed under the key that the screen reads.
        /// </summary>
        public static void NavigateToCheckIn(this IRegionManager regionManager, string regionName, MemberViewModel member) =>
            regionManager.RequestNavigate(regionName, "TimeKeeperCheckInView",
                new NavigationParameters { { nameof(TimeKeeperCheckInViewModel.Contact), member } });

        /// <summary>
        /// Shows the message, then the message screen returns to the named view in the same region.
        /// </summary>
        public static void ShowSimpleMessage(this IRegionManager regionManager, string regionName, string message, string viewName) =>
            regionManager.RequestNavigate(regionName, "SimpleMessageView", new NavigationParameters
                { { "Region", regionName }, { "Message", message }, { "View", viewName } });

        public static T GetParam<T>(this NavigationContext context, string name) => (T)context.Parameters[name];
    }
}
