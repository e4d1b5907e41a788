/*
 * Holds the session and channel name shared by a subobject, and hands the session out only while
 * that session is not disposed.
 */
using System;

using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Abstract base class for subobjects.
    /// </summary>
    public abstract class SwitchSubObject
    {
        private GaldaLor _session;
        private String _channelName;

        /// <summary>
        /// Gets the session association.
        /// </summary>
        internal GaldaLor Session
        {
            get
            {
                // Every access checks for disposal, so a subobject kept after its session is
                // disposed throws instead of returning the disposed session.
                if (_session.IsDisposed) 
                    throw SwitchExceptionBuilder.ObjectDisposedException();
                else
                    return _session;
            }
        }

        internal String ChannelName
        {
            get
            {
                return _channelName;
            }
        }

        /// <summary>
        /// Subobjects not tied to a channel get an empty channel name.
        /// </summary>
        internal SwitchSubObject(GaldaLor session)
            : this(session, String.Empty)
        {
        }

        internal SwitchSubObject(GaldaLor session, String channelName)
        {
            _session = session;
            _channelName = channelName;
        }

    }
}
