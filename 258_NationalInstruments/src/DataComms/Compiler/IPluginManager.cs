using System.Collections.Generic;

namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// Maps an endpoint configuration to the plugin that serves it. In the shown implementation,
    /// the result is null when the runtime reports an error.
    /// </summary>
    public interface IPluginManager
    {
        /// <summary>
        /// On every call to this method fetch the plugin folder to check if changes have been made.
        /// Also create a cache to improve performance. Dll are usually stored in SSD in RT systems, this flow is esp. necessary in that case.
        /// </summary>
        string GetPluginName(ResourceConfiguration configuration);

        /// <summary>
        /// This conveniently centralizes the case of desktop sim having multiple plugins available
        /// </summary>
        IEnumerable<IDataCommsSimulationPlugin> AllSimulationPlugins { get; }
    }
}
