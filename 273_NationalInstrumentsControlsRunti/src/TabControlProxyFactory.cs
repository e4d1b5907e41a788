using NationalInstruments.Controls;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Provides access to the control reference proxy.
	/// </summary>
	[ExportControlReferenceProxyFactory(ProxyKind)]
	public class TabControlProxyFactory : ControlReferenceProxyFactory<TabControlProxy>
	{
		#region Constants

		/// <summary>
		/// The control reference proxy kind (proxy type).
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.LVTabControl";
		
		#endregion Constants

		/// <summary>
		/// Returns a proxy instance that represents the control specified by modelId.
		/// </summary>
		/// <param name="modelId">
		/// An MD BUID that identifies the control being proxied.
		/// </param>
		/// <param name="executable">
		/// The panel to which the specified Model BUID belongs.
		/// </param>
		/// <returns>
		/// An instance of TabControlProxy that refers to the specified panel model BUID.
		/// </returns>
		public static TabControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast throws if modelId refers to a control of another proxy kind.
			return (TabControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}

		/// <summary>
		/// Returns an integer that represents a pointer to a proxy instance that represents the control
		/// specified by modelId specified by modelId.
		/// </summary>
		/// <param name="modelId">
		/// An MD BUID that identifies the control being proxied.
		/// </param>
		/// <param name="executable">
		/// The executable object to which the specified Model BUID belongs.
		/// </param>
		/// <returns>
		/// An integer that represents the reference to the specified panel model BUID.
		/// </returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Returns the numeric reference handle for the caller rather than the proxy object.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
