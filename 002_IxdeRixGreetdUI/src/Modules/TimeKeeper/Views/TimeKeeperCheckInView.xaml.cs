using IxdeRix.Greetd.UI.Modules.TimeKeeper.ViewModels;

namespace IxdeRix.Greetd.UI.Modules.TimeKeeper.Views
{
    public partial class TimeKeeperCheckInView
    {
        public TimeKeeperCheckInView()
        {
            InitializeComponent();
            // No binding can run a command on Loaded, so the view runs LoadedCommand itself.
            Loaded += (sender, e) => ((TimeKeeperCheckInViewModel)DataContext).LoadedCommand.Execute(null);
        }
    }
}
