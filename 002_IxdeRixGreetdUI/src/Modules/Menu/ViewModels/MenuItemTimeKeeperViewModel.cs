/*
 * Presents a time-keeper menu entry the same way as the contact-group entry. Text, background
 * color and icon come from the wrapped item, the text is white, there is no subtitle, and the
 * hover color is computed from the background.
 */
using Prism.Regions;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common;

namespace IxdeRix.Greetd.UI.Modules.Menu.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class MenuItemTimeKeeperViewModel : MenuItemBaseViewModel
    {
        public MenuItemTimeKeeper Item => MenuItem as MenuItemTimeKeeper;

        public string Title => Item.Text;

        public string SubTitle => string.Empty;

        public string ForegroundColor => "#FFFFFF";

        public string BackgroundColor => Item.Color;

        public string HoverColor => Helpers.HoverColor(BackgroundColor);

        public string Icon => Helpers.UnicodeToChar(Item.Icon);

        public MenuItemTimeKeeperViewModel(MenuItem menuItem)
            : base(menuItem)
        {
        }
    }
}
