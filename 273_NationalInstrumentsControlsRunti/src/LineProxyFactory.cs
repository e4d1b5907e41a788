using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Component that provides support for creating proxy references for line controls.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.LVLine")]
	public class LineProxyFactory : ControlReferenceProxyFactory<LineProxy>
	{
		/// <summary>
		/// Runtime identifier for this control proxy.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.LVLine";

		/// <summary>
		/// Finds or creates a proxy that represents the control identified by modelId.
		/// The creation of the proxy is delegated to ControlReferenceExports.FindOrCreateControlReference.
		/// </summary>
		/// <param name="modelId">The runtime identifier of the control.</param>
		/// <param name="executable">The executable that is associated with the control.</param>
		/// <returns>The created proxy.</returns>
		public static LineProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast through object is required because the factory result is untyped. A wrong
			// kind throws an invalid cast here.
			return (LineProxy)(object)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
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
			// The int reference is reinterpreted as uint with its bits preserved.
			return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
