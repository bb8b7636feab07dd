/*
 * Backs the home screen. On each navigation to it, the view model fetches the configuration and
 * makes one tile view model per menu entry, typed by the entry's kind. Because the view is not
 * kept alive, each visit builds a new view model and fetches again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Prism.Commands;
using Prism.Regions;
using IxdeRix.Greetd.ApiClient;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.Menu.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class HomeViewModel : CustomBindableBase, INavigationAware
    {
        private readonly IClient _apiService;
        private readonly IRegionManager _regionManager;

        private List<MenuItemBaseViewModel> _menuItems;

        /// <summary>
        /// The getter makes a new DelegateCommand on each read, and the command always targets
        /// MainRegion.
        /// </summary>
        public ICommand TimeKeeperCommand =>
            new DelegateCommand(() => _regionManager.RequestNavigate(RegionNames.MainRegion, "TimeKeeperMainView"));

        public List<MenuItemBaseViewModel> MenuItems
        {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        public HomeViewModel(
            IClient apiService,
            IRegionManager regionManager)
        {
            _apiService = apiService;
            _regionManager = regionManager;
        }

        /// <summary>
        /// Async void: a failed load is only logged, leaving the home screen without tiles.
        /// </summary>
        public async void OnNavigatedTo(NavigationContext context)
        {
            try
            {
                var config = await _apiService.GetConfigurationAsync();
                // A null config or Menu throws here and lands in the catch, as a failed request
                // does. Tiles appear only once the whole list is built.
                MenuItems = config.Menu.Select(CreateTile).ToList();
            }
            catch (Exception e)
            {
                Logger.Error(e, "Unable to load the home menu.");
            }
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Maps each entry by its runtime type. An entry that is neither a time keeper nor a
        /// contact group, a contact included, becomes a contact tile.
        /// </summary>
        private static MenuItemBaseViewModel CreateTile(MenuItem item)
        {
            switch (item)
            {
                case MenuItemTimeKeeper _:
                    return new MenuItemTimeKeeperViewModel(item);
                case MenuItemContactGroup _:
                    return new MenuItemContactGroupViewModel(item);
                default:
                    return new MenuItemContactViewModel(item);
            }
        }
    }
}
