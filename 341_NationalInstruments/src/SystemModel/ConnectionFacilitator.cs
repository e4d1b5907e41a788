using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;
using System.Collections.Generic;
using System.Linq;
using System;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Abstract base class that is the root of a hierarchy of classes that define how cable connections can work.
    /// See source model connectivity documentation for details about IConnectivityService.
    /// </summary>
    abstract internal class ConnectionFacilitator
    {
        /// <summary>
        /// The object typically passed to the value setter (e.g. by the ICableConnectivityService implementation) to act on.
        /// </summary>
        public object Owner { get; set; }

        /// <summary>
        /// Gets all potential connection configurations for each target endpoint based on the provided sources. A target
        /// endpoint is represented once for each source combination that can connect to it.
        /// </summary>
        public static IEnumerable<PotentialConnectionInfo> CalculateValidConnectionsToEachTarget(
            IEnumerable<ConnectionFacilitator> sourceCableFacilitators,
            IEnumerable<ConnectionFacilitator> potentialTargetFacilitators)
        {
            // Materialized once so the combinations are not regenerated for every target endpoint.
            var potentialSourceEndpointCombinations = GenerateSourceEndpointCombinations(sourceCableFacilitators).ToList();

            // A target endpoint appears once for each source combination that can reach it, and
            // not at all if none can.
            return potentialTargetFacilitators
                .SelectMany(t => t.CreateFacilitatorEndpoints())
                .SelectMany(ep => GetPotentialConnectionInfo(potentialSourceEndpointCombinations, ep));
        }

        /// <summary>
        /// This logic exists to provide all the possible combinations of source connections. Right now we are limited to the first source, but in order
        /// to provide a foundation for a possible multi-endpoint source, we provide all combinations. When that is implemented, every one of these will be checked
        /// against every endpoint.
        /// </summary>
        static IEnumerable<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> GenerateSourceEndpointCombinations(
            IEnumerable<ConnectionFacilitator> sourceConnectionFacilitators)
        {
            // With exactly one source, each of its endpoints is a separate one-element
            // combination.
            if (sourceConnectionFacilitators.HasExactly(1))
            {
                return sourceConnectionFacilitators
                    .First().CreateFacilitatorEndpoints()
                    .Select(ep => new[] { ep });
            }

            // Otherwise the first endpoint of each source forms a single combination; sources with
            // no endpoints are skipped, and no sources gives one empty combination.
            return sourceConnectionFacilitators
                .Select(f => f.CreateFacilitatorEndpoints().FirstOrDefault())
                .Where(ep => ep != null)
                .ToList()
                .ToEnumerable();
        }

        static IEnumerable<PotentialConnectionInfo> GetPotentialConnectionInfo(
            IReadOnlyCollection<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> sourceCombinations,
            ConnectionFacilitatorEndpoint targetEndpoint)
        {
            return sourceCombinations
                .Where(s => CanSourceEndpointsConnectToTarget(s, targetEndpoint))
                .Select(s => new PotentialConnectionInfo(s, targetEndpoint));
        }

        static bool CanSourceEndpointsConnectToTarget(
            IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceEndpoints,
            ConnectionFacilitatorEndpoint targetEndpoint)
        {
            // An empty source combination passes both checks, since All is true on an empty set.
            return ConnectionWouldOnlyCreateValidBranch(sourceEndpoints, targetEndpoint) &&
                sourceEndpoints.All(s => CanEndpointsConnect(s, targetEndpoint));
        }

        static bool ConnectionWouldOnlyCreateValidBranch(
            IReadOnlyCollection<ConnectionFacilitatorEndpoint> sourceEndpoints,
            ConnectionFacilitatorEndpoint targetEndpoint)
        {
            // A single source is a plain point-to-point link, so branching support is not
            // required.
            if (sourceEndpoints.Count <= 1)
            {
                return true;
            }

            return targetEndpoint.SupportsBranchedCables &&
                sourceEndpoints.All(x => x.SupportsBranchedCables);
        }

        static bool CanEndpointsConnect(ConnectionFacilitatorEndpoint a, ConnectionFacilitatorEndpoint b)
        {
            // Both sides must agree, and an endpoint never connects to itself by reference.
            return a != b && a.CanConnect(b) && b.CanConnect(a);
        }

        /// <summary>
        /// Return the target facilitators that are compatible to connect with source facilitators.
        /// </summary>
        /// <param name="sourceCableFacilitators"></param>
        /// <param name="potentialTargetFacilitators"></param>
        /// <returns></returns>
        public static IEnumerable<ConnectionFacilitator> CalculateCompatibleTargets(
            IEnumerable<ConnectionFacilitator> sourceCableFacilitators,
            IEnumerable<ConnectionFacilitator> potentialTargetFacilitators)
        {
            var potentialSourceCombinations = GenerateSourceEndpointCombinations(sourceCableFacilitators).ToList();

            return potentialTargetFacilitators
                .Where(t => CanConnectToAnySourceEndpointCombination(t, potentialSourceCombinations));
        }

        static bool CanConnectToAnySourceEndpointCombination(
            ConnectionFacilitator targetFacilitator,
            IReadOnlyCollection<IReadOnlyCollection<ConnectionFacilitatorEndpoint>> sourceCombinations)
        {
            // A target qualifies if any one of its endpoints can connect to any source
            // combination.
            return targetFacilitator.CreateFacilitatorEndpoints()
                .Any(t => sourceCombinations.Any(s => CanSourceEndpointsConnectToTarget(s, t)));
        }

        /// <summary>
        /// Creates a list representing the possible endpoints for a connection. Each endpoint describes what kinds
        /// of ports it can connect to, whether branching is supported, and (potentially) the port that could be used
        /// when making a connection.
        /// </summary>
        public abstract IEnumerable<ConnectionFacilitatorEndpoint> CreateFacilitatorEndpoints();
    }
}
