using NLog;
using Prism.Mvvm;

namespace IxdeRix.Greetd.UI.Common.Prism
{
    public abstract class CustomBindableBase : BindableBase
    {
        /// <summary>
        /// Logs under the view model's own class name.
        /// </summary>
        protected Logger Logger => LogManager.GetLogger(GetType().FullName);
    }
}
