/*
 * Presents a counter output channel of a task as a set of properties, each backed by a Get or Set
 * call on the owner task's m_pTask with this channel's m_channelString. Nothing is cached, so
 * every read queries the task again. Every accessor first calls ThrowIfDisposed; getters then also
 * call m_owner.ThrowIfNotVerified, while setters skip that call. Values are converted at the
 * boundary: internal enums are cast to and from public enums by number, UInt32 counts are exposed
 * as Int64, and int flags become bool. The filtered type descriptor methods build a descriptor
 * over both this class and the Channel base.
 */
namespace NationalInstruments.DAQmx
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    using NationalInstruments.DAQmx.Internal;
    
#pragma warning disable 1591  // Disable xml comment warnings
    /// <summary>
    /// Relies on the inherited m_owner and m_channelString; IFilteredTypeDescriptor lets property
    /// browsers obtain a filtered view of its properties.
    /// </summary>
    public class COChannel: Channel, IFilteredTypeDescriptor
    {
        /// <summary>
        /// Applies no filter flags by forwarding PropertyFilterFlags.None to the two-argument
        /// overload; the cast is needed because that overload is an explicit interface
        /// implementation.
        /// </summary>
        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }
        
        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            // A fresh descriptor is built on each call, using the owner task's logger.
            DaqFilteredTypeDescriptor filteredTypeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            // Filters on the runtime type first, which may be a subclass, and then on the Channel
            // base type, both under the name "COChannel"; the returned descriptor wraps this
            // instance.
            filteredTypeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "COChannel");
                        filteredTypeDescriptor.Filter(filterType, filterFlags, typeof(NationalInstruments.DAQmx.Channel), m_owner, "COChannel");
                        return filteredTypeDescriptor.GetICustomTypeDescriptor(this);
        }
        /// <summary>
        /// Internal, so only this assembly creates instances; the channel string and owning task go
        /// straight to the Channel base.
        /// </summary>
        internal COChannel(string str, Task task) : base(str, task)
        {
        }
        
        
        public COOutputType OutputType
        {
            get
            {
                // The disposal check comes before the verification call, and both come before the
                // task is queried.
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.COOutputType data = (NationalInstruments.DAQmx.Api.Internal.COOutputType)0;

                m_owner.m_pTask.GetCOOutputType(m_channelString, out data);
                // The internal value is cast to the public COOutputType by number, so both enums
                // must keep matching underlying values; this property has no setter.
                return (COOutputType)data;
            }
        }
        
        public COPulseIdleState PulseIdleState
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Level1 data = (NationalInstruments.DAQmx.Api.Internal.Level1)0;

                m_owner.m_pTask.GetCOPulseIdleState(m_channelString, out data);
                return (COPulseIdleState)data;
            }
            set
            {
                ThrowIfDisposed();
                // The public value is cast to the internal Level1 by number; this code does not
                // check that it is a defined member.
                NationalInstruments.DAQmx.Api.Internal.Level1 data = (NationalInstruments.DAQmx.Api.Internal.Level1)value;

                m_owner.m_pTask.SetCOPulseIdleState(m_channelString, data);
            }
        }
        
        public String PulseTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                

                // Returns whatever string the task call writes into data.
                m_owner.m_pTask.GetCOPulseTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                // The value, null included, is passed to the task unchanged; no check happens
                // here.
                m_owner.m_pTask.SetCOPulseTerm(m_channelString, value);
            }
        }
        
        public COPulseTimeUnits PulseTimeUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // TimeUnits2 and COPulseTimeUnits are cast to each other by number in both
                // directions, so their member values must line up.
                NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits2)0;

                m_owner.m_pTask.GetCOPulseTimeUnits(m_channelString, out data);
                return (COPulseTimeUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits2)value;

                m_owner.m_pTask.SetCOPulseTimeUnits(m_channelString, data);
            }
        }
        
        public double PulseHighTime
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                // The double is returned exactly as the task reports it; this property does no
                // scaling.
                m_owner.m_pTask.GetCOPulseHighTime(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                // No range check here: negative, zero, infinite or NaN values all reach the task
                // as given.
                m_owner.m_pTask.SetCOPulseHighTime(m_channelString, value);
            }
        }
        
        public double PulseLowTime
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOPulseLowTime(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOPulseLowTime(m_channelString, value);
            }
        }
        
        public double PulseTimeInitialDelay
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOPulseTimeInitialDelay(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOPulseTimeInitialDelay(m_channelString, value);
            }
        }
        
        public double PulseDutyCycle
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOPulseDutyCyc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                // The duty cycle is forwarded unchecked, like the other double setters in this
                // class.
                m_owner.m_pTask.SetCOPulseDutyCyc(m_channelString, value);
            }
        }
        
        public COPulseFrequencyUnits PulseFrequencyUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data = (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2)0;

                // FrequencyUnits2 and COPulseFrequencyUnits are cast to each other by number, as
                // with the time units above.
                m_owner.m_pTask.GetCOPulseFreqUnits(m_channelString, out data);
                return (COPulseFrequencyUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data = (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2)value;

                m_owner.m_pTask.SetCOPulseFreqUnits(m_channelString, data);
            }
        }
        
        public double PulseFrequency
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOPulseFreq(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOPulseFreq(m_channelString, value);
            }
        }
        
        public double PulseFrequencyInitialDelay
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOPulseFreqInitialDelay(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOPulseFreqInitialDelay(m_channelString, value);
            }
        }
        
        public Int64 PulseHighTicks
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The task reports the tick count as UInt32, and the return widens it implicitly
                // to Int64, so the full range 0 to 4294967295 comes back without wrapping.
                UInt32 data;

                m_owner.m_pTask.GetCOPulseHighTicks(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The Int64 is narrowed with TypeConvert.ToUInt32 because the task call takes a
                // UInt32; values from 0 to 4294967295 fit, and anything outside that range is
                // handled by TypeConvert.ToUInt32.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOPulseHighTicks(m_channelString, data);
            }
        }
        
        public Int64 PulseLowTicks
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOPulseLowTicks(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // Same narrowing as PulseHighTicks, through TypeConvert.ToUInt32.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOPulseLowTicks(m_channelString, data);
            }
        }
        
        public Int64 PulseTicksInitialDelay
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOPulseTicksInitialDelay(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // Same narrowing as the other tick setters.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOPulseTicksInitialDelay(m_channelString, data);
            }
        }
        
        public String CounterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                

                // Returns the timebase source string exactly as the task writes it.
                m_owner.m_pTask.GetCOCtrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseSrc(m_channelString, value);
            }
        }
        
        public double CounterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOCtrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseRate(m_channelString, value);
            }
        }
        
        public COCounterTimebaseActiveEdge CounterTimebaseActiveEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // Edge1 and COCounterTimebaseActiveEdge are cast to each other by number, so their
                // values must stay in step.
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1)0;

                m_owner.m_pTask.GetCOCtrTimebaseActiveEdge(m_channelString, out data);
                return (COCounterTimebaseActiveEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1)value;

                m_owner.m_pTask.SetCOCtrTimebaseActiveEdge(m_channelString, data);
            }
        }
        
        public bool CounterTimebaseDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The task reports the flag as an int; any nonzero value becomes true, so o = 2
                // yields returnValue 1 and the getter returns true, while only 0 yields false.
                byte returnValue;
                { int o;
                
                m_owner.m_pTask.GetCOCtrTimebaseDigFltrEnable(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
            // The bool parameter marshals as one byte across interop; the setter sends 1 for true
            // and 0 for false.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        public double CounterTimebaseDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOCtrTimebaseDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                // The minimum pulse width goes to the task unchecked.
                m_owner.m_pTask.SetCOCtrTimebaseDigFltrMinPulseWidth(m_channelString, value);
            }
        }
        
        public String CounterTimebaseDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                

                m_owner.m_pTask.GetCOCtrTimebaseDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        public double CounterTimebaseDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double data;

                m_owner.m_pTask.GetCOCtrTimebaseDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseDigFltrTimebaseRate(m_channelString, value);
            }
        }
        
        public bool CounterTimebaseDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                m_owner.m_pTask.GetCOCtrTimebaseDigSyncEnable(m_channelString, out o);
                // Same nonzero-is-true mapping as the digital filter enable flag.
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOCtrTimebaseDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        /// <summary>
        /// Read-only; the UInt32 count from the task is widened to Int64, so it is never negative.
        /// </summary>
        public Int64 Count
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOCount(m_channelString, out data);
                return data;
            }
        }
        
        public COOutputState OutputState
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // Reuses the internal Level1 enum from PulseIdleState but casts it to a different
                // public enum, COOutputState, by number; this property is read-only.
                NationalInstruments.DAQmx.Api.Internal.Level1 data = (NationalInstruments.DAQmx.Api.Internal.Level1)0;

                m_owner.m_pTask.GetCOOutputState(m_channelString, out data);
                return (COOutputState)data;
            }
        }
        
        public Int64 AutoIncrementCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOAutoIncrCnt(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The auto-increment count is narrowed to UInt32 through TypeConvert.ToUInt32
                // before the task call.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOAutoIncrCnt(m_channelString, data);
            }
        }
        
        public Int64 CounterTimebaseMasterTimebaseDivisor
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOCtrTimebaseMasterTimebaseDiv(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The divisor is narrowed to UInt32 the same way; zero is not rejected here.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOCtrTimebaseMasterTimebaseDiv(m_channelString, data);
            }
        }
        
        public bool PulseDone
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                // Read-only flag from the task, where any nonzero int reads as true.
                m_owner.m_pTask.GetCOPulseDone(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
        }
        
        public bool EnableInitialDelayOnRetrigger
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                m_owner.m_pTask.GetCOEnableInitialDelayOnRetrigger(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();

                // true is sent as 1 and false as 0, matching the int form the getter reads.
                m_owner.m_pTask.SetCOEnableInitialDelayOnRetrigger(m_channelString, value ? 1 : 0);
            }
        }
        
        public COConstrainedGenerationMode ConstrainedGenerationMode
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // ConstrainedGenMode and COConstrainedGenerationMode are cast to each other by
                // number in both directions.
                NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data = (NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode)0;

                m_owner.m_pTask.GetCOConstrainedGenMode(m_channelString, out data);
                return (COConstrainedGenerationMode)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data = (NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode)value;

                m_owner.m_pTask.SetCOConstrainedGenMode(m_channelString, data);
            }
        }
        
        public bool UseOnlyOnBoardMemory
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                // The int flag from the task maps to bool, with nonzero reading as true.
                m_owner.m_pTask.GetCOUseOnlyOnBrdMem(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOUseOnlyOnBrdMem(m_channelString, value ? 1 : 0);
            }
        }
        
        public CODataTransferMechanism DataTransferMechanism
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // DataTransferMechanism and CODataTransferMechanism are cast by number, so a new
                // member must use the same value in both enums.
                NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data = (NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism)0;

                m_owner.m_pTask.GetCODataXferMech(m_channelString, out data);
                return (CODataTransferMechanism)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data = (NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism)value;

                m_owner.m_pTask.SetCODataXferMech(m_channelString, data);
            }
        }
        
        public CODataTransferRequestCondition DataTransferRequestCondition
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The internal OutputDataTransferCondition enum is cast by number to the public
                // CODataTransferRequestCondition, whose name differs.
                NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data = (NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition)0;

                m_owner.m_pTask.GetCODataXferReqCond(m_channelString, out data);
                return (CODataTransferRequestCondition)data;
            }
            set
            {
                ThrowIfDisposed();
                NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data = (NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition)value;

                m_owner.m_pTask.SetCODataXferReqCond(m_channelString, data);
            }
        }
        
        public Int64 UsbTransferRequestSize
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOUsbXferReqSize(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The request size is narrowed to UInt32 through TypeConvert.ToUInt32 before the
                // task call.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOUsbXferReqSize(m_channelString, data);
            }
        }
        
        public Int64 UsbTransferRequestCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOUsbXferReqCount(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The request count is narrowed to UInt32 the same way as the request size.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOUsbXferReqCount(m_channelString, data);
            }
        }
        
        public bool MemoryMappingEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                // Any nonzero int from the task reads as true.
                m_owner.m_pTask.GetCOMemMapEnable(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetCOMemMapEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        public Int64 Prescaler
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                UInt32 data;

                m_owner.m_pTask.GetCOPrescaler(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The prescaler is narrowed to UInt32 through TypeConvert.ToUInt32; this code does
                // not check that the value is one the hardware accepts.
                UInt32 data = TypeConvert.ToUInt32(value);

                m_owner.m_pTask.SetCOPrescaler(m_channelString, data);
            }
        }
        
        public bool ReadyForNewValue
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                byte returnValue;
                { int o;
                
                // Read-only; each read queries the task again, so the result can change between
                // two reads with no call in between.
                m_owner.m_pTask.GetCORdyForNewVal(m_channelString, out o);
                returnValue = o == 0 ? (byte) 0 : (byte) 1; }
                return returnValue != 0;
            }
        }
    }
#pragma warning restore 1591
}
#pragma warning restore 1573
