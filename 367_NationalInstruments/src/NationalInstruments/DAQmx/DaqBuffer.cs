using System;
using NationalInstruments;

using System.ComponentModel;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
#pragma warning disable 1591

namespace NationalInstruments.DAQmx
{
    /// <summary>This object represents a temporary storage area for data that is transferring to or from a device.</summary>
    public class DaqBuffer : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// The task that owns this buffer. Every property reads its state through this field and
        /// requires it to be non-null.
        /// </summary>
        internal Task	m_owner;

        /// <summary>
        /// Shortcut overload that applies no filter flags.
        /// </summary>
        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            // The descriptor shares the owning task's logger.
            NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor typeDescriptor = new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);

            // Filters this type's properties against the owning task under the category name
            // "Buffer".
            typeDescriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "Buffer");

            return typeDescriptor.GetICustomTypeDescriptor(this);
        }

        /// <summary>Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            return this.GetType().Name;
        }

        /// <summary>Specifies the size of the buffer in samples per channel, which is the number available to the application computer.</summary> 
        public long InputBufferSize  
        { 
            // Getters require the task to be both not disposed and verified. Disposal is checked
            // first.
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The native value is unsigned 32-bit and is widened to long. The result is
                // therefore between 0 and 4294967295 and never negative.
                uint val__;
                m_owner.m_pTask.GetBufInputBufSize(out val__);
                return val__;
            }
            // Setters check only disposal, not verification. The long value is narrowed to
            // unsigned 32-bit by TypeConvert before it is applied.
            set
            {
                m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetBufInputBufSize(TypeConvert.ToUInt32((long)value));
            }
        }           

        /// <summary>Specifies the size in samples per channel of the buffer available onboard the device.</summary>
        public long InputOnBoardBufferSize  
        { 
            // Read-only. There is no setter for the onboard input size.
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                // Unsigned 32-bit, widened to long, so the result is never negative.
                uint val__;
                m_owner.m_pTask.GetBufInputOnbrdBufSize(out val__);
                return val__;
            }
        }           

        /// <summary>Specifies the size of the buffer in samples per channel, which is the number available to the application computer.</summary> 
        public long OutputBufferSize  
        { 
            // Same order as the input getter: disposal check, then verification, then the native
            // read.
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint val__;
                m_owner.m_pTask.GetBufOutputBufSize(out val__);
                return val__;
            }
            // Checks disposal only. The long value is converted to unsigned 32-bit before it is
            // sent.
            set
            {
                m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetBufOutputBufSize(TypeConvert.ToUInt32((long)value));
            }
        }           

        /// <summary>Specifies the size in samples per channel of the buffer available onboard the device.</summary>
        public long OutputOnBoardBufferSize  
        { 
            // Unlike the input side, the onboard output size can also be set.
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                // Read as unsigned 32-bit, so the result is between 0 and 4294967295.
                uint val__;
                m_owner.m_pTask.GetBufOutputOnbrdBufSize(out val__);
                return val__;
            }
            // Checks disposal only, then passes the value converted to unsigned 32-bit.
            set
            {
                m_owner.ThrowIfDisposed();
                m_owner.m_pTask.SetBufOutputOnbrdBufSize(TypeConvert.ToUInt32((long)value));
            }
        }           

        /// <summary>
        /// Only the owning task creates a buffer. The owner is never reassigned after this.
        /// </summary>
        internal DaqBuffer ( Task par )
        {
            m_owner = par;
        }
#pragma warning restore 1591
    }
#pragma warning restore 1591
}
