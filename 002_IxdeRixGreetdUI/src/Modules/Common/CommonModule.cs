using Prism.Ioc;
using Prism.Modularity;

namespace IxdeRix.Greetd.UI.Modules.Common
{
    public class CommonModule : IModule
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
        }
    }
}
