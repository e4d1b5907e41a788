using System.Linq;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Utilities for working with supported events on web targets.
    /// </summary>
    public static class WebTargetEventSupport
    {
        /// <summary>
        /// These are cast to uint once so they can be compared directly with the uint event codes
        /// below.
        /// </summary>
        private const uint UserEventTypeCode = (uint)SystemEventDefinition.SystemEventID.UserEvent;
        private const uint ValueChangedEventTypeCode = (uint)SystemEventDefinition.SystemEventID.ValueChange;

        /// <summary>
        /// Determines if an event is supported from web clients.
        /// </summary>
        /// <param name="diagramEvent">Provides the event code to check for support.</param>
        /// <returns>True if the event is supported on web targets.</returns>
        public static bool IsEventSupportedOnWebTarget(IDiagramEvent diagramEvent)
        {
            // diagramEvent must not be null. Only its EventIndex is examined.
            return IsEventCodeSupported(diagramEvent.EventIndex);
        }
        /// <summary>
        /// Determines if an event is supported from web clients.
        /// </summary>
        /// <param name="eventCode">The event code to check for support.</param>
        /// <returns>True if the event code is supported on web targets.</returns>
        public static bool IsEventCodeSupported(uint eventCode)
        {
            // Periodic timer and user events are always accepted, whatever the feature toggles
            // say.
            if (eventCode == (uint)SystemEventDefinition.SystemEventID.PeriodicTimer
                || eventCode == UserEventTypeCode)
            {
                return true;
            }
            else if (HtmlControlsFeatureToggles.AreValueChangedEventsEnabled && eventCode == ValueChangedEventTypeCode)
            {
                // Value-change events count only while their feature toggle is on. With the toggle
                // off they fall through to false.
                return true;
            }
            else if (HtmlControlsFeatureToggles.IsOnlineStatusChangedEventEnabled 
                && eventCode == OnlineStatusChangedDiagramEvent.OnlineStatusChangedIndexId)
            {
                // The online status code is compared against the index the event class declares,
                // not against a SystemEventID, and it is accepted only while its toggle is on.
                return true;
            }
            // Every other code is rejected, including the toggled codes while their toggles are
            // off.
            return false;
        }
    }
}
