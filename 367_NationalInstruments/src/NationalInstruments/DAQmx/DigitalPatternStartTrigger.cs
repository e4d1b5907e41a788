using System;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Provides access to the properties and methods sensible for a digital pattern start trigger.
    /// </summary>
    public partial class DigitalPatternStartTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// All reads and writes go to the owning task, so this object only forwards and keeps no
        /// pattern or source state itself.
        /// </summary>
        internal Task m_owner;

        #region Filtered Type Descriptor Members

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(
             PropertyFilterType filterType,
             PropertyFilterFlags filterFlags)
        {           
            DaqFilteredTypeDescriptor descriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            // The literal must match the class name used by the filter; a mismatch exposes the
            // wrong property set.
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "DigitalPatternStartTrigger");
            return descriptor.GetICustomTypeDescriptor(this);
        }

        #endregion Filtered Type Descriptor Members

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        /// <summary>
        /// Gets and sets the physical channels to use for the digital source.
        /// </summary>
        public string Source
        {
            get
            {
                string val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(string);
                val = null;
                #endregion

                // The source is only read after the disposal and verification checks, so an
                // unverified task throws before reaching the driver.
                m_owner.m_pTask.GetDigPatternStartTrigSrc(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetDigPatternStartTrigSrc(value);
            }
        }

        /// <summary>
        /// Gets and sets a string (made up of the characters "0,"1," and "X") specifying
        /// the value for each line and when to pause or trigger. Valid characters include:
        /// "0" (Low), "1" (High), and "X" (Don't Care). Each character in this string corresponds
        /// to one of the lines specified. A semi-colon (;) can be added to the string to separate
        /// digital samples. Samples are filled in from right to left. For example, if you are
        /// viewing your data in a list, the right most sample is the first sample in the list.
        /// </summary>
        public string Pattern
        {
            get
            {
                string val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(string);
                val = null;
                #endregion

                m_owner.m_pTask.GetDigPatternStartTrigPattern(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // The pattern string is handed through unchanged; this layer does not check its
                // characters or that its length matches the number of lines.
                m_owner.m_pTask.SetDigPatternStartTrigPattern(value);
            }
        }

        /// <summary>
        /// Gets and sets a value that specifies when the start trigger controls data transfer.
        /// </summary>
        public DigitalPatternStartTriggerCondition Condition
        {
            get
            {
                DigitalPatternCondition1 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(DigitalPatternCondition1);
                #endregion

                m_owner.m_pTask.GetDigPatternStartTrigWhen(out val);

                return (DigitalPatternStartTriggerCondition)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // The cast relies on the public and internal condition enums sharing the same
                // numeric values.
                m_owner.m_pTask.SetDigPatternStartTrigWhen((DigitalPatternCondition1)value);    
            }
        }

        internal DigitalPatternStartTrigger(Task par)
        {
            m_owner = par;
        }
    }
}
