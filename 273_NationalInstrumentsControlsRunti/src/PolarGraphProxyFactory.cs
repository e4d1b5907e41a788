using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy factory for creating PolarGraphProxy objects.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PolarGraphProxyFactory : ControlReferenceProxyFactory<PolarGraphProxy>
    {
        /// <summary>
        /// The control kind that this proxy is associated with.
        /// </summary>
        public const string ProxyKind = PolarGraph.ControlKind;

        /// <summary>
        /// Gets the PolarGraphProxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The PolarGraphProxy.</returns>
        public new static PolarGraphProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws InvalidCastException if the model id resolves to a control reference
            // of another kind.
            return (PolarGraphProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the PolarGraphProxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The boxed PolarGraphProxy ref.</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The returned reference is a number the caller can hold, not the proxy object; the
            // cast narrows it to uint.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
