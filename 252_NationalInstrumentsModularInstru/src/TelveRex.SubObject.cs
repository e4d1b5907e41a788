using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events that belong to a particular group 
    /// and that the <see cref="TelveRex" /> class contains.
    /// </summary>
    /// <remarks>
    /// <para>
    /// 	The <see cref="TelveRex" /> class contains instances of the following objects:
    /// </para>
    /// <list type="bullet">
    /// <item>
    /// <term>
    /// <see cref="ScopeAcquisition" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the acquisition of data with an NI digitizer.
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <see cref="ScopeAdvanceTrigger" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the Advance trigger.
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <see cref="ScopeArmReferenceTrigger" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the Arm Reference trigger.
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <see cref="ScopeReferenceTrigger" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the Reference trigger.
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <see cref="ScopeStartTrigger" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the Start trigger.
    /// </description>
    /// </item>
    /// <item>
    /// <term>
    /// <see cref="ScopeTiming" />
    /// </term>
    /// <description>
    /// Contains properties, methods, and events to configure the sample and reference clock timing.
    /// </description>
    /// </item>
    /// </list>
    /// </remarks>
    [Browsable(false)]
    public abstract class ScopeSubObject
    {
        /// <summary>
        /// The session is never replaced after construction; all device access in derived classes
        /// goes through it.
        /// </summary>
        private TelveRex _session;
        private string _channelString;

        /// <summary>
        /// Objects that are not tied to a channel get an empty channel string by default.
        /// </summary>
        internal ScopeSubObject(TelveRex session)
            : this(session, string.Empty)
        {
        }

        /// <summary>
        /// The session is not checked for null here; a null session surfaces as an exception on the
        /// first Session access.
        /// </summary>
        internal ScopeSubObject(TelveRex session, string channelString)
        {
            _session = session;
            _channelString = channelString;
        }

        internal TelveRex Session
        {
            get
            {
                // Every member that uses Session fails at this point once the owning session is
                // disposed, before any lock is taken.
                _session.ThrowIfDisposed();
                return _session;
            }
        }

        internal string ChannelString
        {
            get
            {
                // This is read without the dispose check that Session makes, so it still works
                // after disposal.
                return _channelString;
            }
        }
    }
}
