using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Represents a named collection of DAQmx channels.
    /// </summary>
    [DebuggerDisplay("\\{VirtualName={VirtualName}}")]
    public class Channel : MarshalByRefObject, IDisposable
    {

        bool m_disposed;

        /// <summary>
        /// Gets the name of the channel used in the DAQmx engine.
        /// </summary>
        /// <value>Returns a String containing the name of the channel.</value>
        /// <remarks>
        /// <para>
        /// This name can be used in the call to Task.AddChannel and will not
        /// conflict with channels names in other Tasks.  This prefix will
        /// restrict flexibility in adding and removing channels from tasks
        /// because the prefix is determined on channell creation and cannot
        /// changed.  Therefore, it is recommended the prefix be set to the
        /// name of the channel as it will be used in the Task.
        /// </para>
        /// </remarks>
        public string VirtualName
        {
            get
            {
                // Reads no engine state and skips ThrowIfDisposed, so it still works after Dispose
                // and from ToString.
                return ParseUtilities.CombineStringUsingRangeSyntax(m_channelString);
            }
        }

        public bool IsGlobal
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get 
            {
                ThrowIfDisposed();

                Byte returnValue;
                Int32 value;
                m_owner.m_pTask.GetChanIsGlobal(m_channelString, out value);
                // The engine reports the flag as an Int32; any nonzero value means true.
                returnValue = (0 == value)? (byte)0 : (byte)1;
                return (0 != returnValue);
            }
        }

        /// <summary>
        /// Requests whether the channel is input, output, or counter.
        /// </summary>
        public ChannelType Type
        {
            get
            {
                ThrowIfDisposed();

                // Getters make the owning task verify first; setters skip that and pass the value
                // straight to the engine.
                m_owner.ThrowIfNotVerified();

                Api.Internal.ChannelType nativeValue = 0;
                m_owner.m_pTask.GetChanType(m_channelString, out nativeValue);
                // Direct cast; the public enum values must match the native ones numerically.
                return (ChannelType)nativeValue;
            }
        }

        /// <summary>
        /// Determines the physical channels to use to create virtual channel(s).
        /// </summary>
        /// <remarks>
        /// <para>
        /// Specify one or more names of physical channels using physical
        /// channel names or port names.  You can find fixed physical channel
        /// names and names of channels available on a module by using Measurement &amp; Automation Explorer (MAX).
        /// </para>
        /// <para>
        /// You can also specify multiple physical channels by using channel range syntax as defined in the 
        /// <i>DAQmx Physical Channel Properties</i>.  For example, Dev1/ai0:2 specifies channels ai0, ai1, and ai2.
        /// </para> 
        /// </remarks>
        public string PhysicalName
        {
            get
            {
                string returnValue = null;
                
                ThrowIfDisposed();

                m_owner.ThrowIfNotVerified();

                returnValue = null;
                // Stays null if the engine call leaves the out argument untouched.
                m_owner.m_pTask.GetPhysicalChanName(m_channelString, out returnValue);

                return returnValue;
            }

            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetPhysicalChanName(m_channelString, value);
            }
        }


        /// <summary>
        /// Sets a description for this channel.
        /// <para>
        /// If you use a string, you can include additional formatting characters following the % (percent) character to format the string you specify.
        /// For example, you can pad a string to a specified length by using a formatting word, such as "%6s".
        /// To specify multiple formatting words, separate them with commas.
        /// Formatting words must appear in the order they are used in the format string.
        /// You can configure formatting words to specify field width, precision, and justification.
        /// For more information, see Format and Control Strings (C Only).
        /// </para>
        /// </summary>
        public string Description
        {
            get
            {
                string returnValue = null;
                
                ThrowIfDisposed();

                m_owner.ThrowIfNotVerified();

                returnValue = null;
                m_owner.m_pTask.GetChanDescr(m_channelString, out returnValue);

                return returnValue;
            }

            set
            {
                ThrowIfDisposed();

                m_owner.m_pTask.SetChanDescr(m_channelString, value);
            }
        }

        /// <summary>
        /// Determines how a synchronized task reacts when a device in the
        /// task loses synchronization.
        /// <para>
        /// Relevant only for devices that support high-accuracy synchronization.
        /// </para>
        /// </summary>
        public ChannelSynchronizationUnlockBehavior SynchronizationUnlockBehavior
        {
            get
            {
                ThrowIfDisposed();

                m_owner.ThrowIfNotVerified();

                Api.Internal.SyncUnlockBehavior nativeValue = 0;
                m_owner.m_pTask.GetChanSyncUnlockBehavior(m_channelString, out nativeValue);
                return (ChannelSynchronizationUnlockBehavior)nativeValue;
            }

            set
            {
                ThrowIfDisposed();

                // Cast straight to the native enum with no range check, so undefined values reach
                // the engine as given.
                m_owner.m_pTask.SetChanSyncUnlockBehavior(m_channelString, (Api.Internal.SyncUnlockBehavior)value);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool MSeriesLegacyCompatibility
        {
            [return:MarshalAs(UnmanagedType.U1)]
            get 
            {
                ThrowIfDisposed();

                m_owner.ThrowIfNotVerified();

                Byte returnValue;
                Int32 value;
                m_owner.m_pTask.GetMSeriesLegacyCompatibility(m_channelString, out value);
                returnValue = (0 == value)? (byte)0 : (byte)1;
                return (0 != returnValue);
            }

            [param:MarshalAs(UnmanagedType.U1)]
            set 
            {
                ThrowIfDisposed();

                // The engine takes the flag as an Int32: 1 for true, 0 for false.
                m_owner.m_pTask.SetMSeriesLegacyCompatibility(m_channelString, value ? 1 : 0);
            }
        }

        /// <summary>
        /// A channel is just this name string and its owning task; every property reads or writes
        /// through the task with this string.
        /// </summary>
        internal string m_channelString;
        internal Task m_owner;

        /// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>Returns a String representation of the channel.</returns>
        public override string ToString()
        {
            ThrowIfDisposed();

            return String.Format(CultureInfo.InvariantCulture, "{0}: VirtualName={1}", this.GetType().Name, VirtualName);
        }

        /// <summary>
        /// Only this object's flag is checked; a disposed owning task is not detected here.
        /// </summary>
        private protected void ThrowIfDisposed()
        {
            if (m_disposed)
                throw new ObjectDisposedException("Channel");
        }
        
        internal Channel(string str, Task task)
        {
            m_channelString = str;
            m_owner = task;
        }

        /// <summary>
        /// Called to undo a channel whose creation failed; see the Impl below for how errors are
        /// handled.
        /// </summary>
        internal void RollbackFailedChannelCreations() 
        {
            RollbackFailedChannelCreationsImpl(m_owner, m_channelString);
        }

        /// <summary>
        /// Both paths end in OnDispose_, which only sets the flag; no engine resources are freed
        /// and the channel stays in the task.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Release unmanaged resources.
                OnDispose();
            }
            else
            {
                // Release unmanaged resources.
                OnDispose_();
            }
        }

        private void OnDispose()
        {
            OnDispose_();
        }

        private void OnDispose_()
        {
            // Repeated Dispose calls are harmless, as the flag is only ever set once.
            if (!m_disposed)
            {
                m_disposed = true;
            }
        }
        
        private static void RollbackFailedChannelCreationsImpl
        (
            Task owner, 
            string channelString
        )
        {
            // Rollback is best effort: any failure while disabling is swallowed, so the original
            // creation error stays the one reported.
            try
            {
                owner.m_pTask.InternalDisableChannel(channelString);
            }
            catch(System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Disposes of any resources used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The class declares no finalizer, so this only matters for derived types that add
            // one.
            System.GC.SuppressFinalize(this);
        }
    }
}
