using System; using System.ComponentModel; using System.Reflection;
namespace NationalInstruments.DAQmx.Internal { internal class AnalogUnscaledInt32WriteAsyncResult : DaqAsyncWriteResult {private bool m_autoStart;
System.Int32[,] m_data;
System.Int32 m_writeResult;
AnalogUnscaledWriterImpl m_writer;internal AnalogUnscaledInt32WriteAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool synchronizeCallbacks, Task task, AnalogUnscaledWriterImpl writer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.Int32[,] data, System.AsyncCallback callback, System.Object state): base(synchronizeCallbacks, task, callback, state)
{m_autoStart = autoStart;
m_data = data;
// The work item is queued only after every field is assigned, because it may start on a pool
// thread at once and reads m_autoStart, m_data and m_writer. Moving the queueing above these
// assignments would let the write see unset fields.
m_writer = writer;System.Threading.ThreadPool.QueueUserWorkItem(WorkItem);
}

/// <summary>
/// This runs on a thread-pool thread. Every exception is caught and handed to AsyncOpDone, so a
/// failed write finishes the operation rather than escaping the pool thread. The caller sees the
/// failure when End is called.
/// </summary>
internal void WorkItem(System.Object state)
{try
{m_writer.Write(m_autoStart, m_data);
// Completion is signalled only after Write returns, so anything that waits on this result cannot
// resume while the samples are still being written.
AsyncOpDone();
}
catch(System.Exception e)
{AsyncOpDone(e);
}

}internal override int End()
{Wait();
// This rethrows on the caller's thread any exception the worker recorded, so a failed background
// write surfaces here and not as a return value.
ThrowAsyncException();
return m_writeResult;
}}
internal class AnalogUnscaledUInt32WriteAsyncResult : DaqAsyncWriteResult {private bool m_autoStart;
System.UInt32[,] m_data;
System.Int32 m_writeResult;
AnalogUnscaledWriterImpl m_writer;internal AnalogUnscaledUInt32WriteAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool synchronizeCallbacks, Task task, AnalogUnscaledWriterImpl writer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.UInt32[,] data, System.AsyncCallback callback, System.Object state): base(synchronizeCallbacks, task, callback, state)
{m_autoStart = autoStart;
m_data = data;
// As in the Int32 variant, queueing comes last so the pool thread never sees the fields before
// they are assigned.
m_writer = writer;System.Threading.ThreadPool.QueueUserWorkItem(WorkItem);
}

