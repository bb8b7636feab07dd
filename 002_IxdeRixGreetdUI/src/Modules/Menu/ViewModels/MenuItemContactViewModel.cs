/*
 * Presents a contact menu entry. The title joins given name and surname with a space, and the
 * subtitle is the job title. Colors are fixed as white on green, with a computed hover color, and
 * the photo URL is null when the contact or its photo is missing.
 */
using Prism.Regions;
using IxdeRix.Greetd.ApiClient.Models;
using IxdeRix.Greetd.UI.Common;

namespace IxdeRix.Greetd.UI.Modules.Menu.ViewModels
{
    [RegionMemberLifetime(KeepAlive = false)]
    public class MenuItemContactViewModel : MenuItemBaseViewModel
    {
        public MenuItemContact Item => MenuItem as MenuItemContact;

        public string Title => Item.Contact.GivenName + " " + Item.Contact.Surname;

        public string SubTitle => Item.Contact.JobTitle;

        public string ForegroundColor => "#FFFFFF";

        public string BackgroundColor => "#008000";

        public string HoverColor => Helpers.HoverColor(BackgroundColor);

        public string Photo => Item.Contact?.Photo?.Url;

        public MenuItemContactViewModel(MenuItem menuItem)
            : base(menuItem)
        {
        }
    }
}
