/*
 * Registers the time keeper's main and check-in screens under their class names, the strings
 * HomeViewModel and NavigateToCheckIn request.
 */
using Prism.Ioc;
using Prism.Modularity;
using IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels;
using IxdeRix.Greetd.UI.Modules.TimeKeeper.Views;

namespace IxdeRix.Greetd.UI.Modules.TimeKeeper
{
    public class TimeKeeperModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<TimeKeeperMainView, TimeKeeperMainViewModel>();
            containerRegistry.RegisterForNavigation<TimeKeeperCheckInView, TimeKeeperCheckInViewModel>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
