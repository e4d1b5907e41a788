using System;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): what 309's diagram flag managers read of a change of the project's link index.

    /// <summary>
    /// The envoy whose link changed, and why (<see cref="Project.LinkedEnvoysUpdated"/>).
    /// </summary>
    public class LinkedEnvoysUpdatedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="LinkedEnvoysUpdatedEventArgs"/> class.</summary>
        /// <param name="associatedEnvoy">The envoy linked or unlinked.</param>
        /// <param name="reason">Why.</param>
        public LinkedEnvoysUpdatedEventArgs(Envoy associatedEnvoy, LinkedEnvoysUpdatedReason reason)
        {
            AssociatedEnvoy = associatedEnvoy;
            Reason = reason;
        }

        /// <summary>Gets the envoy linked or unlinked.</summary>
        public Envoy AssociatedEnvoy { get; }

        /// <summary>Gets why the links changed.</summary>
        public LinkedEnvoysUpdatedReason Reason { get; }
    }
}
