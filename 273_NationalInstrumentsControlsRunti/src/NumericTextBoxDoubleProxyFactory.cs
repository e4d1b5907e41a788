using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Control creator for "NationalInstruments.Controls.NumericTextBoxDouble".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class NumericTextBoxDoubleProxyFactory : ControlReferenceProxyFactory<NumericTextBoxDoubleProxy>
    {
        /// <summary>
        /// Proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.NumericTextBoxDouble";

        /// <summary>
        /// Finds or creates a proxy for the control with the given model ID.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>The proxy.</returns>
        public static NumericTextBoxDoubleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered for this model ID was created by this
            // factory; a mismatched kind throws InvalidCastException.
            return (NumericTextBoxDoubleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }
        
        /// <summary>
        /// Finds or creates a proxy and returns the ControlReference.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>A ControlReference uint.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The reference is narrowed to uint for native callers; the proxy info is created on
            // demand if the model ID has none yet.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
