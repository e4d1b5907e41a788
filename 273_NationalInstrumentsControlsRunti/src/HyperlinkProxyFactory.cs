using System.Windows;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Controls;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Creates hyperlink proxies.
	/// </summary>
	[ExportControlReferenceProxyFactory(ProxyKind)]
	public class HyperlinkProxyFactory : ControlReferenceProxyFactory<HyperlinkProxy>
	{
		/// <summary>
		/// Proxy kind this factory creates.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.LVHyperlinkControl";

		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <param name="modelId">ID of the model for which to look up the proxy.</param>
		/// <param name="executable">Executable providing the proxy reference context.</param>
		/// <returns>Returns the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new HyperlinkProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast assumes the registry returns a HyperlinkProxy for this model id; any other
			// proxy type throws InvalidCastException here rather than returning null.
			return (HyperlinkProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}
		
		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <returns>Returns the reference of the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Only the numeric reference is returned, not the proxy, so callers that pass handles
			// across the native boundary need not hold the proxy object. The cast to uint drops
			// nothing only while ControlReference fits in 32 bits.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
