using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    /// <summary>
    /// MEF export. The name cache lives in the instance, so only callers sharing this instance
    /// share cached lookups.
    /// </summary>
    [Export(typeof(IPluginManager))]
    public class PluginManager : IPluginManager
    {
        // Host to aid in (de)serialization
        [Import]
        internal ICompositionHost Host { get; set; }

        #region Cache

        /// <summary>
        /// A cache is necessary for getting plugin types.
        /// The cache is designed to mitigate expensive RPM sessions.
        /// </summary>
        private Dictionary<ResourceConfiguration, string> _pluginNamesCache = new Dictionary<ResourceConfiguration, string>();

        #endregion

        #region Runtime
        public string GetPluginName(ResourceConfiguration configuration)
        {
            return RuntimePluginManagerWrapper.GetPluginName(configuration, _pluginNamesCache, Host);
        }

        public IEnumerable<IDataCommsSimulationPlugin> AllSimulationPlugins { get; private set; }

        #endregion
    }
}
