using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Provides an entry point to runtime proxies for the PictureDisplay class
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PictureDisplayProxyFactory : ControlReferenceProxyFactory<PictureDisplayProxy>
    {
        /// <summary>
        /// This property is the control kind that this proxy is associated with.
        /// </summary>
        public const string ProxyKind = PictureDisplay.ControlKind;

        /// <summary>
        /// Gets the PictureDisplayProxy for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy</param>
        /// <returns>The PictureDisplayProxy</returns>
        public new static PictureDisplayProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model id names a control of another kind.
            return (PictureDisplayProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the PictureDisplayProxy ref for the specified model id.
        /// </summary>
        /// <param name="modelId">The ModelId</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy</param>
        /// <returns>The boxed PictureDisplayProxy ref</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference for the picture display.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
