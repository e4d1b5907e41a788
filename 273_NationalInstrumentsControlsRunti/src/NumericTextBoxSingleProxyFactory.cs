using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Control creator for "NationalInstruments.Controls.NumericTextBoxSingle".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class NumericTextBoxSingleProxyFactory : ControlReferenceProxyFactory<NumericTextBoxSingleProxy>
    {
        /// <summary>
        /// Proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.NumericTextBoxSingle";

        /// <summary>
        /// Finds or creates a proxy for the control with the given model ID.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>The proxy.</returns>
        public static NumericTextBoxSingleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered for this model ID was made by this
            // factory; a different proxy kind throws InvalidCastException.
            return (NumericTextBoxSingleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }
        
        /// <summary>
        /// Finds or creates a proxy and returns the ControlReference.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>A ControlReference uint.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Creates the proxy info if absent, then narrows its reference to the uint handle
            // native code uses.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