/// <summary>
/// This has the same contract as the Int32 work item. Exceptions are captured through
/// AsyncOpDone(e) and rethrown from End.
/// </summary>
internal void WorkItem(System.Object state)
{try
{m_writer.Write(m_autoStart, m_data);
// Completion is signalled only after the write has returned.
AsyncOpDone();
}
catch(System.Exception e)
{AsyncOpDone(e);
}

}internal override int End()
{Wait();
ThrowAsyncException();
return m_writeResult;
}}
}
namespace NationalInstruments.DAQmx { /// This class writes unscaled samples to the Analog Output Channels of a DAQmx Task.
/// To have callbacks marshalled across threads, set <see cref="SynchronizeCallbacks"/>.
public class AnalogUnscaledWriter : System.MarshalByRefObject,ISynchronizeCallbacks,ISupportSynchronizationContext { private NationalInstruments.Restricted.IAnalogUnscaledWriter m_pImpl;
 /// Constructs a new instance of AnalogUnscaledWriter
 public AnalogUnscaledWriter(DaqStream stream)
{m_pImpl = (NationalInstruments.Restricted.IAnalogUnscaledWriter) stream.GetService(NationalInstruments.DAQmx.Internal.AnalogUnscaledWriterImpl.Id);
}
 /// Writes unscaled samples to a Task that uses Analog Output Channels.
 /// Bool indicating whether to automatically start the task
 /// 2-dimensional array of unsigned 16-bit samples to write to each channel.
 public void Write([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.UInt16[,] data)
{m_pImpl.Write(autoStart, data);

}
 /// Writes unscaled samples to a Task that uses Analog Output Channels.
 /// Bool indicating whether to automatically start the task
 /// 2-dimensional array of signed 16-bit samples to write to each channel.
 public void Write([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.Int16[,] data)
{m_pImpl.Write(autoStart, data);

}/// Writes unscaled samples to a Task that uses Analog Output Channels.
 /// Bool indicating whether to automatically start the task
 /// 2-dimensional array of unsigned 32-bit samples to write to each channel.
[CLSCompliant(false)]
 public void Write([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.UInt32[,] data)
{m_pImpl.Write(autoStart, data);

}
 /// Writes unscaled samples to a Task that uses Analog Output Channels.
 /// Bool indicating whether to automatically start the task
 /// 2-dimensional array of signed 32-bit samples to write to each channel.
 public void Write([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.Int32[,] data)
{m_pImpl.Write(autoStart, data);

}/// Writes unscaled samples to a Task that uses Analog Output Channels
 /// asynchronously. Call EndWrite to complete the async operation.
 /// Bool indicating whether to automatically start the task
 /// The data to write
 /// The System.AsyncCallback method to call when the asynchronous
 /// write operation is complete
 /// A user provided object that distinguishes this particular
 /// asynchronous write operation.
 public System.IAsyncResult BeginWrite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.UInt16[,] data, System.AsyncCallback callback, System.Object state)
{return m_pImpl.BeginWrite(autoStart, data, callback, state);

}
 /// Writes unscaled samples to a Task that uses Analog Output Channels
 /// asynchronously. Call EndWrite to complete the async operation.
 /// Bool indicating whether to automatically start the task
 /// The data to write
 /// The System.AsyncCallback method to call when the asynchronous
 /// write operation is complete
 /// A user provided object that distinguishes this particular
 /// asynchronous write operation.
 public System.IAsyncResult BeginWrite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.Int16[,] data, System.AsyncCallback callback, System.Object state)
{return m_pImpl.BeginWrite(autoStart, data, callback, state);

}
 /// Writes unscaled samples to a Task that uses Analog Output Channels
 /// asynchronously. Call EndWrite to complete the async operation.
 /// Bool indicating whether to automatically start the task
 /// The data to write
 /// The System.AsyncCallback method to call when the asynchronous
 /// write operation is complete
 /// A user provided object that distinguishes this particular
 /// asynchronous write operation.
[CLSCompliant(false)]
 public System.IAsyncResult BeginWrite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.UInt32[,] data, System.AsyncCallback callback, System.Object state)
{return m_pImpl.BeginWrite(autoStart, data, callback, state);

}
 /// Writes unscaled samples to a Task that uses Analog Output Channels
 /// asynchronously. Call EndWrite to complete the async operation.
 /// Bool indicating whether to automatically start the task
 /// The data to write
 /// The System.AsyncCallback method to call when the asynchronous
 /// write operation is complete
 /// A user provided object that distinguishes this particular
 /// asynchronous write operation.
 public System.IAsyncResult BeginWrite([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoStart, System.Int32[,] data, System.AsyncCallback callback, System.Object state)
{return m_pImpl.BeginWrite(autoStart, data, callback, state);

}
 /// Blocks until the pending asynchronous write operation has completed.
 /// The IAsyncResult that represents the asynchronous write operation received when calling
 /// one of the BeginWrite methods.
 public void EndWrite(System.IAsyncResult asyncResult)
{m_pImpl.EndWrite(asyncResult);

}
/// Get or set the ISynchronizeInvoke object used when invoking callbacks.
[EditorBrowsable(EditorBrowsableState.Never)]
[Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
public virtual System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get{return null;}
 // The setter ignores its value and the getter always returns null. Callback marshalling is
 // controlled only by SynchronizeCallbacks.
 set{}
}

/// <summary>
/// <para>Specifies whether this object marshals callbacks across threads appropriately.</para>
/// </summary>
/// <value>
/// <para>Specifies whether this object marshals callbacks across threads appropriately.</para>
/// </value>
/// <remarks>
/// <para>Set this to "true" if you want to interact with UI components in your callback,
/// and you’re not using
/// System.ComponentModel.BackgroundWorker
/// class or some other mechanism that already does
/// this automatically. (Controls have a BeginInvoke method that synchronizes method calls
/// on the user-interface thread. Other components do not.)</para>
/// <para>If set to false, no attempt will be made to unify callbacks onto a single thread
/// and they will be invoked directly from driver event threads.</para>
/// </remarks>
public virtual System.Boolean SynchronizeCallbacks { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{return m_pImpl.SynchronizeCallbacks;}
 // The flag crosses to the implementation as a single byte, the same U1 marshalling used on every
 // bool in this file.
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{m_pImpl.SynchronizeCallbacks=value;}
}

/// Gets a String containing the name of this type.
 public override string ToString()
{return this.GetType().Name;
}}
 /// Channel that represents a single Analog Output Channel in a DAQmx Task.
 public class AOChannel : Channel, IFilteredTypeDescriptor {
 /// <summary>
 /// This overload forwards with PropertyFilterFlags.None, so both entry points share one filtering
 /// path.
 /// </summary>
 ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
{return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
}
 ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
{Internal.DaqFilteredTypeDescriptor filteredTypeDescriptor = new Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
// The concrete channel type is filtered first, then the Channel base type, both under the
// "AOChannel" key. Inherited channel properties therefore appear alongside the analog output ones.
// Dropping the second call would hide them from design-time tools.
filteredTypeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "AOChannel");
filteredTypeDescriptor.Filter(filterType, filterFlags, typeof(Channel), m_owner, "AOChannel");
// The descriptor wraps this instance, so values read through it are live driver reads on this
// channel.
return filteredTypeDescriptor.GetICustomTypeDescriptor(this);
}internal AOChannel(System.String str, Task task)
: base(str, task)
{}
/// Specifies the maximum value, in units of units, that you expect to read or generate.
///
///
/// Some devices use this value, along with Minimum, to
/// determine the resolution in which to generate voltages.  To guarantee that your
/// device uses the maximum range and the highest possible resolution, set this value to
/// the maximum value that you want to read or generate.  Similarly, use the Minimum property to set the
/// minimum value.
/// 
public System.Double Maximum { get{ThrowIfDisposed();
// Every getter in this class requires the owning task to be verified before asking the driver.
// Setters never make this check, so a value can be set on an unverified task but not read back
// from it.
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOMax(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// This setter passes the value straight to the driver without checking it against Minimum. Any
// range rule between the two is enforced only by the driver.
m_owner.m_pTask.SetAOMax(m_channelString, value);
}
}

/// Specifies the minimum value, in units of units, that you expect to read or generate.
///
///
/// Some devices use this value, along with Maximum, to
/// determine the resolution in which to generate voltages.  To guarantee that your
/// device uses the smallest range and the highest possible resolution, set this value to
/// the minimum value that you want to generate.  Similarly, use the Maximum property to set the
/// maximum value.
/// 
public System.Double Minimum { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOMin(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// This setter is likewise unchecked here. Minimum and Maximum can be set in either order without
// an error from this class.
m_owner.m_pTask.SetAOMin(m_channelString, value);
}
}

/// Specifies the name of a custom scale to apply to the channel.
///
///
/// To set this property to a string, create and save the custom scale
/// before you set this property.
///
/// To set this property to null or String.Empty, specify
/// that you want no scale applied to the channel.
/// 
public System.String CustomScaleName { get{System.String s = default(System.String);
ThrowIfDisposed();
m_owner.ThrowIfNotVerified();s = default(System.String);
m_owner.m_pTask.GetAOCustomScaleName(m_channelString, out s);
return s;
}
 set{ThrowIfDisposed();
// Null or String.Empty is passed through unchanged to clear the scale.
m_owner.m_pTask.SetAOCustomScaleName(m_channelString, value);
}
}

/// Indicates what the type of the Analog Output Channel is.
///
public AOOutputType OutputType { get{ThrowIfDisposed();
// OutputType has no setter because the channel type is fixed by the driver. The design-time
// descriptor reports it as read-only.
m_owner.ThrowIfNotVerified();Api.Internal.AOOutputChannelType pData=(Api.Internal.AOOutputChannelType)0;
m_owner.m_pTask.GetAOOutputType(m_channelString, out pData);
// The cast between the internal enum and the public enum is by number and does no validation. The
// two enums must keep identical numeric values, or this getter returns the wrong member.
return (AOOutputType)pData;
}
}

/// Specifies the units to use to generate voltage.
///
public AOVoltageUnits VoltageUnits { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.VoltageUnits2 pData=(Api.Internal.VoltageUnits2)0;
m_owner.m_pTask.GetAOVoltageUnits(m_channelString, out pData);
return (AOVoltageUnits)pData;
}
 set{ThrowIfDisposed();
// The reverse cast relies on the same numeric match between the public and internal enums. An
// undefined public value is forwarded to the driver as is.
m_owner.m_pTask.SetAOVoltageUnits(m_channelString, (Api.Internal.VoltageUnits2)value);
}
}

/// Specifies the current limit for voltage channels.
///
public System.Double VoltageCurrentLimit { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOVoltageCurrentLimit(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOVoltageCurrentLimit(m_channelString, value);
}
}

/// Specifies the units to use to generate current.
///
public AOCurrentUnits CurrentUnits { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.CurrentUnits1 pData=(Api.Internal.CurrentUnits1)0;
m_owner.m_pTask.GetAOCurrentUnits(m_channelString, out pData);
// The numbers are copied between the internal and public current-unit enums as they stand.
return (AOCurrentUnits)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOCurrentUnits(m_channelString, (Api.Internal.CurrentUnits1)value);
}
}

/// Specifies the type of waveform to generate.
///
public AOFunctionGenerationType FunctionGenerationType { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.FuncGenType pData=(Api.Internal.FuncGenType)0;
m_owner.m_pTask.GetAOFuncGenType(m_channelString, out pData);
// The function generation type relies on the same numeric correspondence between the enums.
return (AOFunctionGenerationType)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenType(m_channelString, (Api.Internal.FuncGenType)value);
}
}

/// Specifies the frequency of which the specified waveform should be generated.
///
public System.Double FunctionGenerationFrequency { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenFreq(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenFreq(m_channelString, value);
}
}

/// Specifies the amplitude, in volts or amps depending on the value of the channel, of the generated waveform. If the channel is a
/// voltage channel, the units are volts. If the channel is a current channel, the units are amps.
///
public System.Double FunctionGenerationAmplitude { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenAmplitude(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// The amplitude is in volts or amps, depending on the channel type. This code does no conversion.
m_owner.m_pTask.SetAOFuncGenAmplitude(m_channelString, value);
}
}

/// Specifies the offset in volts or amps of the generated waveform.
///
public System.Double FunctionGenerationOffset { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenOffset(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenOffset(m_channelString, value);
}
}

/// Specifies the starting phase of the generated waveform.
///
public System.Double FunctionGenerationStartPhase { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenStartPhase(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenStartPhase(m_channelString, value);
}
}

/// Specifies the duty cycle for square wave generation.
///
public System.Double FunctionGenerationSquareDutyCycle { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenSquareDutyCycle(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenSquareDutyCycle(m_channelString, value);
}
}

/// Specifies the modulation type to use for the specified channel.
///
public AOFunctionGenerationModulationType FunctionGenerationModulationType { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.ModulationType pData=(Api.Internal.ModulationType)0;
m_owner.m_pTask.GetAOFuncGenModulationType(m_channelString, out pData);
// The modulation enum is cast by number, exactly as the other enum properties are.
return (AOFunctionGenerationModulationType)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenModulationType(m_channelString, (Api.Internal.ModulationType)value);
}
}

