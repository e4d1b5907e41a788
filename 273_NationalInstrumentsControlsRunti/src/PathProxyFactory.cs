using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Control creator for "System.Windows.Shapes.Path".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PathProxyFactory : ControlReferenceProxyFactory<PathProxy>
    {
        /// <summary>
        /// Proxy kind.
        /// </summary>
        public const string ProxyKind = "System.Windows.Shapes.Path";

        /// <summary>
        /// Finds or creates a proxy for the control with the given model ID.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>The proxy.</returns>
        public static PathProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the control reference for this model ID was made by this factory; a
            // path shape of another kind throws InvalidCastException.
            return (PathProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }
        
        /// <summary>
        /// Finds or creates a proxy and returns the ControlReference.
        /// </summary>
        /// <param name="modelId">The model ID.</param>
        /// <param name="executable">The panel executable.</param>
        /// <returns>A ControlReference uint.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Finds or creates the proxy info for the model ID, then returns its reference
            // narrowed to the uint handle used by native callers.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
