/*
 * Backs the member search page. Keys from an on-screen keyboard edit SearchValue, each edit runs a
 * search through the API client, and the results become MemberViewModels in Matches. Choosing a
 * match clears the search and navigates the main region to the check-in page with that member.
 * Leaving the page clears the search as well.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NLog;
using Prism.Commands;
using Prism.Regions;
using IxdeRix.Greetd.ApiClient;
using IxdeRix.Greetd.UI.Common;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class TimeKeeperMainViewModel : CustomBindableBase, INavigationAware
    {
        private readonly IClient _apiService;
        private readonly IRegionManager _regionManager;

        private ObservableCollection<MemberViewModel> _matches = new ObservableCollection<MemberViewModel>();
        private string _searchValue;
        /// <summary>
        /// Starts as true so that the search has focus when the page first opens.
        /// </summary>
        private bool _searchIsFocused = true;

        public ICommand ClickedCommand => new DelegateCommand<MemberViewModel>(ContactClicked);

        public ICommand KeyboardCommand => new DelegateCommand<string>(KeyboardClicked);

        public ObservableCollection<MemberViewModel> Matches
        {
            get => _matches;
            set => SetProperty(ref _matches, value);
        }

        public bool SearchIsFocused
        {
            get => _searchIsFocused;
            set => SetProperty(ref _searchIsFocused, value);
        }

        public string SearchValue
        {
            get => _searchValue;
            set
            {
                SetProperty(ref _searchValue, value);
                // Each change starts a search; a reply that arrives after the value changed again is
                // dropped.
                Search(value);
            }
        }

        private async void Search(string value)
        {
            try
            {
                // Values shorter than two characters, or made only of whitespace, empty Matches
                // without calling the API. For example, "a" clears the list while "ab" searches.
                if (!string.IsNullOrWhiteSpace(value) && value.Length >= 2)
                {
                    var contacts = await _apiService.SearchMembersAsync(value);
                    // For example, a reply for "ab" that arrives after "abc" was typed is
                    // discarded.
                    if (value != _searchValue) return;
                    Matches = new ObservableCollection<MemberViewModel>(contacts.Select(t => new MemberViewModel(t)));
                }
                else
                {
                    Matches = new ObservableCollection<MemberViewModel>();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error occoured during search on the time keeper page.");
            }
        }

        public TimeKeeperMainViewModel(
            IClient apiService,
            IRegionManager regionManager)
        {
            _apiService = apiService;
            _regionManager = regionManager;
        }

        private void ContactClicked(MemberViewModel memberViewModel)
        {
            // The search is cleared before navigating so that no old text or matches remain if
            // this page is shown again.
            SearchValue = string.Empty;
            Matches = new ObservableCollection<MemberViewModel>();
            _regionManager.NavigateToCheckIn(RegionNames.MainRegion, memberViewModel);
        }

        private void KeyboardClicked(string key)
        {
            // BACKSPACE drops the last character and does nothing on an empty value. Any other key
            // string is appended whole, and every change starts a new search.
            if (key == "BACKSPACE")
            {
                if (!string.IsNullOrEmpty(SearchValue))
                    SearchValue = SearchValue.Substring(0, SearchValue.Length - 1);
            }
            else
            {
                SearchValue += key;
            }
        }

        public void OnNavigatedTo(NavigationContext context)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the page resets both the text and the results.
            SearchValue = string.Empty;
            Matches = new ObservableCollection<MemberViewModel>();
        }
    }
}
