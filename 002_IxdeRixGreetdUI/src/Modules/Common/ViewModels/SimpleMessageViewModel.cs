/*
 * Backs the message screen: navigation passes Message, Region and View, the message is shown, and
 * after a pause the region moves on to View.
 */
using System.Threading.Tasks;
using Prism.Regions;
using IxdeRix.Greetd.UI.Common;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.Common.ViewModels
{
    /// <summary>
    /// Drops the view from the region after navigating away, so each message gets a fresh view
    /// model.
    /// </summary>
    [RegionMemberLifetime(KeepAlive = false)]
    public class SimpleMessageViewModel : CustomBindableBase, INavigationAware
    {
        private readonly IRegionManager _regionManager;

        private string _message;

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public SimpleMessageViewModel(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        /// <summary>
        /// Shows the message for three seconds, then goes back to the view that ShowSimpleMessage named.
        /// </summary>
        public async void OnNavigatedTo(NavigationContext context)
        {
            Message = context.GetParam<string>("Message");
            // The caller's navigation finishes at this await, and the return trip runs 3000 ms
            // later.
            await Task.Delay(3000);
            _regionManager.RequestNavigate(context.GetParam<string>("Region"), context.GetParam<string>("View"));
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
