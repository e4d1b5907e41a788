using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Interface defining parameter to work with distribution lock command.
    /// </summary>
    internal interface IDistributionLockedDocumentCommandParameter
    {
        /// <summary>
        /// Gets all exising document locks.
        /// </summary>
        IEnumerable<ILockDocument> DocumentLocks { get; }
    }
}