/// Specifies the deviation from the carrier frequency, in Hertz, for FM signals
///
public System.Double FunctionGenerationFMDeviation { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFuncGenFMDeviation(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFuncGenFMDeviation(m_channelString, value);
}
}

/// Specifies (in Ohms) the impedance of the Analog Output Channel of the device. The device driver uses this value to ensure that proper calibration
/// is performed. To ensure proper operation, set this value to the correct impedance as described in the device documentation.
///
public System.Double OutputImpedance { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOOutputImpedance(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOOutputImpedance(m_channelString, value);
}
}

/// Specifies (in Ohms) the load impedance of the Analog Output Channel, which is the total resistance of the cabling and the measurement
/// device. If you provide knowledge of the load impedance, the device may be able to help protect itself and/or the measurement device at the
/// far end of the cabling.
///
public System.Double LoadImpedance { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOLoadImpedance(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOLoadImpedance(m_channelString, value);
}
}

/// Specifies the behavior of the Analog Output Channel when the task completes.
///
///
/// If you set this property in the Task Configuration rather than the Channel Configuration, this action applies to all Analog Output Channels in the task.
/// 
public AOIdleOutputBehavior IdleOutputBehavior { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.AOIdleOutputBehavior pData=(Api.Internal.AOIdleOutputBehavior)0;
m_owner.m_pTask.GetAOIdleOutputBehavior(m_channelString, out pData);
// The internal and public idle-behavior enums share a name but are distinct types. Only their
// numeric values are relied on.
return (AOIdleOutputBehavior)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOIdleOutputBehavior(m_channelString, (Api.Internal.AOIdleOutputBehavior)value);
}
}

