using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Represents an object that wants to provide connection endpoints and handle the connection between its
    /// endpoints and other endpoints.
    /// </summary>
    /// <remarks>
    /// This object should be designed to be lazily instantiated and memoized, similar to ConnectionComponent aggregation services.
    /// </remarks>
    internal abstract class ConnectionFacilitator
    {
        /// <summary>
        /// An escape value for connection facilitators to use if they need local context for calculations
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// Creates a set of connection endpoints supplied by this object's pin views
        /// </summary>
        /// <returns>A set of connection endpoints.</returns>
        public abstract IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints();

        /// <summary>
        /// Creates potential cable information for all the permutations of sources compared against targets.
        /// Indicates compatibility between the cable source's connectors and each target.
        /// </summary>
        /// <param name="sourceCableFacilitators">Source cables to determine compatibility from</param>
        /// <param name="potentialTargetFacilitators">Source cables to determine compatibility to</param>
        /// <returns>A set of potential connection information for each possible connector and role
        /// that each pairing of cable to target could represent in the system model.</returns>
        /// <remarks>
        /// For cable to cable connections, assumes the connections are symmetrical, i.e. for sources S and targets T,
        /// there is no need to calculate both S -> T and T -> S because they will both have the same local/remote connector results.
        /// The question of "from" and "to" is often ambiguous for a cabling situation, since both the cable and its target could
        /// reasonably be considered the dragged item.
        /// </remarks>
        public static IEnumerable<PotentialConnectionInfo> CalculateValidConnectionsToEachTarget(IEnumerable<ConnectionFacilitator> sourceCableFacilitators, IEnumerable<ConnectionFacilitator> potentialTargetFacilitators)
        {
            // The source combinations are materialized once because every target endpoint is
            // checked against all of them; left lazy, each facilitator would rebuild its endpoints
            // per target.
            var potentialSourceEndpointCombinations = GenerateSourceEndpointCombinations(sourceCableFacilitators).ToList();

            // Pairs that fail the branch or mutual connect checks are dropped, so a target with no
            // compatible endpoint contributes nothing rather than an empty entry.
            return potentialTargetFacilitators.SelectMany(t => t.CreateFacilitatorEndpoints())
                .SelectMany(ep => GetPotentialConnectionInfo(potentialSourceEndpointCombinations, ep));
        }

        /// <summary>
        /// Given a range of cable facilitators, find the 'source' possibilities to connect to the target facilitator
        /// </summary>
        private static IEnumerable<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> GenerateSourceEndpointCombinations(IEnumerable<ConnectionFacilitator> sourceConnectionFacilitators)
        {
            // With a single source cable, each of its endpoints is an alternative one-element
            // source, so a target may match any one of them.
            if (sourceConnectionFacilitators.HasExactly(1))
            {
                // Return each endpoint as its own 1-length source
                // This may include CarrierTransport endpoints, for example.
                // Since the source collection is of multiple cables, create a "source"
                // for each one (each in a collection of one), since we are figuring out
                // the branching on the target cable.
                // Other collections of collections will be handled by the rest of the logic in this class.
                return sourceConnectionFacilitators.First().CreateFacilitatorEndpoints()
                    .Select(ep => new[] { ep });
            }

            // If there's more than one source, initially assume conservatively
            // that the cables are not branching; simple case for now, which
            // could potentially be expanded to consider existing branches as sources.

            // Get one facilitator endpoint from each source cable.
            // Since the current branching must be only 1, create an
            // enumerable containing a list of that set of endpoints.
            return EnumerableHelper.ToEnumerable(
                sourceConnectionFacilitators
                    .Select(f => f.CreateFacilitatorEndpoints().FirstOrDefault())
                    .Where(ep => ep != null)
                    .ToList());
        }

        /// <summary>
        /// Yields one info per source combination that passes the checks, so one target endpoint
        /// can appear several times with different sources.
        /// </summary>
        private static IEnumerable<PotentialConnectionInfo> GetPotentialConnectionInfo(IReadOnlyCollection<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> sourceCombinations, ConnectionFacilitatorEndpoint targetEndpoint)
        {
            return from s in sourceCombinations
                   where CanSourceEndpointsConnectToTarget(s, targetEndpoint)
                   select new PotentialConnectionInfo(s, targetEndpoint);
        }

        /// <summary>
        /// The branch rule runs first so incompatible branches are rejected before any per-endpoint
        /// CanConnect calls.
        /// </summary>
        private static bool CanSourceEndpointsConnectToTarget(IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceEndpoints, ConnectionFacilitatorEndpoint targetEndpoint)
        {
            return ConnectionWouldOnlyCreateValidBranch(sourceEndpoints, targetEndpoint)
                && sourceEndpoints.All(s => CanEndpointsConnect(s, targetEndpoint));
        }

        /// <summary>
        /// A branch is valid only when both the target and every source endpoint support branched
        /// cables; zero or one source never counts as a branch.
        /// </summary>
        private static bool ConnectionWouldOnlyCreateValidBranch(IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceEndpoints, ConnectionFacilitatorEndpoint targetEndpoint)
        {
            // If there's 1 or fewer sources, it's not a branch
            if (sourceEndpoints.Count <= 1)
            {
                // An empty source set also lands here, and All over no sources then yields true in
                // the caller.
                return true;
            }

            // If it is a branch, the target must support branching *and* all the "sources"
            // must support branching (currently branches are always 1 "leaf" to some set of "branches").
            if (targetEndpoint.SupportsBranchedCables)
            {
                return sourceEndpoints.All(x => x.SupportsBranchedCables);
            }

            // Several sources against a target without branch support would form a branch it
            // cannot hold.
            return false;
        }

        /// <summary>
        /// Both directions must agree, since either endpoint may reject the other; a one-sided
        /// check would accept pairs the other side refuses.
        /// </summary>
        private static bool CanEndpointsConnect(ConnectionFacilitatorEndpoint a, ConnectionFacilitatorEndpoint b)
        {
            return a.CanConnect(b) && b.CanConnect(a);
        }

        /// <summary>
        /// Determines which of the potential targets have at least one endpoint that the cable sources can connect to.
        /// </summary>
        /// <param name="sourceCableFacilitators">Source cables to determine compatibility from</param>
        /// <param name="potentialTargetFacilitators">Source cables to determine compatibility to</param>
        /// <returns>The target facilitators that are compatible with the sources.</returns>
        /// <remarks>
        /// For cable to cable connections, assumes the connections are symmetrical, i.e. for sources S and targets T,
        /// there is no need to calculate both S -> T and T -> S because they will both have the same local/remote connector results.
        /// The question of "from" and "to" is often ambiguous for a cabling situation, since both the cable and its target could
        /// reasonably be considered the dragged item.
        /// </remarks>
        public static IEnumerable<ConnectionFacilitator> CalculateCompatibleTargets(IEnumerable<ConnectionFacilitator> sourceCableFacilitators, IEnumerable<ConnectionFacilitator> potentialTargetFacilitators)
        {
            // Listed once so every target is tested against the same combinations without
            // regenerating source endpoints.
            var sourceCombinations = GenerateSourceEndpointCombinations(sourceCableFacilitators).ToList();

            // Any stops at the first matching endpoint and combination, so later endpoints of a
            // compatible target may never be created.
            return potentialTargetFacilitators.Where(t => CanConnectToAnySourceEndpointCombination(t, sourceCombinations));
        }

        private static bool CanConnectToAnySourceEndpointCombination(ConnectionFacilitator targetFacilitator, IReadOnlyCollection<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> sourceCombinations)
        {
            return targetFacilitator.CreateFacilitatorEndpoints().Any(t =>
                sourceCombinations.Any(s => CanSourceEndpointsConnectToTarget(s, t)));
        }
    }
}
