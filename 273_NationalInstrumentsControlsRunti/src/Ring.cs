using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Declares no members of its own, so everything it exposes comes from SelectorProxy.
	/// </summary>
	[HasLocalizableResources("RingSelectorBaseProxy")]
	public class RingSelectorBaseProxy : SelectorProxy
	{
	}
	
	
	/// <summary>
	/// All unsigned typed proxies share the "RingSelectorProxy" resource key and the
	/// "RingSelectorProxy_Items" diagram type ID. Each one differs only in the element type passed
	/// to the base helpers.
	/// </summary>
	[HasLocalizableResources("RingSelectorProxy")]
	[HiddenInClassHierarchy]
	public class RingSelectorUInt32Proxy : RingSelectorProxy
	{
		/// <summary>
		/// Gets a <see cref="long"/> containing a remote block diagram reference for the "Items" property.
		/// </summary>
		[CustomDiagramTypeId("RingSelectorProxy_Items")]
		public long Items
		{
			get
			{
				return GetRingSelectorItemsProperty(ProxiedObject);
			}
			
			set
			{
				// Items is a long reference handle for every element type. The type argument, not
				// the property type, tells the helper that the items hold uint values.
				SetRingSelectorItemsProperty<uint>(value);
			}
		}
		
		public uint Value
		{
			get
			{
				return GetRingSelectorValueProperty<uint>(ProxiedObject);
			}

			set
			{
				SetRingSelectorValueProperty<uint>(value);
			}
		}
		/// <summary>
		/// Write-only, so diagram code reads the current value through Value. Writes go through a
		/// separate signaling setter rather than the plain Value setter.
		/// </summary>
		public uint ValueSignaling
		{
			set
			{
				SetRingSelectorValueSignalingProperty<uint>(value);
			}
		}
	}
	
	[HasLocalizableResources("RingSelectorProxy")]
	[HiddenInClassHierarchy]
	public class RingSelectorUInt64Proxy : RingSelectorProxy
	{
		/// <summary>
		/// Gets a <see cref="long"/> containing a remote block diagram reference for the "Items" property.
		/// </summary>
		[CustomDiagramTypeId("RingSelectorProxy_Items")]
		public long Items
		{
			get
			{
				return GetRingSelectorItemsProperty(ProxiedObject);
			}
			
			set
			{
				// The type argument must match the Value type (ulong) of this proxy.
				SetRingSelectorItemsProperty<ulong>(value);
			}
		}
		
		public ulong Value
		{
			get
			{
				return GetRingSelectorValueProperty<ulong>(ProxiedObject);
			}

			set
			{
				SetRingSelectorValueProperty<ulong>(value);
			}
		}
		/// <summary>
		/// Write-only, so diagram code reads the current value through Value.
		/// </summary>
		public ulong ValueSignaling
		{
			set
			{
				SetRingSelectorValueSignalingProperty<ulong>(value);
			}
		}
	}
	
	[HasLocalizableResources("RingSelectorProxy")]
	[HiddenInClassHierarchy]
	public class RingSelectorUInt8Proxy : RingSelectorProxy
	{
		/// <summary>
		/// Gets a <see cref="long"/> containing a remote block diagram reference for the "Items" property.
		/// </summary>
		[CustomDiagramTypeId("RingSelectorProxy_Items")]
		public long Items
		{
			get
			{
				return GetRingSelectorItemsProperty(ProxiedObject);
			}
			
			set
			{
				// The type argument must match the Value type (byte) of this proxy.
				SetRingSelectorItemsProperty<byte>(value);
			}
		}
		
		public byte Value
		{
			get
			{
				return GetRingSelectorValueProperty<byte>(ProxiedObject);
			}

			set
			{
				SetRingSelectorValueProperty<byte>(value);
			}
		}
		/// <summary>
		/// Write-only, so diagram code reads the current value through Value.
		/// </summary>
		public byte ValueSignaling
		{
			set
			{
				SetRingSelectorValueSignalingProperty<byte>(value);
			}
		}
	}
	
	/// <summary>
	/// A proxy factory for <see cref="RingSelectorDoubleProxy"/>.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.RingSelectorDouble")]
	public class RingSelectorDoubleProxyFactory : ControlReferenceProxyFactory<RingSelectorDoubleProxy>
	{
		/// <summary>
		/// The unique string that identifies the NationalInstruments.Controls.RingSelectorDouble proxy kind.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.RingSelectorDouble";
		/// <summary>
		/// Create a proxy for a RingSelectorDouble control.
		/// </summary>
		/// <param name="modelId">
		/// An ID corresponding to a loaded RingSelectorDouble control.
		/// </param>
		/// <param name="executable">
		/// The panel that contains the referenced RingSelectorDouble control.
		/// </param>
		/// <returns>
		/// The proxy for the RingSelectorDouble control.
		/// </returns>
		public static RingSelectorDoubleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
#pragma warning disable 618
			// Warning 618 flags use of an obsolete member and is silenced only around this call.
			// The explicit cast throws InvalidCastException if the model ID names a control whose
			// proxy is not a RingSelectorDoubleProxy, and a null result passes through as null.
			return (RingSelectorDoubleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
#pragma warning restore 618
		}

/// <summary>
/// Create a reference for a RingSelectorDouble control.
/// </summary>
/// <param name="modelId">
/// An ID corresponding to a loaded RingSelectorDouble control.
/// </param>
/// <param name="executable">
/// The panel that contains the referenced RingSelectorDouble control.
/// </param>
/// <returns>
/// The reference for the RingSelectorDouble.
/// </returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// ControlReference is narrowed to uint. If it is a wider integer, the default
			// unchecked context keeps only its low 32 bits instead of throwing.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}

	/// <summary>
	/// A proxy factory for <see cref="RingSelectorSingleProxy"/>.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.RingSelectorSingle")]
	public class RingSelectorSingleProxyFactory : ControlReferenceProxyFactory<RingSelectorSingleProxy>
	{
		/// <summary>
		/// The unique string that identifies the NationalInstruments.Controls.RingSelectorSingle proxy kind.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.RingSelectorSingle";
		/// <summary>
		/// Create a proxy for a RingSelectorSingle control.
		/// </summary>
		/// <param name="modelId">
		/// An ID corresponding to a loaded RingSelectorSingle control.
		/// </param>
		/// <param name="executable">
		/// The panel that contains the referenced RingSelectorSingle control.
		/// </param>
		/// <returns>
		/// The proxy for the RingSelectorSingle control.
		/// </returns>
		public static RingSelectorSingleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
#pragma warning disable 618
			// Same pattern as the double factory: warning 618 is suppressed only here, and a model
			// ID for another control kind makes the cast throw.
			return (RingSelectorSingleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
#pragma warning restore 618
		}

/// <summary>
/// Create a reference for a RingSelectorSingle control.
/// </summary>
/// <param name="modelId">
/// An ID corresponding to a loaded RingSelectorSingle control.
/// </param>
/// <param name="executable">
/// The panel that contains the referenced RingSelectorSingle control.
/// </param>
/// <returns>
/// The reference for the RingSelectorSingle.
/// </returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Same uint narrowing as the double factory's reference method.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}

	/// <summary>
	/// A proxy factory for <see cref="RingSelectorInt64Proxy"/>.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.RingSelectorInt64")]
	public class RingSelectorInt64ProxyFactory : ControlReferenceProxyFactory<RingSelectorInt64Proxy>
	{
		/// <summary>
		/// The unique string that identifies the NationalInstruments.Controls.RingSelectorInt64 proxy kind.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.RingSelectorInt64";
		/// <summary>
		/// Create a proxy for a RingSelectorInt64 control.
		/// </summary>
		/// <param name="modelId">
		/// An ID corresponding to a loaded RingSelectorInt64 control.
		/// </param>
		/// <param name="executable">
		/// The panel that contains the referenced RingSelectorInt64 control.
		/// </param>
		/// <returns>
		/// The proxy for the RingSelectorInt64 control.
		/// </returns>
		public static RingSelectorInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
#pragma warning disable 618
			// Same pattern as the double factory: warning 618 is suppressed only here, and a model
			// ID for another control kind makes the cast throw.
			return (RingSelectorInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
#pragma warning restore 618
		}

/// <summary>
/// Create a reference for a RingSelectorInt64 control.
/// </summary>
/// <param name="modelId">
/// An ID corresponding to a loaded RingSelectorInt64 control.
/// </param>
/// <param name="executable">
/// The panel that contains the referenced RingSelectorInt64 control.
/// </param>
/// <returns>
/// The reference for the RingSelectorInt64.
/// </returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Same uint narrowing as the double factory's reference method.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
	/// <summary>
	/// A proxy factory for <see cref="RingSelectorInt32Proxy"/>.
	/// </summary>
	[ExportControlReferenceProxyFactory("NationalInstruments.Controls.RingSelectorInt32")]
	public class RingSelectorInt32ProxyFactory : ControlReferenceProxyFactory<RingSelectorInt32Proxy>
	{
		/// <summary>
		/// The unique string that identifies the NationalInstruments.Controls.RingSelectorInt32 proxy kind.
		/// </summary>
		public const string ProxyKind = "NationalInstruments.Controls.RingSelectorInt32";
		/// <summary>
		/// Create a proxy for a RingSelectorInt32 control.
		/// </summary>
		/// <param name="modelId">
		/// An ID corresponding to a loaded RingSelectorInt32 control.
		/// </param>
		/// <param name="executable">
		/// The panel that contains the referenced RingSelectorInt32 control.
		/// </param>
		/// <returns>
		/// The proxy for the RingSelectorInt32 control.
		/// </returns>
		public static RingSelectorInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
		{
#pragma warning disable 618
			// Same pattern as the double factory: warning 618 is suppressed only here, and a model
			// ID for another control kind makes the cast throw.
			return (RingSelectorInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
#pragma warning restore 618
		}

/// <summary>
/// Create a reference for a RingSelectorInt32 control.
/// </summary>
/// <param name="modelId">
/// An ID corresponding to a loaded RingSelectorInt32 control.
/// </param>
/// <param name="executable">
/// The panel that contains the referenced RingSelectorInt32 control.
/// </param>
/// <returns>
/// The reference for the RingSelectorInt32.
/// </returns>
		public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
		{
			// Same uint narrowing as the double factory's reference method.
			return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
		}
	}
}
