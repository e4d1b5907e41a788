using NationalInstruments.Core;
using NationalInstruments.Search.Plugins.Resources;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp
{
    /// <summary>
    /// Records online help invocations so that tests can inspect them.
    /// </summary>
    internal static class OnlineHelpActionTestLog
    {
        /// <summary>
        /// Starts out not testing. Tests switch it on through the setter.
        /// </summary>
        static OnlineHelpActionTestLog()
        {
            IsTesting = false;
        }

        internal static bool IsTesting { get; set; }

        internal static string LastUri { get; set; }
    }
}
