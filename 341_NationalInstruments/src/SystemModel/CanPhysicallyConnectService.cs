using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Implementation of an <see cref="ICanPhysicallyConnectService"/> that indicates that it can physically connect to any ports who
    /// have the kind specified in the constructor.
    /// </summary>
    public class CanPhysicallyConnectService : ICanPhysicallyConnectService
    {
        /// <summary>
        /// The kinds sequence is stored as given, not copied, and is enumerated again on each
        /// CanConnect call.
        /// </summary>
        public CanPhysicallyConnectService(IEnumerable<KindInfo> kindsItCanConnectTo, bool canBranch)
        {
            KindsItCanConnectTo = kindsItCanConnectTo;
            CanBranch = canBranch;
        }

        /// <inheritdoc cref="ICanPhysicallyConnectService.KindsItCanConnectTo" />
        public IEnumerable<KindInfo> KindsItCanConnectTo { get; private set; }

        /// <inheritdoc cref="ICanPhysicallyConnectService.CanBranch" />
        public bool CanBranch { get; private set; }

        /// <inheritdoc />
        public bool CanConnect(KindInfo kindOfOtherPort)
        {
            // The match works in both directions: the other port's kind may derive from a listed
            // kind, or a listed kind may derive from it. An empty list connects to nothing.
            return KindsItCanConnectTo.Any(
                kind =>
                    kindOfOtherPort.IsKind(kind)
                    || kind.IsKind(kindOfOtherPort));
        }
    }
}