/// Indicates the terminal configuration of the Analog Output Channel.
///
///
/// If you set this property in the Task
/// Configuration rather than the Channel Configuration, this action applies to all Analog Output Channels having the same physical channel
/// specified with the Physical Channels property.
/// 
public AOTerminalConfiguration TerminalConfiguration { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.OutputTermCfg pData=(Api.Internal.OutputTermCfg)0;
m_owner.m_pTask.GetAOTermCfg(m_channelString, out pData);
// The terminal configuration is cast by number from the internal enum.
return (AOTerminalConfiguration)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOTermCfg(m_channelString, (Api.Internal.OutputTermCfg)value);
}
}

/// Specifies the common-mode offset of the Analog Output Channel.
///
public System.Double CommonModeOffset { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOCommonModeOffset(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOCommonModeOffset(m_channelString, value);
}
}

/// Specifies the units of Resolution.
public AOResolutionUnits ResolutionUnits { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.ResolutionType1 pData=(Api.Internal.ResolutionType1)0;
m_owner.m_pTask.GetAOResolutionUnits(m_channelString, out pData);
return (AOResolutionUnits)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOResolutionUnits(m_channelString, (Api.Internal.ResolutionType1)value);
}
}

/// Indicates the resolution of the Analog Output Channel.
///
public System.Double Resolution { get{ThrowIfDisposed();
// Resolution has only a getter, so design-time tools show it as read-only. ResolutionUnits states
// how to interpret it.
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOResolution(m_channelString, out pData);
return pData;
}
}

