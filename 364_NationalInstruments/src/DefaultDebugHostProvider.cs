using System.Windows;

namespace NationalInstruments
{
    /// <summary>
    /// Describes the default global IDebugHost Provider.
    /// </summary>
    internal class DefaultDebugHostProvider : IDebugHostProvider
    {
        /// <summary>
        /// Gets the global debug host for objects that are not in a visual tree or constructed by a ContentControl. 
        /// </summary>
        public IDebugHost DebugHost
        {
            get
            {
                // RootVisual must already be set when this is read, because the lookup runs
                // against it.
                return DebugHostSupport.GetDebugHost(Application.Current.RootVisual);
            }
        }
    }
}
