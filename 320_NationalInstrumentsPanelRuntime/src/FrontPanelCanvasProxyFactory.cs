using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Proxy Factory for producing <see cref="FrontPanelCanvasProxy"/>.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class FrontPanelCanvasProxyFactory : ControlReferenceProxyFactory<FrontPanelCanvasProxy>
    {
        /// <summary>
        /// This string is the key that ControlReferenceProxyManager looks up, so it must match the
        /// identifier reported for FrontPanelCanvas controls.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.PanelRuntime.FrontPanelCanvas";

        /// <summary>
        /// Finds or creates the proxy for the specified model ID and targeting the specified executable.
        /// </summary>
        public static FrontPanelCanvasProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Throws InvalidCastException if the reference found for the model ID is not a
            // FrontPanelCanvasProxy.
            return (FrontPanelCanvasProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds or creates the proxy reference for the specified model ID and targeting the specified executable.
        /// </summary>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
