using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// A ControlReferenceProxyFactory for LabVIEW FrontPanelCanvasProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(typeof(FrontPanelCanvas))]
    public class FrontPanelCanvasProxyFactory : ControlReferenceProxyFactory<FrontPanelCanvasProxy>
    {
        /// <summary>
        /// This method finds or creates a panel reference for the given executable.
        /// </summary>
        /// <param name="modelId">the id for the UI element.</param>
        /// <param name="executable">is the IPanelExecutable owning the VIs</param>
        /// <returns>a FrontPanelCanvasProxy.</returns>
        public static FrontPanelCanvasProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the registry holds a reference of another proxy type for this
            // modelId.
            return (FrontPanelCanvasProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// This method finds or creates a panel reference for the given executable and returns that reference.
        /// May return <see cref="ExecutionFramework.ControlReference.Empty"/> if a suitable control reference could not be found or created
        /// (for example, if the instance has already been shut down)
        /// </summary>
        /// <param name="modelId">the id for the UI element.</param>
        /// <param name="executable">is the IPanelExecutable owning the VIs</param>
        /// <returns>A reference to the FrontPanelCanvasProxy</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The ControlReference value is narrowed to uint by the cast.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
