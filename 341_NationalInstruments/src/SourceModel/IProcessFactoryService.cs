using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Encapsulates the behavior for translating between the water that is the kind space and the implementation
    /// of the kinds. This is a public interface because the logic needs to be accessible from other DLLs. However,
    /// even within the deployable, it is not part of the public API for the deployable and should not be used by
    /// support. If you have a use case that you think requires using this class, please talk to a contact in the
    /// SystemDesigner framework team.
    /// </summary>
    public interface IProcessFactoryService
    {
        /// <summary>
        /// Gets the filters defined for this process factory service. The filters are stored in order of filter evaluation.
        /// </summary>
        IEnumerable<IProcessFactoryFilter> Filters { get; }

        /// <summary>
        /// Gets the kinds that may be adopted by the specified process.
        /// </summary>
        IEnumerable<KindInfo> GetAdoptableKinds(IProcess process);

        /// <summary>
        /// Gets the cardinality of the process factory service.
        /// </summary>
        Cardinality Cardinality { get; }
    }
}
