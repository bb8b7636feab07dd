/*
 * Base of the home screen tile view models; each keeps, in MenuItem, the menu entry it was made
 * from.
 */
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common.Prism;

namespace IxdeRix.Greetd.UI.Modules.Menu.ViewModels
{
    public abstract class MenuItemBaseViewModel : CustomBindableBase
    {
        public MenuItem MenuItem { get; }

        protected MenuItemBaseViewModel(MenuItem menuItem)
        {
            MenuItem = menuItem;
        }
    }
}
