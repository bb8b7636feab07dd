/*
 * Configures Prism start-up. One API client, built from the ApiUrl app setting, is registered as a
 * shared instance, and modules are discovered from assemblies in the current working directory.
 * The shell view resolved from the container becomes the main window and is shown.
 */
using System.Configuration;
using System.Windows;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using IxdeRix.Greetd.ApiClient;
using IxdeRix.Greetd.UI.Modules.Common;
using IxdeRix.Greetd.UI.Modules.Common.Views;

namespace IxdeRix.Greetd.UI
{
    public class Bootstrapper : PrismBootstrapper
    {
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<IClient>(new Client(ConfigurationManager.AppSettings["ApiUrl"]));
        }

        protected override IModuleCatalog CreateModuleCatalog()
        {
            var catalog = new DirectoryModuleCatalog();
            // The working directory can differ from the executable's folder when the program is
            // started from elsewhere, and that changes which modules load.
            catalog.ModulePath = System.Environment.CurrentDirectory;
            catalog.Initialize();
            return catalog;
        }

        protected override DependencyObject CreateShell()
        {
            return Container.Resolve<ShellView>();
        }

        protected override void InitializeShell(DependencyObject shell)
        {
            base.InitializeShell(shell);
            Application.Current.MainWindow = (Window) Shell;
            Application.Current.MainWindow?.Show();
        }
    }
}
