using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory for the radio button proxy which connects it to it's front panel activation.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class RadioButtonGroupProxyFactory : ControlReferenceProxyFactory<RadioButtonGroupProxy>
    {
        /// <summary>
        /// The kind of control this factory supports.
        /// </summary>
        public const string ProxyKind = RadioButtonGroup.ControlKind;

        /// <summary>
        /// Gets the radio button proxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable responsible for this model.</param>
        /// <returns>The radio button proxy.</returns>
        public new static RadioButtonGroupProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the model id resolves to a control of another kind.
            return (RadioButtonGroupProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the radio button proxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable responsible for this model.</param>
        /// <returns>The boxed radio button proxy ref.</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference for the radio button group.
            return (uint)(ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable)).ControlReference;
        }
    }
}
