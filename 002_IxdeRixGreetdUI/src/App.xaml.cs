/*
 * Starts the desktop application. The constructor subscribes to unhandled exceptions for the whole
 * AppDomain so that they are logged at error level, and startup hands container setup, module
 * loading and showing the main window to the bootstrapper.
 */
using System;
using System.Windows;
using NLog;

namespace IxdeRix.Greetd.UI
{
    /// <summary>
    ///     Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public App()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var bootstrapper = new Bootstrapper();
            bootstrapper.Run();
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var exception = (Exception)e.ExceptionObject;
            Logger.Log(LogLevel.Error, exception);
        }
    }
}
