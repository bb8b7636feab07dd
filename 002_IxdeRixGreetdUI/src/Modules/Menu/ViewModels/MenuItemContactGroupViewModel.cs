/*
 * Presents a contact-group menu entry for binding. The title, background color and icon come from
 * the wrapped item, with white text and no subtitle. The hover color is computed from the
 * background, and the icon code goes through Helpers.UnicodeToChar.
 */
using Prism.Regions;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common;

namespace IxdeRix.Greetd.UI.Modules.Menu.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class MenuItemContactGroupViewModel : MenuItemBaseViewModel
    {
        public MenuItemContactGroup Item => MenuItem as MenuItemContactGroup;

        public string Title => Item.Text;

        public string SubTitle => string.Empty;

        public string ForegroundColor => "#FFFFFF";

        public string BackgroundColor => Item.Color;

        public string HoverColor => Helpers.HoverColor(BackgroundColor);

        public string Icon => Helpers.UnicodeToChar(Item.Icon);

        public MenuItemContactGroupViewModel(MenuItem menuItem) : base(menuItem)
        {
        }
    }
}
