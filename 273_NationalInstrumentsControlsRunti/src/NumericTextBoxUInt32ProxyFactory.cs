using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Control creator for "NationalInstruments.Controls.NumericTextBoxUInt32".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class NumericTextBoxUInt32ProxyFactory : ControlReferenceProxyFactory<NumericTextBoxUInt32Proxy>
    {
        /// <summary>
        /// Proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.NumericTextBoxUInt32";

        /// <summary>
        /// Finds or creates a proxy for the control with the given model ID.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>The proxy.</returns>
        public static NumericTextBoxUInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the control reference for this model ID is a UInt32 proxy; a
            // different kind throws InvalidCastException.
            return (NumericTextBoxUInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }
        
        /// <summary>
        /// Finds or creates a proxy and returns the ControlReference.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>A ControlReference uint.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Finds or creates the proxy info, then returns its reference narrowed to the uint
            // handle that native callers expect.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
