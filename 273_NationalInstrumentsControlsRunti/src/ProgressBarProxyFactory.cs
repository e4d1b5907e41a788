using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory for the progress bar control proxy.  This is the entrypoint for front-panel runtime
    /// invocations.  This factory should produce wrappers that are friendly to program interfaces.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class ProgressBarProxyFactory : ControlReferenceProxyFactory<ProgressBarProxy>
    {
        /// <summary>
        /// Interface type identifier.
        /// </summary>
        public const string ProxyKind = LVProgressBar.ControlKind;

        /// <summary>
        /// Gets the progress bar proxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId</param>
        /// <param name="executable">The panel executable responsible for this model</param>
        /// <returns>The progress bar proxy</returns>
        public new static ProgressBarProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the model id resolves to a control that is not a progress bar.
            return (ProgressBarProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the progress bar proxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId</param>
        /// <param name="executable">The panel executable responsible for this model</param>
        /// <returns>The boxed progress bar proxy ref</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference instead of the proxy object.
            return (uint)(ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable)).ControlReference;
        }
    }
}