/// Specifies the upper reference value for the DAC. The reference can be external or internal. External references must fall within the listed
/// range for correct device operation.
///
public System.Double DacRangeHigh { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAODACRngHigh(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACRngHigh(m_channelString, value);
}
}

/// Specifies the lower reference value for the DAC. The reference can be external or internal. External references must fall within the listed
/// range for correct device operation.
///
public System.Double DacRangeLow { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAODACRngLow(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACRngLow(m_channelString, value);
}
}

/// Specifies whether to connect the reference to ground for a DAC.
///
///
/// To determine whether this is allowed, use DacAllowConnectReferenceToGround.
/// 
public System.Boolean DacConnectReferenceToGround { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
// The driver reports this flag as a 32-bit integer. Any nonzero value reads as true. For example,
// a driver value of 2 becomes byte 1 and then true.
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
m_owner.m_pTask.GetAODACRefConnToGnd(m_channelString, out pData);
// Folding to 0 or 1 first means only zero versus nonzero matters, never the exact integer.
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// true is written as 1 and false as 0, which is the 32-bit form the driver reads back.
m_owner.m_pTask.SetAODACRefConnToGnd(m_channelString, value?1:0);
}
}

/// Indicates whether the device allows a particular DAC reference to be connected to ground.
///
public System.Boolean DacAllowConnectReferenceToGround { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
// This uses the same integer-to-bool rule: zero is false and anything else is true.
m_owner.m_pTask.GetAODACRefAllowConnToGnd(m_channelString, out pData);
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// The bool is written as 1 or 0.
m_owner.m_pTask.SetAODACRefAllowConnToGnd(m_channelString, value?1:0);
}
}

