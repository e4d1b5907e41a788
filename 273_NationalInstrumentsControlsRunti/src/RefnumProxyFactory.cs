using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory for the Refnum proxy which connects it to it's front panel activation.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class RefnumProxyFactory :
        ControlReferenceProxyFactory<RefnumProxy>
    {
        /// <summary>
        /// The kind of control this factory supports.
        /// </summary>
        public const string ProxyKind = OpaqueRefnum.ControlKind;

        /// <summary>
        /// Gets the refnum proxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable responsible for this model.</param>
        /// <returns>The refnum proxy.</returns>
        public new static RefnumProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model id names a control that is not a refnum.
            return (RefnumProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the refnum proxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable responsible for this model.</param>
        /// <returns>The boxed refnum proxy ref.</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference for the refnum.
            return (uint)(ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable)).ControlReference;
        }
    }
}
