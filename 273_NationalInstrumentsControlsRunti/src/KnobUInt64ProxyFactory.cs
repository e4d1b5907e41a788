using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Creates KnobUInt64 control proxies.
	/// </summary>
	[ExportControlReferenceProxyFactory(ProxyKind)]
	public class KnobUInt64ProxyFactory : ControlReferenceProxyFactory<KnobUInt64Proxy>
	{
		/// <summary>
		/// Proxy kind this factory creates.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.KnobUInt64";
		
		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <param name="modelId">ID of the model for which to look up the proxy.</param>
		/// <param name="executable">Executable providing the proxy reference context.</param>
		/// <returns>Returns the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new KnobUInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast assumes the model id belongs to a UInt64 knob; a mismatch throws
			// InvalidCastException.
			return (KnobUInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}
		
		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <returns>Returns the reference of the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Returns just the numeric reference for the UInt64 knob found or created for this
			// model id.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
