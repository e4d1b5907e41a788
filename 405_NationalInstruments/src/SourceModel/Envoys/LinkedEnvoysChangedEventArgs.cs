using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The envoys linked to a definition changed: which, and why.
    /// </summary>
    public class LinkedEnvoysChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        /// <param name="linkedEnvoys">The changed envoys.</param>
        /// <param name="reason">Why they changed.</param>
        public LinkedEnvoysChangedEventArgs(IEnumerable<Envoy> linkedEnvoys, LinkedEnvoysChangedReason reason)
        {
            LinkedEnvoys = linkedEnvoys;
            Reason = reason;
        }

        /// <summary>Gets the changed envoys.</summary>
        public IEnumerable<Envoy> LinkedEnvoys { get; }

        /// <summary>Gets why they changed.</summary>
        public LinkedEnvoysChangedReason Reason { get; }
    }
}
