using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy factory for creating PolarRadiusAxisProxy objects.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PolarRadiusAxisProxyFactory : ControlReferenceProxyFactory<PolarRadiusAxisProxy>
    {
        /// <summary>
        /// The control kind that this proxy is associated with.
        /// </summary>
        public const string ProxyKind = PolarRadiusAxis.ControlKind;

        /// <summary>
        /// Gets the PolarRadiusAxisProxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The PolarRadiusAxisProxy</returns>
        public new static PolarRadiusAxisProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model id names a control of another kind.
            return (PolarRadiusAxisProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the PolarRadiusAxisProxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The boxed PolarRadiusAxisProxy ref</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference, not the proxy object.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
