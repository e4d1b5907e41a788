using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory to create proxies for NationalInstruments.Controls.PathSelector.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PathSelectorProxyFactory : ControlReferenceProxyFactory<PathSelectorProxy>
    {
        /// <summary>
        /// The proxy kind for creating proxies for NationalInstruments.Controls.PathSelector
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.PathSelector";

        /// <summary>
        /// Finds the specified PathSelectorProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The PathSelectorProxy instance.</returns>
        public static PathSelectorProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the reference registered for this model id was created by this
            // factory; a proxy of another kind throws InvalidCastException here rather than
            // returning null.
            return (PathSelectorProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds the specified PathSelectorProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The control reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The reference is narrowed to uint for the caller; a value outside the uint range
            // wraps silently in an unchecked context instead of failing.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
