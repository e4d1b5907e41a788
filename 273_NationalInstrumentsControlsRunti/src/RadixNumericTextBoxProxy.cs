using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBox"/> runtime references.
/// </summary>
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxProxy : NumericTextBoxProxy
{
	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxProxy"/> class.
	/// </summary>
	public RadixNumericTextBoxProxy()
		: base()
	{
	}
}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxInt64"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxInt64))]
public class RadixNumericTextBoxInt64ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxInt64Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxInt64"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// The cast throws InvalidCastException if the reference found for this model id is not an
		// Int64 proxy, so the model id must belong to a RadixNumericTextBoxInt64.
		return (RadixNumericTextBoxInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxInt64"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxInt64"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxInt64Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxInt64.ValueSignaling"/> property.
	/// </summary>
	public long ValueSignaling
	{
		// Write-only: ValueSignaling has no getter, so reads go through Value; unlike the Value setter it leaves
		// value-changed events on.
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxInt64.Value"/> property.
	/// </summary>
	public long Value
	{
		get
		{
			return this.GetNumericControlValue<long>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxInt64Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxInt64Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxInt32"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxInt32))]
public class RadixNumericTextBoxInt32ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxInt32Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxInt32"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to an Int32 proxy.
		return (RadixNumericTextBoxInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxInt32"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxInt32"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxInt32Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxInt32.ValueSignaling"/> property.
	/// </summary>
	public int ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxInt32.Value"/> property.
	/// </summary>
	public int Value
	{
		get
		{
			return this.GetNumericControlValue<int>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxInt32Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxInt32Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxInt16"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxInt16))]
public class RadixNumericTextBoxInt16ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxInt16Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxInt16"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to an Int16 proxy.
		return (RadixNumericTextBoxInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxInt16"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxInt16"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxInt16Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxInt16.ValueSignaling"/> property.
	/// </summary>
	public short ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxInt16.Value"/> property.
	/// </summary>
	public short Value
	{
		get
		{
			return this.GetNumericControlValue<short>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxInt16Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxInt16Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxInt8"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxInt8))]
public class RadixNumericTextBoxInt8ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxInt8Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxInt8"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to an Int8 proxy.
		return (RadixNumericTextBoxInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxInt8"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxInt8"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxInt8Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxInt8.ValueSignaling"/> property.
	/// </summary>
	public sbyte ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxInt8.Value"/> property.
	/// </summary>
	public sbyte Value
	{
		get
		{
			return this.GetNumericControlValue<sbyte>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxInt8Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxInt8Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxUInt64"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxUInt64))]
public class RadixNumericTextBoxUInt64ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxUInt64Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxUInt64"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxUInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to a UInt64 proxy.
		return (RadixNumericTextBoxUInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxUInt64"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxUInt64"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxUInt64Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt64.ValueSignaling"/> property.
	/// </summary>
	public ulong ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt64.Value"/> property.
	/// </summary>
	public ulong Value
	{
		get
		{
			return this.GetNumericControlValue<ulong>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxUInt64Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxUInt64Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxUInt32"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxUInt32))]
public class RadixNumericTextBoxUInt32ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxUInt32Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxUInt32"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxUInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to a UInt32 proxy.
		return (RadixNumericTextBoxUInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxUInt32"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxUInt32"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxUInt32Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt32.ValueSignaling"/> property.
	/// </summary>
	public uint ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt32.Value"/> property.
	/// </summary>
	public uint Value
	{
		get
		{
			return this.GetNumericControlValue<uint>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxUInt32Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxUInt32Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxUInt16"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxUInt16))]
public class RadixNumericTextBoxUInt16ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxUInt16Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxUInt16"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxUInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to a UInt16 proxy.
		return (RadixNumericTextBoxUInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxUInt16"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxUInt16"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxUInt16Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt16.ValueSignaling"/> property.
	/// </summary>
	public ushort ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt16.Value"/> property.
	/// </summary>
	public ushort Value
	{
		get
		{
			return this.GetNumericControlValue<ushort>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxUInt16Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxUInt16Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxUInt8"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxUInt8))]
public class RadixNumericTextBoxUInt8ProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxUInt8Proxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxUInt8"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to a UInt8 proxy.
		return (RadixNumericTextBoxUInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxUInt8"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxUInt8"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxUInt8Proxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt8.ValueSignaling"/> property.
	/// </summary>
	public byte ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxUInt8.Value"/> property.
	/// </summary>
	public byte Value
	{
		get
		{
			return this.GetNumericControlValue<byte>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxUInt8Proxy"/> class.
	/// </summary>
	public RadixNumericTextBoxUInt8Proxy()
		: base()
	{
	}

}

/// <summary>
/// Provides proxies for <see cref="RadixNumericTextBoxNumber"/> runtime references.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(RadixNumericTextBoxNumber))]
public class RadixNumericTextBoxNumberProxyFactory : ControlReferenceProxyFactory<RadixNumericTextBoxNumberProxy>
{
	/// <summary>
	/// Finds or creates the proxy for the specified model id for <see cref="RadixNumericTextBoxNumber"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The proxy object for any type the control reference will be converted to.</returns>
	public static RadixNumericTextBoxNumberProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
	{
		// Throws InvalidCastException if the model id does not map to a Number proxy.
		return (RadixNumericTextBoxNumberProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
	}
	
	/// <summary>
	/// Finds or creates the proxy reference for the specified model id for <see cref="RadixNumericTextBoxNumber"/> runtime reference.
	/// </summary>
	/// <param name="modelId">The unique runtime reference within the executable.</param>
	/// <param name="executable">The executable.</param>
	/// <returns>The reference id for the created proxy.</returns>
	public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
	{
		// ControlReference is cast to uint unchecked by default, so callers receive it as an
		// unsigned reference id.
		return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
	}
}


/// <summary>
/// Provides a proxy for <see cref="RadixNumericTextBoxNumber"/> runtime references.
/// </summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("RadixNumericTextBoxProxy")]
public class RadixNumericTextBoxNumberProxy : RadixNumericTextBoxProxy
{
	/// <summary>
	/// <see cref="RadixNumericTextBoxNumber.ValueSignaling"/> property.
	/// </summary>
	public Number ValueSignaling
	{
		set
		{
			this.SetNumericControlValueSignaling(value);
		}
	}

	/// <summary>
	/// <see cref="RadixNumericTextBoxNumber.Value"/> property.
	/// </summary>
	public Number Value
	{
		get
		{
			return this.GetNumericControlValue<Number>();
		}

		set
		{
			this.SetNumericControlValue(value);
		}
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="RadixNumericTextBoxNumberProxy"/> class.
	/// </summary>
	public RadixNumericTextBoxNumberProxy()
		: base()
	{
	}

}
}
