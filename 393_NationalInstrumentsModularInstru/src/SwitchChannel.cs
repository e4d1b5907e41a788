using System;
using System.Collections.Generic;
using System.Security;

using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Defines a set of switch channels and a single switch that acts as a collection of channels.
    /// </summary>
    public sealed class SwitchChannelCollection : SwitchSubObject, Ivi.Swtch.IIviSwtchChannelCollection
    {
        #region Fields

        /// <summary>
        /// The channel list is built once, on first use, and then kept for the life of this
        /// collection; channels added to or renamed on the session later are not picked up.
        /// </summary>
        private System.Lazy<List<SwitchChannel>> _switchChannelCollection;

        #endregion

        #region Constructors

        internal SwitchChannelCollection(GaldaLor session)
            : base(session)
        {
            // Building is deferred so that creating the session does not query every channel name.
            // The default Lazy mode is thread safe, so concurrent first lookups build the list
            // only once.
            _switchChannelCollection = new Lazy<List<SwitchChannel>>(InitializeChannelCollection);
        }

        #endregion

        #region Internal Methods

        internal List<SwitchChannel> InitializeChannelCollection()
        {
            var channelList = new List<SwitchChannel>();
            // The count is read under the session lock, but the name queries below are not. Driver
            // positions are one-based, so a count of 3 produces names for positions 1, 2 and 3,
            // stored at list indexes 0, 1 and 2.
            int channelCount = this.Count;
            for (int i = 1; i <= channelCount; i++)
            {
                // An exception thrown here escapes from Lazy.Value, and Lazy caches it, so every
                // later lookup rethrows the same failure.
                var name = this.Session.Impl.GetChannelName(i);
                var switchChannel = new SwitchChannel(this.Session, name);
                channelList.Add(switchChannel);
            }
            return channelList;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets the number of channels available for this driver instance.
        /// </summary>
        /// <returns>The count of the channels available for this driver instance.</returns>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.ChannelCount)]
        public int Count
        {
            get
            {
                using (Session.Utility.Lock())
                {
                   return Session.Properties.GetInt(SwitchPropertyId.ChannelCount);
                }
            }
        }

        /// <summary>
        /// Gets the switch channel object corresponding to the specified name.
        /// </summary>
        /// <param name="name">The name of the switch channel you want.</param>
        public SwitchChannel this[string name]
        {
            get
            {
                // A null name is rejected here because the comparison below would throw a
                // NullReferenceException only if the list were empty, and would otherwise find no
                // match.
                if (name == null)
                {
                    throw SwitchExceptionBuilder.ChannelNull();
                }

                // The match ignores case and culture, so "CH1" and "ch1" return the same object.
                // If two names differ only in case, the first in driver order wins.
                var switchChannelMatch = _switchChannelCollection.Value.Find(s => s.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

                if (switchChannelMatch == null)
                {
                    // An unknown name raises the driver's out-of-range error rather than returning
                    // null, so callers never receive a missing channel.
                    throw SwitchExceptionBuilder.ChannelOutOfRange(name);
                }
                else
                {
                    return switchChannelMatch;
                }
            }
        }

        /// <summary>
        /// Gets the switch channel object corresponding to the specified zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index of the switch channel you want.</param>
        public SwitchChannel this[int index]
        {
            get
            {
                // The index is zero-based, unlike the one-based driver positions, and it is not
                // checked here; a bad index raises the list's own ArgumentOutOfRangeException.
                return _switchChannelCollection.Value[index];
            }
        }

        #endregion

        #region Interface Members

        /// <summary>
        /// Gets the suppported count of channels for this driver instance.
        /// </summary>
        int Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.Swtch.IIviSwtchChannel>.Count
        {
            [SecuritySafeCritical]
            get
            {
                // This count is read live from the driver, while the indexers and the enumerator
                // use the cached list, so the two can disagree if the driver's count changes.
                return this.Count;
            }
        }

        /// <summary>
        /// Gets the switch channel object corresponding to the specified name.
        /// </summary>
        /// <param name="name">The name of the switch channel you want.</param>
        Ivi.Swtch.IIviSwtchChannel Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.Swtch.IIviSwtchChannel>.this[string name]
        {
            [SecuritySafeCritical]
            get
            {
                return this[name];
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through this collection.
        /// </summary>
        [SecuritySafeCritical]
        IEnumerator<Ivi.Swtch.IIviSwtchChannel> IEnumerable<Ivi.Swtch.IIviSwtchChannel>.GetEnumerator()
        {
            // Enumeration walks the same cached channel objects that the indexers return, so it
            // forces the list to be built.
            return new SwitchChannelEnumerator(_switchChannelCollection.Value);
        }

        /// <summary>
        /// Returns an enumerator that can iterate through this collection.
        /// </summary>
        [SecuritySafeCritical]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Ivi.Swtch.IIviSwtchChannel>)this).GetEnumerator();
        }

        #endregion
    }

    public sealed class SwitchChannel : SwitchSubObject, Ivi.Swtch.IIviSwtchChannel
    {
        #region Fields

        private SwitchCharacteristics _characteristics;

        #endregion

        #region Constructors

        internal SwitchChannel(GaldaLor session, string switchChannelName)
            : base(session, switchChannelName)
        {
            // Each channel owns one characteristics object tied to its name, created once, and the
            // Characteristics property always returns that same instance.
            _characteristics = new SwitchCharacteristics(session, switchChannelName);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Specifies whether the channel is a source channel. \t0 = Is not a source channel \t1 = Is a source channel
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.IsSourceChannel)]
        public bool IsSourceChannel
        {
            get
            {
                // Every property read and write takes the session lock, so calls from several
                // threads reach the driver one at a time.
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.IsSourceChannel, ChannelName);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The setting is addressed by channel name, so it changes the channel on the
                    // session rather than any state held in this object.
                    Session.Properties.SetBool(SwitchPropertyId.IsSourceChannel, ChannelName, value);
                }
            }
        }

        /// <summary>
        /// Specifies whether the channel is a configuration channel. Append ! after the channel name to treat the channel as a source rather than the default value. \t0 = Is not a configuration channel \t1 = Is a configuration channel
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.IsConfigurationChannel)]
        public bool IsConfigurationChannel
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.IsConfigurationChannel, ChannelName);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.IsConfigurationChannel, ChannelName, value);
                }
            }
        }

        /// <summary>
        /// Enables or disables the sharing of analog buses in SMA switch modules.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.AnalogBusSharingEnable)]
        public bool AnalogBusSharingEnable
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.AnalogBusSharingEnable, ChannelName);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Like the role flags, bus sharing is set on this channel alone, through the
                    // channel-scoped property.
                    Session.Properties.SetBool(SwitchPropertyId.AnalogBusSharingEnable, ChannelName, value);
                }
            }
        }


        #endregion

        #region Interface Members

        /// <summary>
        /// Returns the name of the switch channel object.
        /// </summary>
        public string Name
        {
            get
            {
                return ChannelName;
            }
        }

        /// <summary>
        /// Returns a SwitchCharacteristics object which you can use to query channel characteristics. The returned object is only applicable for the channel.
        /// </summary>
        public SwitchCharacteristics Characteristics
        {
            get
            {
                return _characteristics;
            }
        }

        /// <summary>
        /// Returns a SwitchCharacteristics object which you can use to query channel characteristics. The returned object is only applicable for the channel.
        /// </summary>
        Ivi.Swtch.IIviSwtchCharacteristics Ivi.Swtch.IIviSwtchChannel.Characteristics
        {
            [SecuritySafeCritical]
            get
            {
                return this.Characteristics;
            }
        }

        /// <summary>
        /// Specifies whether the channel is a configuration channel. Appending ! to the channel name specifies a source channel instead
        /// </summary>
        bool Ivi.Swtch.IIviSwtchChannel.IsConfigurationChannel
        {
            [SecuritySafeCritical]
            get
            {
                return this.IsConfigurationChannel;
            }
            [SecuritySafeCritical]
            set
            {
                this.IsConfigurationChannel = value;
            }
        }

        /// <summary>
        /// Specifies whether the channel is a source channel. 
        /// </summary>
        bool Ivi.Swtch.IIviSwtchChannel.IsSourceChannel
        {
            [SecuritySafeCritical]
            get
            {
                return this.IsSourceChannel;
            }
            [SecuritySafeCritical]
            set
            {
                this.IsSourceChannel = value;
            }
        }
        /// <summary>
        /// Gets the name of the switch channel object.
        /// </summary>
        string Ivi.Driver.IIviRepeatedCapabilityIdentification.Name
        {
            [SecuritySafeCritical]
            get
            {
                return this.Name;
            }
        }
        #endregion
    }
}
