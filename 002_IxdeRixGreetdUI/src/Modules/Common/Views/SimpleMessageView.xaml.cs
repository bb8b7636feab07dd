/*
 * Code-behind for the message screen; the constructor only loads its XAML.
 */
namespace IxdeRix.Greetd.UI.Modules.Common.Views
{
    public partial class SimpleMessageView
    {
        public SimpleMessageView()
        {
            InitializeComponent();
        }
    }
}
