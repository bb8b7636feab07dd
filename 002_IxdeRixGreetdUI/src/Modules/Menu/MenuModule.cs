/*
 * Registers the home screen for navigation and opens it in the main region at start-up.
 * RegisterTypes runs before OnInitialized, so the name HomeView is already registered when it is
 * requested.
 */
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using IxdeRix.Greetd.UI.Common;
using IxdeRix.Greetd.UI.Modules.Menu.ViewModels;
using IxdeRix.Greetd.UI.Modules.Menu.Views;

namespace IxdeRix.Greetd.UI.Modules.Menu
{
    public class MenuModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<HomeView, HomeViewModel>();
        }

        /// <summary>
        /// Shows the home screen at start.
        /// </summary>
        public void OnInitialized(IContainerProvider containerProvider)
        {
            containerProvider.Resolve<IRegionManager>().RequestNavigate(RegionNames.MainRegion, nameof(HomeView));
        }
    }
}
