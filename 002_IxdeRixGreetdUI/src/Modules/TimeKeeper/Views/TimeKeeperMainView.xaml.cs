/*
 * Code-behind for the time keeper screen; the constructor only loads its XAML.
 */
namespace IxdeRix.Greetd.UI.Modules.TimeKeeper.Views
{
    public partial class TimeKeeperMainView
    {
        public TimeKeeperMainView()
        {
            InitializeComponent();
        }
    }
}