/// Specifies the source of the reference for the DAC.
///
public AODacReferenceSource DacReferenceSource { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.SourceSelection pData=(Api.Internal.SourceSelection)0;
m_owner.m_pTask.GetAODACRefSrc(m_channelString, out pData);
// DacReferenceSource and DacOffsetSource both cast from the same internal SourceSelection enum.
// Their public enums must share its numbering.
return (AODacReferenceSource)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACRefSrc(m_channelString, (Api.Internal.SourceSelection)value);
}
}

/// Specifies the source of the external reference for the DAC.
///
public System.String DacReferenceExternalSource { get{System.String s = default(System.String);
ThrowIfDisposed();
m_owner.ThrowIfNotVerified();s = default(System.String);
// The external reference source is a driver string. This code does no checking of it.
m_owner.m_pTask.GetAODACRefExtSrc(m_channelString, out s);
return s;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACRefExtSrc(m_channelString, value);
}
}

/// Specifies the value of the reference for the DAC.
///
public System.Double DacReferenceValue { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAODACRefVal(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACRefVal(m_channelString, value);
}
}

/// Specifies the source of the offset for the DAC.
///
public AODacOffsetSource DacOffsetSource { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.SourceSelection pData=(Api.Internal.SourceSelection)0;
m_owner.m_pTask.GetAODACOffsetSrc(m_channelString, out pData);
// The offset source is cast from the same SourceSelection enum as the reference source.
return (AODacOffsetSource)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACOffsetSrc(m_channelString, (Api.Internal.SourceSelection)value);
}
}

/// Specifies the source of the external offset for the DAC.
///
public System.String DacOffsetExternalSource { get{System.String s = default(System.String);
ThrowIfDisposed();
m_owner.ThrowIfNotVerified();s = default(System.String);
m_owner.m_pTask.GetAODACOffsetExtSrc(m_channelString, out s);
return s;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACOffsetExtSrc(m_channelString, value);
}
}

/// Specifies the offset for the DAC.
///
public System.Double DacOffsetValue { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAODACOffsetVal(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODACOffsetVal(m_channelString, value);
}
}

/// Specifies whether to reduce the amount of analog energy released at the output during code transitions. Enabling reglitch prevents this
/// condition by not allowing the glitch to occur. This action does not apply to all devices. For device specifications, refer to
/// the device documentation.
///
public System.Boolean ReglitchEnable { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
// Nonzero from the driver means reglitch is enabled.
m_owner.m_pTask.GetAOReglitchEnable(m_channelString, out pData);
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// The flag is stored as the integer 1 or 0.
m_owner.m_pTask.SetAOReglitchEnable(m_channelString, value?1:0);
}
}

/// Specifies the amount of delay between when a device generates a sample and the time that sample appears at the output of the device.
/// Use this property with FilterDelayUnits set to Seconds.
///
public System.Double FilterDelay { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFilterDelay(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// The value is passed through as given. How the driver reads it depends on FilterDelayUnits, which
// is documented here as needing to be Seconds.
m_owner.m_pTask.SetAOFilterDelay(m_channelString, value);
}
}

/// Specifies the representation of the filter delay value.
///
public AOFilterDelayUnits FilterDelayUnits { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.DigitalWidthUnits4 pData=(Api.Internal.DigitalWidthUnits4)0;
m_owner.m_pTask.GetAOFilterDelayUnits(m_channelString, out pData);
// The public filter-delay units are cast from the internal DigitalWidthUnits4 enum by number.
return (AOFilterDelayUnits)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFilterDelayUnits(m_channelString, (Api.Internal.DigitalWidthUnits4)value);
}
}

