using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.UserAccount.ClientAdapter;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Shared part, so every GetFrom caller gets the same instance and sees the same
    /// MarketSegmentChanged subscribers.
    /// </summary>
    [Export(typeof(MarketSegmentPreference))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MarketSegmentPreference
    {
        internal const string MarketSegmentName = "MarketSegment";
        private const string TimestampName = "DateTime";
        private const string ProfileIdName = "ProfileId";
        private const string NoUserProfile = "[no profile]";

        /// <summary>
        /// Event raised when MarketSegment preference is changed.
        /// </summary>
        internal event EventHandler<MarketSegmentChangedEventArgs> MarketSegmentChanged;

        /// <summary>
        /// The <see cref="MarketSegmentOption"/> if specified in the user preferences; otherwise, <see cref="MarketSegmentOption.Unspecified"/>.
        /// </summary>
        internal MarketSegmentOption MarketSegment
        {
            get
            {
                // An absent or unparsable stored value reads as Unspecified, never as an error.
                var isValid = Enum.TryParse(PreferencesHelper.GetPreference(typeof(MarketSegmentPreference), MarketSegmentName, string.Empty), out MarketSegmentOption marketSegment);
                return isValid ? marketSegment : MarketSegmentOption.Unspecified;
            }
            set
            {
                // The old value is read first so the event carries both; assigning the current
                // value writes nothing, keeps the old timestamp and raises no event.
                var oldMarketSegment = MarketSegment;
                if (oldMarketSegment != value)
                {
                    SetMarketSegmentPreference(value);
                    OnMarketSegmentChanged(oldMarketSegment, value);
                }
            }
        }

        /// <summary>
        /// Returns the shared instance of <see cref="MarketSegmentPreference"/>.
        /// </summary>
        internal static MarketSegmentPreference GetFrom(ICompositionHost host)
        {
            return host.GetSharedExportedValueOrDefault<MarketSegmentPreference>();
        }

        /// <summary>
        /// Sets the MarketSegment and the timestamp preferences in the user preferences. It also sets the UserAccount profile ID (if available) or '[no profile]' to the preferences
        /// </summary>
        /// <param name="marketSegment">Selected Market Segment.</param>
        private static void SetMarketSegmentPreference(MarketSegmentOption marketSegment)
        {
            var credentials = AccountVerifier.Instance?.AppCredentials;
            // A profile id is stored only for valid credentials; otherwise the "[no profile]"
            // marker is stored.
            var profileId = credentials?.IsValid == true ? credentials.ProfileId : NoUserProfile;
            // Three separate writes under the same owning type; the timestamp is UTC.
            PreferencesHelper.SetPreference(typeof(MarketSegmentPreference), MarketSegmentName, marketSegment.ToString());
            PreferencesHelper.SetPreference(typeof(MarketSegmentPreference), TimestampName, DateTime.UtcNow);
            PreferencesHelper.SetPreference(typeof(MarketSegmentPreference), ProfileIdName, profileId);
        }

        /// <summary>
        /// Returns true if the user preferences have a value set for the market segment
        /// </summary>
        internal bool IsSet
        {
            get
            {
                // Re-reads and re-parses the stored preference on every call.
                return MarketSegment != MarketSegmentOption.Unspecified;
            }
        }

        private void OnMarketSegmentChanged(MarketSegmentOption oldMarketSegment, MarketSegmentOption newMarketSegment)
        {
            var args = new MarketSegmentChangedEventArgs(oldMarketSegment, newMarketSegment);
            // The sender is null rather than this instance, so handlers must rely on the event
            // data.
            MarketSegmentChanged?.Invoke(null, args);
        }
    }

    /// <summary>
    /// The event data for <see cref="MarketSegmentPreference.MarketSegmentChanged"/>.
    /// </summary>
    internal class MarketSegmentChangedEventArgs : EventArgs
    {
        internal MarketSegmentOption OldMarketSegment { get; }

        internal MarketSegmentOption NewMarketSegment { get; }

        internal MarketSegmentChangedEventArgs(MarketSegmentOption oldMarketSegment, MarketSegmentOption newMarketSegment)
        {
            OldMarketSegment = oldMarketSegment;
            NewMarketSegment = newMarketSegment;
        }
    }
}
