using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.Matching;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// base of id in node's terminal.
    /// </summary>
    public class ConnectableWrapper : ContentWrapper
    {
        /// <summary>
        /// contain information about wire connected connectable.
        /// </summary>
        internal IList<ConnectionInfo> ImmediateConnectionInfoList { get; private set; }
        /// <summary>
        /// state which show is it visited in upside traverse or not.
        /// </summary>
        public bool UpVisited { get; set; }

        /// <summary>
        /// state which show is it visited in donwside traverse or not.
        /// </summary>
        public bool DownVisited { get; set; }

        /// <summary>
        /// return the specific connectable of this node.
        /// </summary>
        public Connectable SpecificConnectable { get { return (Connectable)Content; } }

        /// <summary>
        /// Initialize DisplayName,ImmediateConnectionInfoList.
        /// </summary>
        /// <param name="connectable">Connectable value</param>
        /// <param name="ownerWrapper">OwnerWrapper value</param>
        public ConnectableWrapper(Connectable connectable, ContentWrapper ownerWrapper)
            : base(connectable, ownerWrapper)
        {
            UpVisited = false;
            DownVisited = false;
            ImmediateConnectionInfoList = new List<ConnectionInfo>();
            // The list is filled at construction, but ConnectedElement stays null on every entry
            // until PostParsingAction runs.
            InitializeImmediateConnectionInformationList();
        }

        /// <summary>
        /// Initialize the immediate connectable informaition list.
        /// </summary>
        public void InitializeImmediateConnectionInformationList()
        {
            // Only wired terminals are recorded; each is then sorted by the owner terminal's
            // hotspot, X first and then Y. Two lists built this way can be compared position by
            // position. OrderBy is stable, so entries sharing a hotspot keep the order of
            // Terminals.
            foreach (Terminal terminal in SpecificConnectable.Terminals)
            {
                if (terminal.ConnectedTerminal != null)
                {
                    // Now only has wire connected case present.
                    ConnectionInfo connectionInfo = 
                        new ConnectionInfo(terminal.ConnectedTerminal.Connectable, terminal, terminal.ConnectedTerminal, terminal.Direction);
                    ImmediateConnectionInfoList.Add(connectionInfo);
                }
            }

            // Order by hotspot.
            ImmediateConnectionInfoList = ImmediateConnectionInfoList.OrderBy(info => info.OwnerTerminal.Hotspot, new HotspotComparer()).ToList();
        }

        /// <summary>
        /// Whether this connectable has the same immediate connections with the target connectable.
        /// </summary>
        /// <param name="target">Target connectable</param>
        /// <returns>the same or not between this connectable and target connectable.</returns>
        public bool SameNumberOfImmediateConnectionsInEachTerminal(WireableWrapper target)
        {
            // Equal counts guarantee that both enumerators run out together, so the && in the loop
            // never skips a trailing entry.
            if (ImmediateConnectionInfoList.Count != target.ImmediateConnectionInfoList.Count)
            {
                return false;
            }

            IEnumerator<ConnectionInfo> sourceEnumerator = ImmediateConnectionInfoList.GetEnumerator();
            IEnumerator<ConnectionInfo> targetEnumerator = target.ImmediateConnectionInfoList.GetEnumerator();
            // Only the owner-side hotspots are compared, not what they connect to. Example: source
            // hotspots (0,5),(0,5),(10,2) against target (0,5),(10,2),(10,2) fail at the second
            // entry.
            while (sourceEnumerator.MoveNext() && targetEnumerator.MoveNext())
            {
                // This is an exact point comparison, not the CompareUtilities.Equals check that
                // HotspotComparer uses.
                if (sourceEnumerator.Current.OwnerTerminal.Hotspot != targetEnumerator.Current.OwnerTerminal.Hotspot)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// When all elements are wrapped, build reference for elements inside connectable,
        /// like the structure build reference for its subitem.
        /// </summary>
        /// <param name="contents">The dictionary of content.</param>
        public override void PostParsingAction(IDictionary<Content, ContentWrapper> contents)
        {
            base.PostParsingAction(contents);
            foreach (ConnectionInfo connectionInfo in ImmediateConnectionInfoList)
            {
                // A connected content with no wrapper in the dictionary leaves ConnectedElement
                // null, so readers of it must allow for null.
                connectionInfo.ConnectedElement = contents.ContainsKey(connectionInfo.ConnectedContent) ? contents[connectionInfo.ConnectedContent] : null;
            }
        }

        /// <summary>
        /// Get the pairs of source and target items to compare.
        /// </summary>
        /// <param name="source">Source elements</param>
        /// <param name="target">Target elements</param>
        /// <param name="matchResultSet">Match result</param>
        /// <returns>pairs of items to be compared</returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
            IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // not to compare terminal in GrouppingBySimilarity, wire connecting the different terminal will be 
            // considered equal.
            List<ElementWrapper> sourceElement = 
                source.Where(wrapper => !(wrapper is TerminalWrapper)).ToList();

            // Terminals are held out of the base pairing here and are paired separately below.
            List<ElementWrapper> targetElement = 
                target.Where(wrapper => !(wrapper is TerminalWrapper)).ToList();

            IList<KeyValuePair<ElementWrapper, ElementWrapper>> keyValuePairs =
                base.GetFollowerPairsToCompare(sourceElement, targetElement, matchResultSet);

            // Only terminals marked IsComparableTerminal get paired; the other terminals get no
            // pair at all.
            List<ElementWrapper> sourceTerminalWrapper = source.OfType<TerminalWrapper>()
                .Where(wrapper => wrapper.IsComparableTerminal).ToList<ElementWrapper>();
            List<ElementWrapper> targetTerminalWrapper = target.OfType<TerminalWrapper>()
                .Where(wrapper => wrapper.IsComparableTerminal).ToList<ElementWrapper>();
            // Terminal pairs are appended after the non-terminal pairs from the base method.
            keyValuePairs.AddRange(TerminalUtilities.GetComparableTerminalPairs(sourceTerminalWrapper, targetTerminalWrapper));
            return keyValuePairs;
        }

        /// <summary>
        /// Hotspot comparer.
        /// </summary>
        internal class HotspotComparer : IComparer<SMPoint>
        {
            /// <summary>
            /// Compares two hotspot instances.
            /// </summary>
            /// <param name="source">First hotspot</param>
            /// <param name="target">Second hotspot</param>
            /// <returns> 
            ///   0 means equals,
            ///  -1 means x/y of source smaller than x/y of target
            ///   1 means x/y of source bigger than x/y of target
            /// </returns>
            public int Compare(SMPoint source, SMPoint target)
            {
                // X decides first and Y only breaks ties. Example: (1,9) sorts before (2,0), and
                // (1,3) sorts before (1,4). Ties are judged with CompareUtilities.Equals, while
                // the less-than tests are exact.
                if (source.X < target.X)
                {
                    return -1;
                }
                else if (CompareUtilities.Equals(source.X, target.X))
                {
                    if (source.Y < target.Y)
                    {
                        return -1;
                    }
                    else if (CompareUtilities.Equals(source.Y, target.Y))
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
        }
    }
}
