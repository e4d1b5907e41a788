using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Component that provides support for accessing proxy references for LVPasswordBox
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.LVPasswordBox")]
	public class MaskedInputControlProxyFactory : ControlReferenceProxyFactory<MaskedInputControlProxy>
	{
        /// <summary>
        /// Runtime identifier for this control proxy.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.LVPasswordBox";

        /// <summary>
        /// Finds or creates a proxy that represents the control identified by modelId.
        /// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
        /// </summary>
        /// <param name="modelId">The runtime identifier of the control.</param>
        /// <param name="executable">The executable that is associated with the control.</param>
        /// <returns>The created proxy.</returns>
        public static MaskedInputControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast through object is needed because the factory result is untyped. A wrong
            // proxy kind throws.
            return (MaskedInputControlProxy)(object)(ControlReferenceExports.FindOrCreateControlReference(modelId, executable));
        }

        /// <summary>
        /// Finds or creates a proxy reference that represents the control identified by modelId.
        /// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
        /// </summary>
        /// <param name="modelId">The runtime identifier of the control.</param>
        /// <param name="executable">The executable that is associated with the control.</param>
        /// <returns>The proxy reference.</returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The reference is reinterpreted from int to uint, keeping the same bits.
            return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
	}
}
