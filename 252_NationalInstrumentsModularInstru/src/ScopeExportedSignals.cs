/*
 * Exposes where five trigger and event signals are routed. Each property reads or writes one
 * string driver property, chosen by its property id, through GetTerminal and SetTerminal. Those
 * two helpers hold the session lock for that one call.
 */
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>Represents the terminals that the device's triggers and events are exported to.</summary>
    public sealed class ScopeExportedSignals : ScopeSubObject
    {
        /// <summary>
        /// Only the session builds this object. Every property reaches the driver through the
        /// session it is given here.
        /// </summary>
        internal ScopeExportedSignals(TelveRex session)
            : base(session)
        {
        }

        public ScopeStartTriggerExportedOutputTerminal StartTriggerOutputTerminal
        {
            get { return GetTerminal(ScopePropertyId.ExportedStartTriggerOutputTerminal); }
            set { SetTerminal(ScopePropertyId.ExportedStartTriggerOutputTerminal, value); }
        }

        public ScopeReferenceTriggerExportedOutputTerminal ReferenceTriggerOutputTerminal
        {
            get { return GetTerminal(ScopePropertyId.ExportedRefTriggerOutputTerminal); }
            set { SetTerminal(ScopePropertyId.ExportedRefTriggerOutputTerminal, value); }
        }

        public ScopeReadyForStartEventOutputTerminal ReadyForStartEventOutputTerminal
        {
            get { return GetTerminal(ScopePropertyId.ReadyForStartEventOutputTerminal); }
            set { SetTerminal(ScopePropertyId.ReadyForStartEventOutputTerminal, value); }
        }

        public ScopeReadyForReferenceEventOutputTerminal ReadyForReferenceEventOutputTerminal
        {
            get { return GetTerminal(ScopePropertyId.ReadyForRefEventOutputTerminal); }
            set { SetTerminal(ScopePropertyId.ReadyForRefEventOutputTerminal, value); }
        }

        public ScopeEndOfAcquisitionEventOutputTerminal EndOfAcquisitionEventOutputTerminal
        {
            get { return GetTerminal(ScopePropertyId.EndOfAcquisitionEventOutputTerminal); }
            set { SetTerminal(ScopePropertyId.EndOfAcquisitionEventOutputTerminal, value); }
        }

        /// <summary>The terminal types convert to and from the driver's terminal names.</summary>
        private string GetTerminal(ScopePropertyId propertyId)
        {
            // Each property read happens under the same session lock that every sub-object takes,
            // so the read is serialized with their driver calls.
            using (Session.Utility.Lock())
            {
                return Session.Properties.GetString(propertyId);
            }
        }

        private void SetTerminal(ScopePropertyId propertyId, string terminal)
        {
            // A null terminal is rejected before the lock is taken. The error names "value"
            // because callers arrive here from a property setter.
            ScopeParameterCheck.ValidateNotNull(terminal, "value");
            using (Session.Utility.Lock())
            {
                Session.Properties.SetString(propertyId, terminal);
            }
        }
    }
}
