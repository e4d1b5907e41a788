using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A proxy factory for creating HtmlContainerproxy objects.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class HtmlContainerProxyFactory : ControlReferenceProxyFactory<HtmlContainerProxy>
    {
        /// <summary>
        /// The control kind that this proxy is associated with.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.HtmlContainer";

        /// <summary>
        /// Gets the HtmlContainerproxy for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The Htmlcontainerproxy.</returns>
        public new static HtmlContainerProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the model id does not resolve to an HTML container.
            return (HtmlContainerProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Gets the HtmlContainerproxyref for the specified modelId.
        /// </summary>
        /// <param name="modelId">The ModelId.</param>
        /// <param name="executable">The PanelExecutable associated with the requested proxy.</param>
        /// <returns>The boxed Htmlcontainerproxy ref.</returns>
        public new static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Returns the numeric control reference for the HTML container, not the proxy.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
