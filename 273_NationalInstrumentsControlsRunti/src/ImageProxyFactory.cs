using NationalInstruments.PanelRuntime;
using NationalInstruments.Controls;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Creates image control proxies.
	/// </summary>
	[ExportControlReferenceProxyFactory(ProxyKind)]
	public class ImageProxyFactory : ControlReferenceProxyFactory<ImageProxy>
	{
		/// <summary>
		/// Proxy kind this factory creates.
		/// </summary>
		public const string ProxyKind = "System.Windows.Controls.Image";

		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <param name="modelId">ID of the model for which to look up the proxy.</param>
		/// <param name="executable">Executable providing the proxy reference context.</param>
		/// <returns>Returns the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new ImageProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
			// The cast assumes the registry maps this model id to an ImageProxy; a mismatch throws
			// InvalidCastException instead of returning null.
			return (ImageProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
		}
		
		/// <summary>
		/// Returns the proxy corresponding to the <paramref name="modelId"/> model id
		/// in the context of the specified <paramref name="executable"/> panel executable.
		/// </summary>
		/// <returns>Returns the reference of the proxy with the specified <paramref name="modelId"/>.</returns>
		public static new uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Returns only the numeric control reference; the proxy itself is created or reused as
			// a side effect.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
