/*
 * Code-behind for the shell; the constructor only loads its XAML.
 */
namespace IxdeRix.Greetd.UI.Modules.Common.Views
{
    public partial class ShellView
    {
        public ShellView()
        {
            InitializeComponent();
        }
    }
}
