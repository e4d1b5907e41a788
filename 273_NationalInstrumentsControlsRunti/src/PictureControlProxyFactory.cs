using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Factory to create proxies for NationalInstruments.Controls.PictureControl.
    /// </summary>
    [PartMetadata("CodeReadiness", CodeReadiness.Audited)]
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class PictureControlProxyFactory : ControlReferenceProxyFactory<PictureControlProxy>
    {
        /// <summary>
        /// The proxy kind for creating proxies for NationalInstruments.Controls.PictureControl
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.PictureControl";

        /// <summary>
        /// Finds the specified PictureControlProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The PictureControlProxy instance.</returns>
        public static PictureControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the registered proxy for this model id is a PictureControlProxy;
            // any other kind throws InvalidCastException.
            return (PictureControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds the specified PictureControlProxy. If it doesn't exist, create a new one.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="executable">The runtime executable.</param>
        /// <returns>The control reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // Narrowing to uint wraps silently in an unchecked context if the reference falls
            // outside that range.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
