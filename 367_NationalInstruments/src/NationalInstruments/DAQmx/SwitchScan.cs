using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a switch scan.
    /// </summary>
#pragma warning disable CS0618
    [Obsolete("This type is obsolete.")]
    public class SwitchScan : MarshalByRefObject, IFilteredTypeDescriptor
#pragma warning restore CS0618
    {
        /// <summary>
        /// Owning task. Every property reads and writes the switch scan settings through this
        /// task's native handle, so it must be set before any member is used.
        /// </summary>
        internal Task m_owner;

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        /// <summary>
        /// Builds a descriptor that shows only the properties the filter allows for this object,
        /// using the owning task's logger and the type name "SwitchScan" as the filter category.
        /// </summary>
        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            DaqFilteredTypeDescriptor filteredTypeDescriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            filteredTypeDescriptor.Filter(filterType, filterFlags, this.GetType(), this.m_owner, @"SwitchScan");
            return filteredTypeDescriptor.GetICustomTypeDescriptor(this);
        }

        /// <summary>
        /// Converts the contents of this object to a human readable string.
        /// </summary>
        /// <returns>
        /// Human readable description of this object.
        /// </returns>
        public override string ToString()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Gets or sets a value that specifies whether a switch scan is aborted on
        /// error. If you set this property to BreakMode.None, you must manually
        /// inspect the switch scan to check for errors. Checks for end-of-list and
        /// connection destruction errors.
        /// </summary>
        public SwitchScanBreakMode BreakMode
        {
            get
            {
                // Getters check the task with ThrowIfNotVerified before they read the native
                // value, but the setter writes without that check.
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.BreakMode newValue;
                m_owner.m_pTask.GetSwitchScanBreakMode(out newValue);
                // The public and internal enums are converted by a plain cast, so their underlying
                // values must stay the same on both sides.
                return (SwitchScanBreakMode)newValue;
            }
            set
            {
                // Passes the value straight through by cast, with no range check here, so any
                // value outside the defined members goes on to the native call.
                m_owner.m_pTask.SetSwitchScanBreakMode((NationalInstruments.DAQmx.Api.Internal.BreakMode)value);
            }
        }

        /// <summary>
        /// Gets or sets the value that determines the scan repeat mode of a switch scan.
        /// </summary>
        public SwitchScanRepeatMode RepeatMode
        {
            get
            {
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.SwitchScanRepeatMode newValue;
                m_owner.m_pTask.GetSwitchScanRepeatMode(out newValue);
                return (SwitchScanRepeatMode)newValue;
            }
            set
            {
                m_owner.m_pTask.SetSwitchScanRepeatMode((NationalInstruments.DAQmx.Api.Internal.SwitchScanRepeatMode)value);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the scanning client is waiting for a
        /// valid signal to advance the switch scan. Some switch devices rely on an
        /// external signal to advance to the next entry in a switch scan. If you set
        /// BreakMode to BreakMode.None, the switch scan blocks until the signal is
        /// detected, and this property will read true. The scan can be advanced with
        /// Wait, in which case it blocks until the next entry in the scan list has been
        /// established.
        /// </summary>
        public bool IsWaitingForAdvance
        {
            // Marshals the result as a one-byte boolean.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                m_owner.ThrowIfNotVerified();
                int innerValue;
                m_owner.m_pTask.GetSwitchScanWaitingForAdv(out innerValue);
                // The native call reports an int flag. Any nonzero value counts as true.
                return (innerValue != 0) ? true : false;
            }
        }

        internal SwitchScan(Task par)
        {
            m_owner = par;
        }
    }
}
