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
	public class StringControlProxyFactory : ControlReferenceProxyFactory<StringControlProxy>
	{
		#region Constants

		/// <summary>
		/// The control reference proxy kind (proxy type).
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.StringControl";
		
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
		/// An instance of StringControlProxy that refers to the specified panel model BUID.
		/// </returns>
		public static StringControlProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast throws if the reference found for modelId belongs to another proxy kind.
			return (StringControlProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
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
			// Returns the numeric reference handle, not the proxy object, narrowed to uint for the
			// caller.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
