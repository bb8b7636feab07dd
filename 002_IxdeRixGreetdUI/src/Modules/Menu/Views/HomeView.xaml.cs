/*
 * Code-behind for the home screen; the constructor only loads its XAML.
 */
namespace IxdeRix.Greetd.UI.Modules.Menu.Views
{
    public partial class HomeView
    {
        public HomeView()
        {
            InitializeComponent();
        }
    }
}
