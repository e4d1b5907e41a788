using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A class containing the event args for the probe's identifier changed status.
    /// </summary>
    public class ProbeIdentifierChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Create a new ProbeIdentifierChangedEventArg
        /// </summary>
        /// <param name="probe">The probe on which to raise the event.</param>
        /// <param name="oldIdentifier">The old identifier.</param>
        public ProbeIdentifierChangedEventArgs(Probe probe, string oldIdentifier)
        {
            Probe = probe;
            OldIdentifier = oldIdentifier;
        }

        /// <summary>
        /// Gets the probe.
        /// </summary>
        public Probe Probe { get; }

        /// <summary>
        /// Gets the old identifier.
        /// </summary>
        public string OldIdentifier { get; }
    }
}
