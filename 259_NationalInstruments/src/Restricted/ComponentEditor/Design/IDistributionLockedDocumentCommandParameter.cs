using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Command parameter that carries document locks.
    /// </summary>
    internal interface IDistributionLockedDocumentCommandParameter
    {
        /// <summary>
        /// Gets the document locks.
        /// </summary>
        IEnumerable<ILockDocument> DocumentLocks { get; }
    }
}
