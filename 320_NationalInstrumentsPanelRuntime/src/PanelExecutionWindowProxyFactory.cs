using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Panel Execution Window Proxy Factory
    /// </summary>
    [ExportControlReferenceProxyFactory("NationalInstruments.PanelRuntime.PanelExecutionWindow")]
    public class PanelExecutionWindowProxyFactory : ControlReferenceProxyFactory<PanelExecutionWindowProxy>
    {
        /// <summary>
        /// The proxy kind.
        /// </summary>
        public const string ProxyKind = @"NationalInstruments.PanelRuntime.PanelExecutionWindow";

        /// <summary>
        /// Finds or creates a proxy.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The executable.</param>
        /// <returns>A <see cref="PanelExecutionWindowProxy"/>.</returns>
        public static PanelExecutionWindowProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the registry returns a PanelExecutionWindowProxy for this model id
            // and executable, which holds when this factory's ProxyKind is the one registered for
            // it.
            return (PanelExecutionWindowProxy) ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds or creates a proxy reference.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The executable.</param>
        /// <returns>A <see cref="PanelExecutionWindowProxy"/>.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The control reference is narrowed to uint; callers use this number rather than the
            // proxy object.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
