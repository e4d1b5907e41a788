using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This is the entry point for creating a Rectangle proxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class RectangleProxyFactory : ControlReferenceProxyFactory<RectangleProxy>
    {
        /// <summary>
        /// The control kind.
        /// </summary>
        public const string ProxyKind = "System.Windows.Shapes.Rectangle";

        /// <summary>
        /// Gets the RectangleProxy for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The RectangleProxy</returns>
        public new static RectangleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the model id does not resolve to a rectangle proxy.
            return (RectangleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the Rectangleref for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The boxed RectangleProxy ref</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference for the rectangle.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
