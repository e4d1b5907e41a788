using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides an entry point to runtime proxies for the Polar Plot class.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PolarPlotProxyFactory : ControlReferenceProxyFactory<PolarPlotProxy>
    {
        /// <summary>
        /// This property is the control kind that this proxy is associated with.
        /// </summary>
        public const string ProxyKind = PolarPlot.ControlKind;

        /// <summary>
        /// Gets the PolarPlotProxy for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The PolarPlotProxy</returns>
        public new static PolarPlotProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model id names a control that is not a polar plot.
            return (PolarPlotProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the PolarPlotProxy ref for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The boxed PolarPlotProxy ref</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference rather than the proxy object itself.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
