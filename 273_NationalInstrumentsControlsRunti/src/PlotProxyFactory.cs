using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory to create proxies for NationalInstruments.Controls.Plot.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PlotProxyFactory : ControlReferenceProxyFactory<PlotProxy>
    {
        /// <summary>
        /// The proxy kind for creating proxies for NationalInstruments.Controls.Plot
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.Plot";

        /// <summary>
        /// Finds the specified PlotProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The PlotProxy instance.</returns>
        public static PlotProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Throws InvalidCastException if the reference for this model id is not a plot proxy.
            return (PlotProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds the specified PlotProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The control reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Narrowing to uint wraps silently in an unchecked context if the reference is out of
            // range.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
