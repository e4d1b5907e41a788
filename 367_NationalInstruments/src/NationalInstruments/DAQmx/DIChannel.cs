using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using NationalInstruments;
using NationalInstruments.DAQmx.Internal;
using ComponentModel = System.ComponentModel;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a digital input channel and its properties.
    /// </summary>
    public class DIChannel : Channel, IFilteredTypeDescriptor
    {
        #region IFilteredTypeDescriptor Members

        ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            // The descriptor filters properties both of this type and of the base channel type,
            // under the same category name.
            DaqFilteredTypeDescriptor tfrm = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            tfrm.Filter(filterType, filterFlags, GetType(), m_owner, "DIChannel");
            tfrm.Filter(filterType, filterFlags, typeof(Channel), m_owner, "DIChannel");

            return tfrm.GetICustomTypeDescriptor(this);
        }
        #endregion

        internal DIChannel(string str, Task task)
            : base(str, task)
        {
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether to invert the lines of the channel.
        /// </summary>
        public bool InvertLines
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                // Getters verify the task first so that values read back reflect its committed
                // settings; setters skip this step.
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDIInvertLines(m_channelString, out ret);
                // The driver reports the flag as an int where any nonzero value means true.
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                // Booleans are sent to the driver as 1 or 0.
                m_owner.m_pTask.SetDIInvertLines(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets the number of lines in the channel.
        /// </summary>
        public long NumberOfLines
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint val;

                m_owner.m_pTask.GetDINumLines(m_channelString, out val);

                // The unsigned count is widened to long so every value fits without changing sign.
                return (long)val;
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether filter is enabled for digital signals.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "The API uses this name, which is entirely confusing.")]
        public bool DigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDIDigFltrEnable(m_channelString, out ret);
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets minimum pulse width of lines of a DI channel.
        /// </summary>
        public double DigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double val;

                m_owner.m_pTask.GetDIDigFltrMinPulseWidth(m_channelString, out val);

                return val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigFltrMinPulseWidth(m_channelString, value);
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether BusMode filter is enabled for digital signals.
        /// </summary>
        public bool DigitalFilterEnableBusMode
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDIDigFltrEnableBusMode(m_channelString, out ret);
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigFltrEnableBusMode(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets timebase source of lines of a DI channel.
        /// </summary>
        public string DigitalFilterTimebaseSource
        {
            get
            {
                // The value is set to null before and after the checks so that a null is returned
                // if the driver leaves it unset.
                string val = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                val = null;

                m_owner.m_pTask.GetDIDigFltrTimebaseSrc(m_channelString, out val);

                return val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigFltrTimebaseSrc(m_channelString, value);
            }
        }

        /// <summary>
        /// Gets or sets frequency of timebase source of lines of a DI channel.
        /// </summary>
        public double DigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double val;

                m_owner.m_pTask.GetDIDigFltrTimebaseRate(m_channelString, out val);

                return val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigFltrTimebaseRate(m_channelString, value);
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether synchronization filter is enabled for digital signals.
        /// </summary>
        public bool DigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDIDigSyncEnable(m_channelString, out ret);
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether to tristate input or not.
        /// </summary>
        public bool Tristate
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDITristate(m_channelString, out ret);
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDITristate(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets the Logic Family for the DI channel.
        /// </summary>
        public DILogicFamily LogicFamily
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The driver's enum value is cast straight to the public enum, so the two must
                // keep the same numeric values.
                Api.Internal.LogicFamily val = (Api.Internal.LogicFamily)0;

                m_owner.m_pTask.GetDILogicFamily(m_channelString, out val);

                return (DILogicFamily)val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDILogicFamily(m_channelString, (Api.Internal.LogicFamily)value);
            }
        }

        /// <summary>
        /// Gets or sets the data transfer mechanism for the channel.
        /// </summary>
        public DIDataTransferMechanism DataTransferMechanism
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                DataTransferMechanism val = (DataTransferMechanism)0;

                m_owner.m_pTask.GetDIDataXferMech(m_channelString, out val);

                return (DIDataTransferMechanism)val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDataXferMech(m_channelString, (DataTransferMechanism)value);
            }
        }

        /// <summary>
        /// Gets or sets the condition under which the device transfers data from onboard memory to the PC.
        /// </summary>
        public DIDataTransferRequestCondition DataTransferRequestCondition
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                InputDataTransferCondition val = (InputDataTransferCondition)0;

                m_owner.m_pTask.GetDIDataXferReqCond(m_channelString, out val);

                return (DIDataTransferRequestCondition)val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIDataXferReqCond(m_channelString, (InputDataTransferCondition)value);
            }
        }

        /// <summary>
        /// Gets or sets the amount of data, in bytes, that DAQmx writes to the USB when transferring data from onboard memory of the device to the computer.
        /// </summary>
        public long UsbTransferRequestSize
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint val;

                m_owner.m_pTask.GetDIUsbXferReqSize(m_channelString, out val);

                // An unsigned value always fits in the long, so the getter needs no check.
                return val;
            }

            set
            {
                ThrowIfDisposed();
                // The long is narrowed to unsigned 32 bits before it goes to the driver; values
                // out of that range are handled by TypeConvert.
                m_owner.m_pTask.SetDIUsbXferReqSize(m_channelString, TypeConvert.ToUInt32(value));
            }
        }

        /// <summary>
        /// Gets or sets the number of data transfers to write to the USB at one time.
        /// The default value for this attribute is device-specific.
        /// In general, it is the number that allows DAQmx to efficiently transfer large amounts
        /// of data without taxing the computer's memory.
        /// </summary>
        public long UsbTransferRequestCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint val;

                m_owner.m_pTask.GetDIUsbXferReqCount(m_channelString, out val);

                return val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIUsbXferReqCount(m_channelString, TypeConvert.ToUInt32(value));
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value indicates whether to use Memory Mapping.
        /// </summary>
        public bool MemoryMappingEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int ret;
                bool val;

                m_owner.m_pTask.GetDIMemMapEnable(m_channelString, out ret);
                val = ret == 0 ? false : true;

                return val;
            }

            [param: MarshalAs(UnmanagedType.U1)]set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIMemMapEnable(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// Gets or sets the edge on which to trigger SampClk when it is active.
        /// </summary>
        public DIAcquireOn AcquireOn
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                SampleClockActiveOrInactiveEdgeSelection val = (SampleClockActiveOrInactiveEdgeSelection)0;

                m_owner.m_pTask.GetDIAcquireOn(m_channelString, out val);

                // The edge value is cast between the driver and public enums, so their numbers
                // must stay matched.
                return (DIAcquireOn)val;
            }

            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetDIAcquireOn(m_channelString, (SampleClockActiveOrInactiveEdgeSelection)value);
            }
        }
    }
}