/// Specifies a change, in seconds, to apply to the filter delay that compensates for signal delays caused by analog
/// components.
///
public System.Double FilterDelayAdjustment { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOFilterDelayAdjustment(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAOFilterDelayAdjustment(m_channelString, value);
}
}

/// Specifies a gain adjustment to apply to the generation. This value is in terms of decibels.
///
///
/// A positive gain in this property increases the power of the output signal.
/// 
public System.Double Gain { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Double pData;
m_owner.m_pTask.GetAOGain(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// The gain is in decibels. A positive value raises output power, and no range is enforced here.
m_owner.m_pTask.SetAOGain(m_channelString, value);
}
}

/// Specifies that the generation activity uses only onboard memory on the device. If you set this property to True, the driver allocates memory
/// on the device and does not perform hardware-timed single point generations.
///
public System.Boolean UseOnlyOnBoardMemory { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
// Nonzero from the driver means only onboard memory is used.
m_owner.m_pTask.GetAOUseOnlyOnBrdMem(m_channelString, out pData);
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// The bool is stored as the integer 1 or 0.
m_owner.m_pTask.SetAOUseOnlyOnBrdMem(m_channelString, value?1:0);
}
}

/// Indicates the Advanced transfer configuration settings associated with the specified device(s).
///
public AODataTransferMechanism DataTransferMechanism { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.DataTransferMechanism pData=(Api.Internal.DataTransferMechanism)0;
m_owner.m_pTask.GetAODataXferMech(m_channelString, out pData);
// The transfer mechanism is cast from the internal enum of the same name by number.
return (AODataTransferMechanism)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODataXferMech(m_channelString, (Api.Internal.DataTransferMechanism)value);
}
}

/// Indicates the Request condition for data transfers associated with the specified device(s).
///
public AODataTransferRequestCondition DataTransferRequestCondition { get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();Api.Internal.OutputDataTransferCondition pData=(Api.Internal.OutputDataTransferCondition)0;
m_owner.m_pTask.GetAODataXferReqCond(m_channelString, out pData);
// The request condition is cast from the internal OutputDataTransferCondition enum by number.
return (AODataTransferRequestCondition)pData;
}
 set{ThrowIfDisposed();
m_owner.m_pTask.SetAODataXferReqCond(m_channelString, (Api.Internal.OutputDataTransferCondition)value);
}
}

/// Indicates the size of USB transfers for the specified device(s).
///
public System.Int64 UsbTransferRequestSize { get{ThrowIfDisposed();
// The driver holds this as a UInt32. It is exposed as Int64 so the whole unsigned range fits
// without going negative. For example, 4294967295 reads back as 4294967295, not -1.
m_owner.ThrowIfNotVerified();System.UInt32 pData;
m_owner.m_pTask.GetAOUsbXferReqSize(m_channelString, out pData);
// The UInt32 widens implicitly to Int64, so the conversion cannot overflow.
return pData;
}
 set{ThrowIfDisposed();
// The Int64 is narrowed through TypeConvert.ToUInt32 before reaching the driver. Values outside 0
// to 4294967295 depend on that conversion.
m_owner.m_pTask.SetAOUsbXferReqSize(m_channelString, Internal.TypeConvert.ToUInt32(value));
}
}

/// Indicates the maximum number of simultaneous USB transfers for the specified device(s).
///
public System.Int64 UsbTransferRequestCount { get{ThrowIfDisposed();
// This is the same UInt32-in-Int64 arrangement as UsbTransferRequestSize.
m_owner.ThrowIfNotVerified();System.UInt32 pData;
m_owner.m_pTask.GetAOUsbXferReqCount(m_channelString, out pData);
return pData;
}
 set{ThrowIfDisposed();
// The value is narrowed to UInt32 through the same TypeConvert path.
m_owner.m_pTask.SetAOUsbXferReqCount(m_channelString, Internal.TypeConvert.ToUInt32(value));
}
}

