/*
 * Provides system-management helpers for hardware discovery, comparison and deployment. Dynamic
 * property symbols get marker services for synchronization and deployment-transient behaviour, and
 * a filtering wrapper re-exposes a discovered-hardware collection. A graph matcher pairs nodes of
 * an "other" graph with equal nodes of a source graph, matching upstream nodes first, and records
 * ambiguous pairings. The rest are result and status types: firmware and distribution status
 * predicates, hardware compare trees, agent discovery results, detection metadata lookup and
 * driver package details.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.ExecutionFramework;
using System.ComponentModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SCT;
using NationalInstruments.Common;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Marks dynamic property symbols with private token services and checks for them later. A flag
    /// is set by attaching the token to the symbol's metadata for its owning type, and read by
    /// asking that same metadata for the token.
    /// </summary>
    public static class DynamicPropertySymbolExtensions
    {
        public static DynamicPropertySymbolBuilder<T> WithSynchronization<T>(this DynamicPropertySymbolBuilder<T> builder)
        {
            // The action runs after the symbol is built, so the token lands on the finished
            // symbol's metadata for its owning type.
            return builder.WithPostBuildAction(s => s.AttachService(SynchronizableToken.Instance, s.OwningType));
        }
        public static bool IsSynchronizable(this DynamicPropertySymbol symbol)
        {
            // True when at least one SynchronizableToken service is attached; it only sees tokens
            // added through WithSynchronization, because the token type is private.
            return symbol.GetMetadata(symbol.OwningType).QueryService<SynchronizableToken>().Any();
        }
        public static DynamicPropertySymbolBuilder<T> AsTransientForDeployment<T>(this DynamicPropertySymbolBuilder<T> builder)
        {
            // Transient-for-deployment properties are also made non-persistent before the marker
            // token is attached.
            return builder.AsNonPersistent().WithPostBuildAction(s => s.AttachService(AsTransientForDeploymentToken.Instance, s.OwningType));
        }
        public static bool IsTransientForDeployment(this DynamicPropertySymbol symbol)
        {
            return symbol.GetMetadata(symbol.OwningType).QueryService<AsTransientForDeploymentToken>().Any();
        }
        /// <summary>
        /// Private marker type: only this class can create or query it, so the flag cannot be set
        /// any other way.
        /// </summary>
        private sealed class SynchronizableToken
        {
            public static readonly SynchronizableToken Instance = new SynchronizableToken();
        }
        private sealed class AsTransientForDeploymentToken
        {
            public static readonly AsTransientForDeploymentToken Instance = new AsTransientForDeploymentToken();
        }
    }
    /// <summary>
    /// Lets any discovery resource be asked about expiry; resources that do not implement
    /// IExpirableResource read as not expired, and marking them does nothing.
    /// </summary>
    internal static class ExpirableResourceExtensions
    {
        public static bool IsExpired(this IDiscoveryResource resource)
        {
            // Comparing to true turns the null from a failed cast into false.
            return (resource as IExpirableResource)?.IsExpired == true;
        }
        public static void MarkExpired(this IDiscoveryResource resource)
        {
            (resource as IExpirableResource)?.MarkExpired();
        }
    }
    /// <summary>
    /// MEF export under the IRemoteSystemFilter contract whose constructor values are exposed as
    /// export metadata through IRemoteSystemFilterMetadata.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportRemoteSystemFilterAttribute : ExportAttribute, IRemoteSystemFilterMetadata
    {
        /// <summary>
        /// With only a device class, Architectures is an empty array and CheckCatalogItem is true.
        /// </summary>
        public ExportRemoteSystemFilterAttribute(string deviceClass) : this(deviceClass, new string[] { })
        { }
        public ExportRemoteSystemFilterAttribute(string deviceClass, string[] architectures) : this(deviceClass, architectures, true)
        { }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ExportRemoteSystemFilterAttribute(string deviceClass, string[] architectures, bool checkCatalogItem) : base(typeof(IRemoteSystemFilter))
        {
            DeviceClass = deviceClass;
            Architectures = architectures;
            CheckCatalogItem = checkCatalogItem;
        }
        public string DeviceClass { get; }
        public IEnumerable<string> Architectures { get; }
        public bool CheckCatalogItem { get; }
    }
    /// <summary>
    /// Wraps another discovered-hardware collection and shows only hardware that the subclass
    /// predicate accepts, both when enumerating and in forwarded batch-update events.
    /// </summary>
    public abstract class FilteredDiscoveredHardwareCollection : Disposable, IDiscoveredHardwareCollection
    {
        private IDiscoveredHardwareCollection _innerCollection;
        protected abstract bool ShouldIncludeHardware(ISystemModelContent hardware);
        protected FilteredDiscoveredHardwareCollection(IDiscoveredHardwareCollection innerCollection)
        {
            if (innerCollection is null)
            {
                throw new ArgumentNullException(nameof(innerCollection));
            }
            _innerCollection = innerCollection;
            // Subscribes in the constructor, so subclasses get forwarded events from construction
            // until disposal.
            SubscribeToEvents();
        }
        private void SubscribeToEvents()
        {
            _innerCollection.BatchHardwareUpdatesCompleted += HandleObservableCollectionBatchUpdatesCompleted;
        }
        /// <summary>
        /// Unsubscribes before dropping the inner collection so it no longer holds a reference to
        /// this wrapper; using Hardware after this would dereference null.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _innerCollection.BatchHardwareUpdatesCompleted -= HandleObservableCollectionBatchUpdatesCompleted;
            _innerCollection = null;
            base.DisposeManagedResources();
        }
        /// <summary>
        /// The filter runs lazily on every enumeration, so changes in the inner collection show up
        /// without any caching here.
        /// </summary>
        public IEnumerable<ISystemModelContent> Hardware => _innerCollection.Hardware.Where(ShouldIncludeHardware);
        public event System.EventHandler<BatchHardwareUpdateEventArgs> BatchHardwareUpdatesCompleted;
        protected virtual void OnBatchHardwareUpdatesCompleted(BatchHardwareUpdateEventArgs e)
        {
            BatchHardwareUpdatesCompleted?.Invoke(this, e);
        }
        /// <summary>
        /// Re-raises a batch update holding only the accepted entries, and stays silent when none
        /// are accepted. The predicate runs during Any and again during ToList, because the query
        /// is lazy.
        /// </summary>
        private void HandleObservableCollectionBatchUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            var filteredItems = e.AllUpdates.Where(h => ShouldIncludeHardware(h.Hardware));
            if (filteredItems.Any())
            {
                OnBatchHardwareUpdatesCompleted(new BatchHardwareUpdateEventArgs(filteredItems.ToList()));
            }
        }
    }
    /// <summary>
    /// Deployment result that also reports firmware update state, progress percentage and a
    /// detailed text, which defaults to an empty string.
    /// </summary>
    public class FirmwareDeploymentResult : DeploymentResult
    {
        public FirmwareDeploymentResult(int statusCode, string message, FirmwareUpdateState state, int percentComplete) : this(statusCode, message, string.Empty, state, percentComplete)
        { }
        public FirmwareDeploymentResult(int statusCode, string message, string detailedResults, FirmwareUpdateState state, int percentComplete)
            : base(statusCode, message)
        {
            State = state;
            PercentComplete = percentComplete;
            DetailedResults = detailedResults;
        }
        public FirmwareUpdateState State { get; }
        public int PercentComplete { get; }
        public string DetailedResults { get; }
    }
    /// <summary>
    /// Classifies firmware update states by their numeric value and by named groups.
    /// </summary>
    public static class FirmwareUpdateStateExtensions
    {
        public static bool IsTerminalState(this FirmwareUpdateState state)
        {
            // Any value of zero or above counts as terminal, so each negative value counts as in
            // progress.
            return state >= 0;
        }
        public static bool IsInProgressState(this FirmwareUpdateState state)
        {
            return !state.IsTerminalState();
        }
        public static bool IsSuccessState(this FirmwareUpdateState state)
        {
            // Success, error and warning each name a fixed pair of states, and any other state
            // gives false from all three.
            return state == FirmwareUpdateState.InstalledNormalOperation || state == FirmwareUpdateState.NoneInstalled;
        }
        public static bool IsErrorState(this FirmwareUpdateState state)
        {
            return state == FirmwareUpdateState.UpdateFailure || state == FirmwareUpdateState.CorruptCannotRun;
        }
        public static bool IsWarningState(this FirmwareUpdateState state)
        {
            return state == FirmwareUpdateState.ReadyPendingUserRestart || state == FirmwareUpdateState.ReadyPendingUserAction;
        }
    }
    /// <summary>
    /// Matches nodes of the other graph against the source graph. Candidate source nodes are
    /// grouped by node equality, and each other-graph node is matched only after all of its
    /// upstream nodes are. A node also needs edge sets equal to a candidate's, with the same
    /// upstream pairings.
    /// </summary>
    internal sealed class GraphMatchingAlgorithm<T>
        where T : class
    {
        /// <summary>
        /// Maps a source node to every source node equal to it, so a lookup with an equal
        /// other-graph node returns all its candidates.
        /// </summary>
        private readonly IDictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>> _possibleSourceMatches;
        private readonly IEnumerable<IGraphMatchingNode<T>> _otherGraph;
        private readonly GraphMatchingState<T> _matchState = new GraphMatchingState<T>();
        public GraphMatchingAlgorithm(IEnumerable<IGraphMatchingNode<T>> sourceGraph, IEnumerable<IGraphMatchingNode<T>> otherGraph)
        {
            _possibleSourceMatches = BuildPossibleSourceMatchDictionary(sourceGraph);
            // Copied to a list so the input is enumerated only once.
            _otherGraph = otherGraph.ToList();
        }
        public IEnumerable<GraphMatchingResult<T>> MatchGraphs()
        {
            // Every other-graph node is tried as a root; nodes already reached through an earlier
            // root return their stored status.
            foreach (var otherGraphNode in _otherGraph)
            {
                MatchSubgraph(otherGraphNode);
            }
            return _matchState.GenerateResults();
        }
        /// <summary>
        /// Returns true when the node ended Matched or Ambiguous. VisitNode stores NotMatched
        /// before the recursion, so reaching a node again while its own subgraph is still being
        /// matched returns false.
        /// </summary>
        private bool MatchSubgraph(IGraphMatchingNode<T> otherGraphNode)
        {
            var currentStatus = _matchState.GetMatchingStatus(otherGraphNode);
            if (currentStatus != NodeMatchingStatus.NotVisited)
            {
                return currentStatus != NodeMatchingStatus.NotMatched;
            }

            _matchState.VisitNode(otherGraphNode);

            // We need to match downstream nodes completely before we match the current node
            // This guarantees that the algorithm always finds the broadest possible match between the two graphs
            var downstreamNodes = otherGraphNode.Edges.Select(x => x.UpstreamNode);
            foreach (var node in downstreamNodes)
            {
                var isMatched = MatchSubgraph(node);
                if (isMatched == false)
                {
                    // One upstream node that cannot be matched stops this node from matching, and
                    // it stays NotMatched. The remaining upstream nodes are not visited from here.
                    return false;
                }
            }

            return MatchNode(otherGraphNode);
        }
        private bool MatchNode(IGraphMatchingNode<T> otherGraphNode)
        {
            // A candidate is kept only if its edges pair one-to-one with this node's edges, so
            // upstream nodes must be matched first.
            var possibleMatches = LookupPossibleMatchesInSourceGraph(otherGraphNode).Where(s => EdgesMatch(s.Edges, otherGraphNode.Edges));
            return _matchState.TryMarkAsMatched(possibleMatches.ToList(), otherGraphNode);
        }
        /// <summary>
        /// Multiset comparison: each other-graph edge takes the first equal remaining source edge.
        /// Example: source {a,a,b} against other {a,b,b}; a takes an a, b takes b, the second b
        /// finds nothing, so the result is false.
        /// </summary>
        private bool EdgesMatch(IReadOnlyCollection<IGraphMatchingEdge<T>> sourceGraphEdges, IReadOnlyCollection<IGraphMatchingEdge<T>> otherGraphEdges)
        {
            if (sourceGraphEdges.Count != otherGraphEdges.Count)
            {
                return false;
            }

            var remainingSourceGraphEdges = sourceGraphEdges.ToList();

            foreach (var otherGraphEdge in otherGraphEdges)
            {
                var match = remainingSourceGraphEdges.FirstOrDefault(x => EdgesMatch(x, otherGraphEdge));
                if (match is null)
                {
                    return false;
                }
                // Removing the consumed edge keeps one source edge from pairing with two
                // other-graph edges.
                remainingSourceGraphEdges.Remove(match);
            }

            return true;
        }
        private bool EdgesMatch(IGraphMatchingEdge<T> sourceGraphEdge, IGraphMatchingEdge<T> otherGraphEdge)
        {
            // Edge equality alone is not enough; the upstream other-graph node must have been
            // paired with exactly this source upstream node.
            return sourceGraphEdge.Equals(otherGraphEdge) &&
                _matchState.AreNodesMatched(sourceGraphEdge.UpstreamNode, otherGraphEdge.UpstreamNode);
        }
        private IEnumerable<IGraphMatchingNode<T>> LookupPossibleMatchesInSourceGraph(IGraphMatchingNode<T> otherGraphNode)
        {
            if (_possibleSourceMatches.TryGetValue(otherGraphNode, out IList<IGraphMatchingNode<T>> sourceGraphNodes))
            {
                return sourceGraphNodes;
            }
            return Enumerable.Empty<IGraphMatchingNode<T>>();
        }
        /// <summary>
        /// Groups by the node's own equality. The first node of each group becomes the key, and it
        /// and every later equal node go into its list. Example: two equal source nodes X1 and X2
        /// give one key X1 with list [X1, X2], which later yields an ambiguous match.
        /// </summary>
        private static IDictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>> BuildPossibleSourceMatchDictionary(IEnumerable<IGraphMatchingNode<T>> sourceGraph)
        {
            var possibleMatchDictionary = new Dictionary<IGraphMatchingNode<T>, IList<IGraphMatchingNode<T>>>();
            foreach (var graphMatchingNode in sourceGraph)
            {
                if (!possibleMatchDictionary.TryGetValue(graphMatchingNode, out IList<IGraphMatchingNode<T>> graphMatchingNodes))
                {
                    graphMatchingNodes = new List<IGraphMatchingNode<T>>();
                    possibleMatchDictionary[graphMatchingNode] = graphMatchingNodes;
                }
                graphMatchingNodes.Add(graphMatchingNode);
            }

            return possibleMatchDictionary;
        }
    }
    /// <summary>
    /// Compare result flagged when the matcher chose one of several equal source candidates.
    /// </summary>
    internal sealed class GraphMatchingResult<T>
        : HardwareCompareResult<T>
        where T : class
    {
        public GraphMatchingResult(HardwareCompareResult<T> compareResult, bool isMatchAmbiguous)
            : this(compareResult.FirstContent, compareResult.SecondContent, compareResult.MatchType, compareResult.ChildCompareResults, isMatchAmbiguous)
        { }
        public GraphMatchingResult(T firstContent, T secondContent, HardwareMatchType matchType, bool isMatchAmbiguous)
            : this(firstContent, secondContent, matchType, Array.Empty<HardwareCompareResult<T>>(), isMatchAmbiguous)
        { }
        public GraphMatchingResult(T firstContent, T secondContent, HardwareMatchType matchType, IReadOnlyList<HardwareCompareResult<T>> childCompareResults, bool isMatchAmbiguous)
            : base(firstContent, secondContent, matchType, childCompareResults)
        {
            IsMatchAmbiguous = isMatchAmbiguous;
        }
        public bool IsMatchAmbiguous { get; }
    }
    /// <summary>
    /// Holds per-node matching progress keyed by the other-graph node's Content, plus the source
    /// Contents already claimed by ambiguous matches.
    /// </summary>
    internal sealed class GraphMatchingState<T>
        where T : class
    {
        private readonly Dictionary<T, NodeMatchingState> _visitedNodes = new Dictionary<T, NodeMatchingState>();
        private readonly HashSet<T> _matchedAmbiguousSourceNodes = new HashSet<T>();

        /// <summary>
        /// Nodes with no stored entry count as NotVisited; each stored entry starts as NotMatched.
        /// </summary>
        public NodeMatchingStatus GetMatchingStatus(IGraphMatchingNode<T> otherGraphNode)
        {
            if (_visitedNodes.TryGetValue(otherGraphNode.Content, out NodeMatchingState nodeMatch))
            {
                return nodeMatch.Status;
            }
            return NodeMatchingStatus.NotVisited;
        }
        /// <summary>
        /// False for unvisited or unmatched nodes, and for matches to a different source node
        /// instance.
        /// </summary>
        public bool AreNodesMatched(IGraphMatchingNode<T> sourceGraphNode, IGraphMatchingNode<T> otherGraphNode)
        {
            return
                _visitedNodes.TryGetValue(otherGraphNode.Content, out NodeMatchingState nodeMatch) &&
                nodeMatch.Status != NodeMatchingStatus.NotMatched &&
                // We are doing a reference equality test because our graphs might contain more
                // than one node where we are doing value equality here and we don't want to match
                // those nodes by value equality.
                ReferenceEquals(nodeMatch.SourceGraphNode, sourceGraphNode);
        }
        /// <summary>
        /// Decides a node from the candidate count. Zero leaves it NotMatched. One marks it
        /// Matched. More than one marks it Ambiguous and picks the first candidate whose Content no
        /// earlier ambiguous match has claimed.
        /// </summary>
        public bool TryMarkAsMatched(IReadOnlyCollection<IGraphMatchingNode<T>> sourceGraphNodes, IGraphMatchingNode<T> otherGraphNode)
        {
            // MatchSubgraph calls VisitNode first, so the entry normally exists already; creating
            // it here also covers direct calls.
            if (!_visitedNodes.TryGetValue(otherGraphNode.Content, out NodeMatchingState nodeMatch))
            {
                nodeMatch = new NodeMatchingState(otherGraphNode);
                _visitedNodes.Add(otherGraphNode.Content, nodeMatch);
            }

            switch (sourceGraphNodes.Count)
            {
                case 0:
                    return false;
                case 1:
                    nodeMatch.Status = NodeMatchingStatus.Matched;
                    nodeMatch.SourceGraphNode = sourceGraphNodes.First();
                    return true;
                default:
                    // Status stays Ambiguous even when every candidate is taken and false is
                    // returned, so such nodes still appear in the results with no source node.
                    nodeMatch.Status = NodeMatchingStatus.Ambiguous;
                    // We are doing a reference equality test because our graphs might contain more
                    // than one node where we are doing value equality here and we don't want to
                    // mark multiple nodes as the match for this node.
                    var nodeNotAlreadyMatched = sourceGraphNodes.FirstOrDefault(x => !_matchedAmbiguousSourceNodes.Contains(x.Content));
                    if (nodeNotAlreadyMatched is null)
                    {
                        return false;
                    }
                    nodeMatch.SourceGraphNode = nodeNotAlreadyMatched;
                    // Only ambiguous picks are recorded. Example: other nodes O1 and O2 both see
                    // [X1, X2]; O1 takes X1 and O2 takes X2, and a third such node would get none.
                    _matchedAmbiguousSourceNodes.Add(nodeNotAlreadyMatched.Content);
                    return true;
            }
        }
        /// <summary>
        /// Dictionary.Add throws on a duplicate Content; MatchSubgraph checks the status first, so
        /// only unseen nodes reach this.
        /// </summary>
        public void VisitNode(IGraphMatchingNode<T> otherGraphNode)
        {
            _visitedNodes.Add(otherGraphNode.Content, new NodeMatchingState(otherGraphNode));
        }
        /// <summary>
        /// Lazily projects every Matched or Ambiguous entry into a result; NotMatched entries are
        /// left out.
        /// </summary>
        public IEnumerable<GraphMatchingResult<T>> GenerateResults()
        {
            return _visitedNodes.Values
                .Where(m => m.Status == NodeMatchingStatus.Matched || m.Status == NodeMatchingStatus.Ambiguous)
                .Select(m => m.GenerateGraphMatchingResult());
        }
        private sealed class NodeMatchingState
        {
            public NodeMatchingState(IGraphMatchingNode<T> otherGraphNode)
            {
                Verifier.VerifyArgumentIsNotNull(otherGraphNode, nameof(otherGraphNode));
                OtherGraphNode = otherGraphNode;
                Status = NodeMatchingStatus.NotMatched;
            }
            public IGraphMatchingNode<T> SourceGraphNode { get; set; }
            public IGraphMatchingNode<T> OtherGraphNode { get; }
            public NodeMatchingStatus Status { get; set; }
            /// <summary>
            /// With no chosen source node, or a null Compare result, the result has default first
            /// content, the other node's Content and match type None.
            /// </summary>
            public GraphMatchingResult<T> GenerateGraphMatchingResult()
            {
                var isMatchAmbiguous = Status == NodeMatchingStatus.Ambiguous;
                var baseResult = SourceGraphNode?.Compare(OtherGraphNode);
                if (baseResult is null)
                {
                    return new GraphMatchingResult<T>(default, OtherGraphNode.Content, HardwareMatchType.None, isMatchAmbiguous);
                }
                return new GraphMatchingResult<T>(baseResult, isMatchAmbiguous);
            }
        }
    }
    /// <summary>
    /// Result of hardware discovery, either from a network agent with its hardware list or from a
    /// single item with error and missing-driver lists.
    /// </summary>
    internal sealed class HardwareAgentResults
    {
        public HardwareAgentResults(
            INetworkHardwareDiscovery hardwareAgent,
            IEnumerable<AvailableHardwareInfo> availableHardware)
        {
            NetworkHardwareAgent = hardwareAgent;
            AvailableHardware = availableHardware;
        }
        public HardwareAgentResults(
            AvailableHardwareInfo availableHardware,
            IReadOnlyList<string> errorMessages,
            IReadOnlyList<HardwareDriverPackageInfo> missingDrivers)
        {
            // A null item becomes an empty sequence instead of a one-element sequence holding
            // null.
            AvailableHardware = availableHardware?.ToEnumerable() ?? Enumerable.Empty<AvailableHardwareInfo>();
            ErrorMessages = errorMessages;
            MissingDrivers = missingDrivers;
        }
        public INetworkHardwareDiscovery NetworkHardwareAgent { get; }
        public IEnumerable<AvailableHardwareInfo> AvailableHardware { get; }
        public IReadOnlyList<string> ErrorMessages { get; }
        public IReadOnlyList<HardwareDriverPackageInfo> MissingDrivers { get; }
        /// <summary>
        /// The second constructor never sets the agent, so its results always report Failed; the
        /// first fails only when the agent is null or no hardware was found.
        /// </summary>
        public bool Failed => NetworkHardwareAgent is null || !AvailableHardware.Any();
    }
    /// <summary>
    /// Tree of comparison results where each node pairs two contents with a match type and holds
    /// child results.
    /// </summary>
    public class HardwareCompareResult<T>
    {
        public HardwareCompareResult(T firstContent, T secondContent, HardwareMatchType matchType)
            : this(firstContent, secondContent, matchType, Array.Empty<HardwareCompareResult<T>>())
        { }
        public HardwareCompareResult(
            T firstContent,
            T secondContent,
            HardwareMatchType matchType,
            IReadOnlyList<HardwareCompareResult<T>> childMatchInfo)
        {
            MatchType = matchType;
            FirstContent = firstContent;
            SecondContent = secondContent;
            ChildCompareResults = childMatchInfo;
        }
        public T FirstContent { get; }
        public T SecondContent { get; }
        public HardwareMatchType MatchType { get; }
        public IReadOnlyList<HardwareCompareResult<T>> ChildCompareResults { get; }
        /// <summary>
        /// Breadth-first and lazy: each result's children are queued before the result is yielded,
        /// so the walk runs level by level, starting from this result.
        /// </summary>
        public IEnumerable<HardwareCompareResult<T>> SelfAndDescendentResults
        {
            get
            {
                var work = new Queue<HardwareCompareResult<T>>();
                work.Enqueue(this);
                while (work.Count > 0)
                {
                    var curr = work.Dequeue();
                    curr.ChildCompareResults.ForEach(work.Enqueue);
                    yield return curr;
                }
            }
        }
    }
    /// <summary>
    /// Reads a HardwareDetection value from a metadata dictionary under a fixed XName key.
    /// </summary>
    [StableApi]
    public sealed class HardwareDetectionMetadata
    {
        /// <summary>
        /// Returns null for a null dictionary or a missing key, so callers must check for null
        /// rather than catch an exception.
        /// </summary>
        public static HardwareDetectionMetadata GetFrom(IMetadataDictionary metadata)
        {
            if (metadata is null)
            {
                return null;
            }
            bool success = metadata.TryGetValue(HardwareDetectionMetadataKeys.HardwareDetection, out HardwareDetection hardwareDetection);
            if (!success)
            {
                return null;
            }
            return new HardwareDetectionMetadata(hardwareDetection);
        }
        public HardwareDetection HardwareDetection { get; }
        private HardwareDetectionMetadata(HardwareDetection hardwareDetection)
        {
            HardwareDetection = hardwareDetection;
        }
    }
    internal static class HardwareDetectionMetadataKeys
    {
        public static readonly XName HardwareDetection = XName.Get("HardwareDetectionMetadata.HardwareDetection", "http://www.ni.com/SystemDesigner/SystemModel");
    }
    public sealed class HardwareDistributionMemberCustomStatus
    {
        public HardwareDistributionMemberCustomStatus(HardwareDistributionMemberStatus status, string helpId)
        {
            Status = status;
            HelpId = helpId;
        }
        public HardwareDistributionMemberStatus Status { get; }
        public string HelpId { get; }
    }
    /// <summary>
    /// A distribution status below zero is an error and above zero a warning, so zero counts as
    /// neither.
    /// </summary>
    public static class HardwareDistributionMemberStatusExtensions
    {
        public static bool IsError(this HardwareDistributionMemberStatus status)
        {
            return status < 0;
        }
        public static bool IsWarning(this HardwareDistributionMemberStatus status)
        {
            return status > 0;
        }
        /// <summary>
        /// Only mappings whose connection type is Unknown or Unconnected are checked. The first
        /// provider on the process that returns a status which is a warning wins, and null means no
        /// warning.
        /// </summary>
        public static HardwareDistributionMemberCustomStatus GetAnyCustomWarning(this HardwareToTargetMapping mapping)
        {
            if (mapping.ConnectionType == HardwareToTargetConnectionType.Unknown ||
                mapping.ConnectionType == HardwareToTargetConnectionType.Unconnected)
            {
                foreach (var warningProvider in mapping.Process.QueryService<IHardwareDistributionWarningProvider>())
                {
                    var result = warningProvider.GetCustomWarning(mapping.Process);
                    if ((result is not null) && (result.Status.IsWarning()))
                    {
                        return result;
                    }
                }
            }

            return null;
        }
    }
    /// <summary>
    /// Required-software details for hardware drivers, adding the sets of installed packages that
    /// count as store products or as visible for runtime deployment.
    /// </summary>
    internal sealed class HardwareDriverDetails
        : RequiredSoftwareDetails
    {
        /// <summary>
        /// The status-only and status-with-messages forms leave both installed package sets empty.
        /// </summary>
        public HardwareDriverDetails(RequiredSoftwareStatus status) : this(status, Enumerable.Empty<string>())
        { }
        public HardwareDriverDetails(RequiredSoftwareStatus status, IEnumerable<string> messages) : base(status, messages)
        {
            InstalledStorePackageDetails = Enumerable.Empty<HardwareDriverPackageInfo>();
            InstalledVisibleForRuntimeDeploymentPackageDetails = Enumerable.Empty<HardwareDriverPackageInfo>();
        }
        /// <summary>
        /// Optional packages that are not installed are dropped first, so they affect neither the
        /// status, the messages nor the installed sets. Messages go into a hash set, so duplicate
        /// messages collapse to one.
        /// </summary>
        public HardwareDriverDetails(IEnumerable<RequiredSoftwarePackageDetails> packageDetails, IEnumerable<Package> installedPackages)
            : base(RequiredSoftwareStatus.None)
        {
            Verifier.VerifyArgumentIsNotNull(packageDetails, nameof(packageDetails));
            var relevantPackages = packageDetails.Where(p => p.Status != RequiredSoftwareStatus.OptionalNotInstalled);
            UpdateStatus(relevantPackages);
            Messages = relevantPackages.Select(p => p.Message).ToHashSet();
            // Only packages with status Installed are checked for attributes against the installed
            // package list.
            var installedPackagesInfo = relevantPackages.Where(p => p.Status == RequiredSoftwareStatus.Installed);
            InstalledStorePackageDetails = installedPackagesInfo.Where(p => IsStoreProduct(p, installedPackages)).Select(p => p.PackageInfo).ToHashSet();
            InstalledVisibleForRuntimeDeploymentPackageDetails = installedPackagesInfo.Where(p => IsVisibleRuntimePackage(p, installedPackages)).Select(p => p.PackageInfo).ToHashSet();
        }
        public IEnumerable<HardwareDriverPackageInfo> InstalledStorePackageDetails { get; }
        public IEnumerable<HardwareDriverPackageInfo> InstalledVisibleForRuntimeDeploymentPackageDetails { get; }
        private bool IsStoreProduct(RequiredSoftwarePackageDetails packageDetails, IEnumerable<Package> installedPackages)
        {
            return DoesPackageHaveTrueAttribute(packageDetails, installedPackages, "XB-StoreProduct");
        }
        private bool IsVisibleRuntimePackage(RequiredSoftwarePackageDetails packageDetails, IEnumerable<Package> installedPackages)
        {
            return DoesPackageHaveTrueAttribute(packageDetails, installedPackages, RuntimeDeploymentPackageAttributeConstants.VisibleForRuntimeDeploymentAttribute);
        }
        /// <summary>
        /// Takes the first installed package whose name equals the required package name and reads
        /// the named boolean attribute; only a value equal to true counts.
        /// </summary>
        private bool DoesPackageHaveTrueAttribute(RequiredSoftwarePackageDetails packageDetails, IEnumerable<Package> installedPackages, string attributeName)
        {
            return new PackageAttributeFilter(p => p.PackageName, packageDetails.PackageInfo.PackageName.ToEnumerable()).Filter(installedPackages).First().GetBooleanAttribute(attributeName) == true;
        }
    }
}
