using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// The result for unregistering multiple minions.
    /// </summary>
    public class UnregisterMinionsResult
    {
        /// <summary>
        /// The Job Id for deregistering multiple minions.
        /// </summary>
        public string JobId { get; set; }

        /// <summary>
        /// The list of successfully unregistered minions.
        /// </summary>
        public List<string> RemovedSystems { get; set; }

        /// <summary>
        /// The list of minions which could not be unregistered.
        /// </summary>
        public List<string> FailedSystems { get; set; }
    }
}
