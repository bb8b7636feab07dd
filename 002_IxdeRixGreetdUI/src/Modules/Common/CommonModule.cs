/*
 * Registers the message screen under the name SimpleMessageView, which ShowSimpleMessage navigates
 * to, with SimpleMessageViewModel as its view model.
 */
using Prism.Ioc;
using Prism.Modularity;
using IxdeRix.Greetd.UI.Modules.Common.ViewModels;
using IxdeRix.Greetd.UI.Modules.Common.Views;

namespace IxdeRix.Greetd.UI.Modules.Common
{
    public class CommonModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterForNavigation<SimpleMessageView, SimpleMessageViewModel>();
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
