using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Control creator for "NationalInstruments.Controls.NumericTextBoxInt8".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class NumericTextBoxInt8ProxyFactory : ControlReferenceProxyFactory<NumericTextBoxInt8Proxy>
    {
        /// <summary>
        /// Proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.NumericTextBoxInt8";

        /// <summary>
        /// Finds or creates a proxy for the control with the given model ID.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>The proxy.</returns>
        public static NumericTextBoxInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the control reference for this model ID is an Int8 proxy; any other
            // kind throws InvalidCastException.
            return (NumericTextBoxInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }
        
        /// <summary>
        /// Finds or creates a proxy and returns the ControlReference.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>A ControlReference uint.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Finds or creates the proxy info, then hands native callers its reference narrowed to
            // a uint handle.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