/// Specifies whether to memory map the Analog Output Channels across PXI Express controllers or bridges. If you disable memory mapping, data
/// that moves to more than one device might be skewed.
///
///
/// Enable memory mapping only if you experience skew between Analog Output Channels.
/// 
public System.Boolean MemoryMappingEnable { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
// Nonzero from the driver means memory mapping is on.
m_owner.m_pTask.GetAOMemMapEnable(m_channelString, out pData);
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// The bool is stored as the integer 1 or 0.
m_owner.m_pTask.SetAOMemMapEnable(m_channelString, value?1:0);
}
}

/// Indicates the coefficients for the polynomial the device uses to scale values from volts to the native device data type for the Analog Output
/// Channel.
///
public System.Double[] DeviceScalingCoefficients { get{System.Double[] d = default(System.Double[]);
ThrowIfDisposed();
m_owner.ThrowIfNotVerified();d = default(System.Double[]);
// The array comes from the driver as it is handed back. This getter does not copy it.
m_owner.m_pTask.GetAODevScalingCoeff(m_channelString, out d);
return d;
}
}

/// Specifies whether to enable the Enhanced Image Rejection firmware feature for the Analog Output Channel.
///
///
/// The Enhanced Image Rejection feature helps you achieve a higher level of AC gain accuracy when you are using an attenuator (less than 1) or a low gain. To achieve higher accuracy, you can set this property to True and either use AC coupling or manually enable chop mode.
/// 
public System.Boolean EnhancedImageRejectionEnable { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get{ThrowIfDisposed();
m_owner.ThrowIfNotVerified();System.Byte bool32;
System.Int32 pData;
// Nonzero from the driver means the feature is enabled.
m_owner.m_pTask.GetAOEnhancedImageRejectionEnable(m_channelString, out pData);
bool32 = pData == 0?(Byte)0:(Byte)1;
return bool32 != 0;
}
 [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
set{ThrowIfDisposed();
// The bool is stored as the integer 1 or 0.
m_owner.m_pTask.SetAOEnhancedImageRejectionEnable(m_channelString, value?1:0);
}
}}
}
namespace NationalInstruments.DAQmx.Internal { /// Describes a property of a DAQmx object through reflection.
 /// <summary>
 /// This descriptor exposes a reflected property to design-time tools. Every read and write goes
 /// through PropertyInfo on the live component, so each access reaches the getter or setter and,
 /// for channels, the driver.
 /// </summary>
 internal class DaqPropertyDescriptor : PropertyDescriptor { private PropertyInfo _pi;
 private System.String _category;
 internal DaqPropertyDescriptor(PropertyInfo pi, System.String category) : base(pi.Name, null)
{_pi = pi; _category = category;}
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
 public override Boolean CanResetValue(System.Object component)
{return false;}
 public override Object GetValue(System.Object component)
{return _pi.GetValue(component, null);}
 public override void ResetValue(System.Object component)
{}
 public override void SetValue(System.Object component, System.Object value)
{_pi.SetValue(component, value, null);}
 [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
 public override Boolean ShouldSerializeValue(System.Object component)
{return false;}
 /// <summary>
 /// The category is whatever was stored in _category. An unset field yields null.
 /// </summary>
 public override String Category=>_category;
 public override Type ComponentType=>_pi.DeclaringType;
 /// <summary>
 /// The description is the property's full type name, not documentation text.
 /// </summary>
 public override String Description=>_pi.PropertyType.FullName;
 public override Boolean DesignTimeOnly=>false;
 public override String DisplayName=>_pi.Name;
 public override Boolean IsBrowsable=>true;
 public override Boolean IsLocalizable=>false;
 /// <summary>
 /// A property with no setter, such as OutputType or Resolution, is reported as read-only.
 /// </summary>
 public override Boolean IsReadOnly=>!_pi.CanWrite;
 /// <summary>
 /// Name and DisplayName both come from the reflected name, so they always match.
 /// </summary>
 public override String Name=>_pi.Name;
 public override Type PropertyType=>_pi.PropertyType;
}
}
