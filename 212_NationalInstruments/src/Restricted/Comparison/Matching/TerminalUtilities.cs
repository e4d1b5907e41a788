using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Location of a terminal on its boundary and the number of terminals that share that location.
    /// </summary>
    public class TerminalsLayoutInfo
    {
        /// <summary>
        /// Term boundary location.
        /// </summary>
        public TerminalLocation TerminalLocation { get; private set; }

        /// <summary>
        /// Number of terminals on a location.
        /// </summary>
        public int NumberOfTerminalsOnLocation { get; private set; }

        /// <summary>
        /// ctor
        /// </summary>
        public TerminalsLayoutInfo(TerminalLocation location, int numberOfTerminals)
        {
            TerminalLocation = location;
            NumberOfTerminalsOnLocation = numberOfTerminals;
        }
    }

    /// <summary>
    /// Static class TerminalUtilities with utility methods for Compare actions
    /// </summary>
    public static class TerminalUtilities
    {
        /// <summary>
        /// Gets a list of pairs of comparable terminals
        /// </summary>
        /// <param name="source">Collection of source terminal</param>
        /// <param name="target">Collection of target terminal</param>
        /// <returns>List of each pair of terminals in source and target ConnectorPane that has the same location</returns>
        public static IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetComparableTerminalPairs(ICollection<ElementWrapper> source, ICollection<ElementWrapper> target)
        {
            // All the pairs to be returned
            var preResults = new List<KeyValuePair<ElementWrapper, ElementWrapper>>();

            // First grouping source terminals by 4 boundaries, and sorting each group
            // 0(left) 1(top) 2(right) 3(bottom)
            List<List<ElementWrapper>> listOfSourceList = GroupTerminals(source);
            SortTerminalByLocation(listOfSourceList);

            // Target gets the same grouping and sorting as source, so ranks on each side line up.
            List<List<ElementWrapper>> listOfTargetList = GroupTerminals(target);
            SortTerminalByLocation(listOfTargetList);

            // Both lists always hold four groups in the order left, top, right, bottom, so index i
            // names the same side in source and target.
            for (int i = 0; i < listOfSourceList.Count; i++)
            {
                // Matching the i th list(with same location) using (index+1) to match them. For example, match the first terminal in source left list
                // to the first connected terminal in target left list
                int j = 0;
                // Terminals are paired by rank on their side. For example, with three source and
                // two target terminals on the left, this yields (s0, t0) and (s1, t1).
                while (j < listOfSourceList[i].Count && j < listOfTargetList[i].Count)
                {
                    preResults.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(listOfSourceList[i][j], listOfTargetList[i][j]));
                    j++;
                }

                // If number of terminal in source list is larger than target list. Guarantee in one-row situation, that each source item is considered once.
                // ex. source terminal in left has only one item, while the target has 2. It is weird but can happen
                while (j < listOfSourceList[i].Count)
                {
                    // Continuing that example, s2 is kept with a null target, so every source
                    // terminal appears in exactly one pair.
                    preResults.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(listOfSourceList[i][j], null));
                    j++;
                }

                // if terminal numbers in target is larger than source
                while (j < listOfTargetList[i].Count)
                {
                    // At most one of the two trailing loops runs for a side, because j already
                    // equals the shorter count.
                    preResults.Add(new KeyValuePair<ElementWrapper, ElementWrapper>(null, listOfTargetList[i][j]));
                    j++;
                }
            }

            // An empty source or target still yields pairs; each terminal of the other side is
            // paired with null.
            return preResults;
        }

        private static bool CompareSMPoint(SMPoint source, SMPoint target)
        {
            // True when source sorts after target: larger X, or equal X and larger Y. For example,
            // (0, 10) is after (0, 5), and (4, 0) is after (0, 20).
            return ((source.X > target.X) || ((source.X == target.X) && (source.Y > target.Y)));
        }

        private static int CompareHotspots(SMPoint source, SMPoint target)
        {
            if (CompareSMPoint(source, target))
            {
                return 1;
            }
            return CompareSMPoint(target, source) ? -1 : 0;
        }

        private static int GetWrapperKindRank(ElementWrapper wrapper)
        {
            if (wrapper is ConnectorPaneTerminalWrapper)
            {
                return 0;
            }
            return (wrapper is TerminalWrapper) ? 1 : 2;
        }

        /// <summary>
        /// Sort the mapping result pair(in two list) by their location. Primary by x, second by y
        /// </summary>
        private static void SortTerminalByLocation(List<List<ElementWrapper>> listOfList)
        {
            foreach (List<ElementWrapper> list in listOfList)
            {
                // Each side is sorted in place, and the rank pairing depends on that order.
                list.Sort(
                    delegate (ElementWrapper left, ElementWrapper right)
                    {
                        // Wrappers of different kinds are ordered by kind.
                        int leftRank = GetWrapperKindRank(left);
                        int rightRank = GetWrapperKindRank(right);
                        if (leftRank != rightRank)
                        {
                            return leftRank.CompareTo(rightRank);
                        }

                        // Only two wrappers of the same one of these two kinds are compared by
                        // hotspot.
                        if (left is ConnectorPaneTerminalWrapper && right is ConnectorPaneTerminalWrapper)
                        {
                            return CompareHotspots(((ConnectorPaneTerminalWrapper)left).SpecificConnectorPaneTerminal.Hotspot,
                                ((ConnectorPaneTerminalWrapper)right).SpecificConnectorPaneTerminal.Hotspot);
                        }

                        if (left is TerminalWrapper && right is TerminalWrapper)
                        {
                            return CompareHotspots(((TerminalWrapper)left).Terminal.Hotspot,
                                ((TerminalWrapper)right).Terminal.Hotspot);
                        }

                        // Any other pair of the same kind counts as equal.
                        return 0;
                    });
            }
        }

        /// <summary>
        /// Group all the terminals by their location.
        /// </summary>
        private static List<List<ElementWrapper>> GroupTerminals(ICollection<ElementWrapper> collection)
        {
            // Find the Max(X coordinate) and Max(Y coordinate) in order to do the grouping
            float xMax = 0f;
            float yMax = 0f;

            // 0 is left  1 is top 2 is right 3 is bottom
            List<ElementWrapper> LeftTerminalList = new List<ElementWrapper>();

            List<ElementWrapper> RightTerminalList = new List<ElementWrapper>();

            List<ElementWrapper> TopTerminalList = new List<ElementWrapper>();

            List<ElementWrapper> BottomTerminalList = new List<ElementWrapper>();

            foreach (ElementWrapper wrapper in collection)
            {
                // Wrappers of neither kind keep SMPoint.Empty and are grouped by that point.
                SMPoint hotspot = SMPoint.Empty;
                if (wrapper is ConnectorPaneTerminalWrapper)
                {
                    hotspot = ((ConnectorPaneTerminalWrapper)wrapper).SpecificConnectorPaneTerminal.Hotspot;
                }
                else if (wrapper is TerminalWrapper)
                {
                    hotspot = ((TerminalWrapper)wrapper).Terminal.Hotspot;
                }

                // xMax starts at zero, so the right side is only detected when some hotspot has a
                // positive X.
                if (hotspot.X > xMax)
                {
                    xMax = hotspot.X;
                }

                if (hotspot.Y > yMax)
                {
                    yMax = hotspot.Y;
                }
            }

            foreach (ElementWrapper wrapper in collection)
            {
                SMPoint hotspot = SMPoint.Empty;
                if (wrapper is ConnectorPaneTerminalWrapper)
                {
                    hotspot = ((ConnectorPaneTerminalWrapper)wrapper).SpecificConnectorPaneTerminal.Hotspot;
                }
                else if (wrapper is TerminalWrapper)
                {
                    hotspot = ((TerminalWrapper)wrapper).Terminal.Hotspot;
                }

                // Checks run in this order, so a point at X = 0 goes left even when Y = 0, and a
                // point at Y = 0 goes top even when X = xMax.
                if (hotspot.X == 0)
                {
                    LeftTerminalList.Add(wrapper);
                }
                else if (hotspot.Y == 0)
                {
                    TopTerminalList.Add(wrapper);
                }
                else if (hotspot.X == xMax)
                {
                    RightTerminalList.Add(wrapper);
                }
                else
                {
                    // Every remaining point lands here, including points that lie on no edge.
                    BottomTerminalList.Add(wrapper);
                }
            }

            // The order of this list fixes the side index used by GetComparableTerminalPairs.
            return new List<List<ElementWrapper>>() { LeftTerminalList, TopTerminalList, RightTerminalList, BottomTerminalList };
        }

        /// <summary>
        /// Gets the location of a terminal and the number of terminals that share it.
        /// </summary>
        /// <param name="terminal">source terminal</param>
        /// <param name="terminals">Terminals contained in the same boundary</param>
        /// <returns>Terminal location info</returns>
        public static TerminalsLayoutInfo GetTerminalLayoutInfo(NationalInstruments.SourceModel.Terminal terminal, IEnumerable<NationalInstruments.SourceModel.Terminal> terminals)
        {
            // Both maxima start at zero and come only from terminals, not from the given terminal.
            // The returned count includes the terminal itself when it appears in terminals; the
            // ordering on the top or bottom path does not change the count.
            float xMax = 0;
            float yMax = 0;

            // A terminal at X = 0 or X = xMax counts as left or right even when its Y is 0; any
            // other terminal is top when Y = 0 and bottom otherwise.
            foreach (var t in terminals)
            {
                var loc = t.Hotspot;

                // Compute boundaries x,y
                if (loc.X > xMax)
                {
                    xMax = loc.X;
                }
                if (loc.Y > yMax)
                {
                    yMax = loc.Y;
                }
            }

            // Filter the list of terminals that have the same x / y as the specified terminal
            if (terminal.Hotspot.X == 0 || terminal.Hotspot.X == xMax)
            {
                // are located on the left or right
                var correctTerminals = terminals.Where(item => (item.Hotspot.X.Equals(terminal.Hotspot.X)));
                // Get Info
                return new TerminalsLayoutInfo(
                    (terminal.Hotspot.X == 0) ? TerminalLocation.Left : TerminalLocation.Right,
                    correctTerminals.Count());
            }
            else
            {
                // are located on the top or bottom
                var correctTerminals = terminals.Where(item => (item.Hotspot.Y.Equals(terminal.Hotspot.Y))).OrderBy(item => item.Hotspot.X);
                // Get Info
                return new TerminalsLayoutInfo(
                    (terminal.Hotspot.Y == 0) ? TerminalLocation.Top : TerminalLocation.Bottom,
                    correctTerminals.Count());
            }
        }
    }

    /// <summary>
    /// This is a data structure used to hold terminal information of one connector pane.
    /// All list of hotspots sorted by convention.
    /// </summary>
    public class NodeTerminalsTemplate
    {
        /// <summary>
        /// Hotspots on the left side
        /// </summary>
        public IList<SMPoint> LeftHotspots { get; private set; }

        /// <summary>
        /// Hotspots on the right side
        /// </summary>
        public IList<SMPoint> RightHotspots { get; private set; }

        /// <summary>
        /// Hotspots on the top side
        /// </summary>
        public IList<SMPoint> TopHotspots { get; private set; }

        /// <summary>
        /// Hotspots on the bottom side
        /// </summary>
        public IList<SMPoint> BottomHotspots { get; private set; }

        /// <summary>
        /// Hotspots in the middle, not on the border
        /// </summary>
        public IList<SMPoint> NotBoundaryHotspots { get; private set; }

        /// <summary>
        /// Constructor for NodeTerminalTemplate, which stores the hotspot into lists sorted by location and index
        /// </summary>
        /// <param name="leftHotspots">left list for hotspots</param>
        /// <param name="rightHotspots">right list for hotspots</param>
        /// <param name="topHotspots">top list for hotspots</param>
        /// <param name="bottomHotspots">bottom list for hotspots</param>
        /// <param name="notBoundaryHotspots">notBoundary list for hotspots</param>
        public NodeTerminalsTemplate(IList<SMPoint> leftHotspots, IList<SMPoint> rightHotspots,
            IList<SMPoint> topHotspots, IList<SMPoint> bottomHotspots, IList<SMPoint> notBoundaryHotspots)
        {
            // The lists are stored as given, not copied, so later changes by the caller show
            // through.
            LeftHotspots = leftHotspots;
            RightHotspots = rightHotspots;
            TopHotspots = topHotspots;
            BottomHotspots = bottomHotspots;
            NotBoundaryHotspots = notBoundaryHotspots;
        }

        /// <summary>
        /// Return an empty <see cref="NodeTerminalsTemplate"/> object.
        /// </summary>
        public static readonly NodeTerminalsTemplate EmptyTemplate =
            new NodeTerminalsTemplate(new List<SMPoint>(), new List<SMPoint>(), new List<SMPoint>(), new List<SMPoint>(), new List<SMPoint>());

        /// <summary>
        /// Create a NodeTerminalsTemplate data structure given all the terminal hotspots of a node and the bounds of the node.
        /// </summary>
        /// <param name="hotspots">the hotspot list of the node</param>
        /// <param name="bounds">the bounds of the node</param>
        /// <returns>a new NodeTerminalsTemplate object</returns>
        public static NodeTerminalsTemplate GetNodeTerminalsAllIndex(IList<SMPoint> hotspots, SMRect bounds)
        {
            // An empty list returns the shared EmptyTemplate instead of a new object, so callers
            // must not add to its lists.
            if (!hotspots.IsEmpty())
            {
                IList<SMPoint> left = new List<SMPoint>();
                IList<SMPoint> right = new List<SMPoint>();
                IList<SMPoint> top = new List<SMPoint>();
                IList<SMPoint> bottom = new List<SMPoint>();
                IList<SMPoint> notBoundary = new List<SMPoint>();

                // Loop over each hotspot and find out whether it's located on the boundary, if yes put it into the corresponding list.
                foreach (SMPoint hotspot in hotspots)
                {
                    // Sides are tested left, right, top, bottom, so corner points go to left or
                    // right, never top or bottom. Unlike GroupTerminals, the right and bottom
                    // edges come from bounds, not from the largest hotspot.
                    if (hotspot.X == 0)
                    {
                        left.Add(hotspot);
                    }
                    else if (hotspot.X == bounds.Width)
                    {
                        right.Add(hotspot);
                    }
                    else if (hotspot.Y == 0)
                    {
                        top.Add(hotspot);
                    }
                    else if (hotspot.Y == bounds.Height)
                    {
                        bottom.Add(hotspot);
                    }
                    else
                    {
                        // Points strictly inside the bounds, and points outside them, are kept
                        // here.
                        notBoundary.Add(hotspot);
                    }
                }

                // Sorting
                left = left.OrderBy(item => item.Y).ToList();
                right = right.OrderBy(item => item.Y).ToList();
                top = top.OrderBy(item => item.X).ToList();
                bottom = bottom.OrderBy(item => item.X).ToList();
                // OrderBy is stable, so sorting by X and then by Y gives Y as the primary key and
                // X as the tie-break.
                notBoundary = notBoundary.OrderBy(item => item.X).OrderBy(item => item.Y).ToList();

                return new NodeTerminalsTemplate(left, right, top, bottom, notBoundary);
            }
            else
            {
                return EmptyTemplate;
            }
        }

        /// <summary>
        /// Create a NodeTerminalsTemplate data structure given all the terminal hotspots of a node and the bounds of the node.
        /// </summary>
        /// <param name="terminals">the <see cref="IEnumerable{Terminal}"/></param>
        /// <param name="bounds">the bounds of the node</param>
        /// <returns>a new NodeTerminalsTemplate object</returns>
        public static NodeTerminalsTemplate GetNodeTerminalsTemplate(IEnumerable<Terminal> terminals, SMRect bounds)
        {
            return GetNodeTerminalsAllIndex(new List<SMPoint>(
                from x in terminals
                select x.Hotspot), bounds);
        }

        /// <summary>
        /// Returns a string representing the name of the terminal given its hotspot in the node terminal template
        /// </summary>
        /// <param name="hotspot">hotspot of the terminal</param>
        /// <returns>the terminal name, or an empty string if the hotspot is not on a side</returns>
        public string GetTerminalIndexName(SMPoint hotspot)
        {
            int index;
            // Indexes are one-based; IndexOf returns -1 when absent, so 0 means not found. A
            // hotspot third in LeftHotspots gives index 3, and a repeated hotspot gets its first
            // position.
            index = LeftHotspots.IndexOf(hotspot) + 1;
            if (index != 0)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Left_Terminals, index);
            }
            // Sides are searched left, right, top, bottom, and the first match wins.
            index = RightHotspots.IndexOf(hotspot) + 1;
            if (index != 0)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Right_Terminals, index);
            }
            index = TopHotspots.IndexOf(hotspot) + 1;
            if (index != 0)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Top_Terminals, index);
            }
            index = BottomHotspots.IndexOf(hotspot) + 1;
            if (index != 0)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Bottom_Terminals, index);
            }

            // NotBoundaryHotspots are never searched, so interior points also give the empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Checks whether this template is equal in number of hotspots to the given template or not.
        /// </summary>
        /// <param name="classification">a template to compare to</param>
        /// <returns>true iff for each side the number of hotspots is the same as it is in the given classification</returns>
        public bool EqualHotspotsNumber(NodeTerminalsTemplate classification)
        {
            // Interior hotspots are not counted, so two templates can be equal here while holding
            // different numbers of terminals.
            return LeftHotspots.Count == classification.LeftHotspots.Count &&
                   RightHotspots.Count == classification.RightHotspots.Count &&
                   TopHotspots.Count == classification.TopHotspots.Count &&
                   BottomHotspots.Count == classification.BottomHotspots.Count;
        }

        /// <summary>
        /// Returns a string representing the amounts of hotspots on each of the connector pane sides
        /// </summary>
        public override string ToString()
        {
            // The arguments go left, right, top, bottom as placeholders 0 to 3.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.ConnectorPaneTemplate, LeftHotspots.Count, RightHotspots.Count, TopHotspots.Count, BottomHotspots.Count);
        }
    }

    /// <summary>
    /// This is a data structure used to store location and index, which helps to determine its coordinate in the connector pane
    /// Use this structure to avoid the conversion computation from hotspot to connector pane index.
    /// </summary>
    public class TerminalLocationWithIndex
    {
        /// <summary>
        /// An empty template with terminal at not on the boundary and index = 0
        /// </summary>
        public static readonly TerminalLocationWithIndex EmptyTemplate = new TerminalLocationWithIndex(TerminalLocation.NotOnBoundary, 0);

        /// <summary>
        /// Location of a terminal, where it lies on a node
        /// </summary>
        public TerminalLocation Location { get; private set; }

        /// <summary>
        /// The corresponding index of the terminal, from left to right, top to bottom
        /// </summary>
        public int Index { get; private set; }


        /// <summary>
        /// Constructor for TerminalLocation with Index
        /// </summary>
        /// <param name="location">location of the terminal</param>
        /// <param name="index">one-based index of the terminal at the location</param>
        public TerminalLocationWithIndex(TerminalLocation location, int index)
        {
            Location = location;
            Index = index;
        }

        /// <summary>
        /// Given a terminal hotspot and a node to check, return the TerminalLocation and Index of the terminal at that hotspot
        /// </summary>
        /// <param name="hotspot">input hotspot</param>
        /// <param name="sourceConnectedElement">connected element</param>
        /// <returns>the location and index, or <see cref="EmptyTemplate"/> if not found</returns>
        public static TerminalLocationWithIndex GetTerminalIndex(SMPoint hotspot, ContentWrapper sourceConnectedElement)
        {
            // sourceConnectedElement must be a ConnectableWrapper, since the result of the cast is
            // used without a check. The template is rebuilt on every call.
            NodeTerminalsTemplate template = NodeTerminalsTemplate.GetNodeTerminalsTemplate((sourceConnectedElement as ConnectableWrapper).SpecificConnectable.Terminals,
                sourceConnectedElement.Bounds);

            for (int i = 0; i < template.LeftHotspots.Count(); i++)
            {
                if (template.LeftHotspots[i] == hotspot)
                {
                    // Converts to the one-based index; the method returns at once, so the
                    // increment never affects the loop.
                    i++;
                    return new TerminalLocationWithIndex(TerminalLocation.Left, i);
                }
            }

            for (int i = 0; i < template.RightHotspots.Count(); i++)
            {
                if (template.RightHotspots[i] == hotspot)
                {
                    i++;
                    return new TerminalLocationWithIndex(TerminalLocation.Right, i);
                }
            }

            for (int i = 0; i < template.TopHotspots.Count(); i++)
            {
                if (template.TopHotspots[i] == hotspot)
                {
                    i++;
                    return new TerminalLocationWithIndex(TerminalLocation.Top, i);
                }
            }

            for (int i = 0; i < template.BottomHotspots.Count(); i++)
            {
                if (template.BottomHotspots[i] == hotspot)
                {
                    i++;
                    return new TerminalLocationWithIndex(TerminalLocation.Bottom, i);
                }
            }

            // Interior points also get a one-based index, ordered by Y and then X.
            for (int i = 0; i < template.NotBoundaryHotspots.Count(); i++)
            {
                if (template.NotBoundaryHotspots[i] == hotspot)
                {
                    i++;
                    return new TerminalLocationWithIndex(TerminalLocation.NotOnBoundary, i);
                }
            }

            // A found hotspot never has index 0, so this value marks the not-found result.
            return EmptyTemplate;
        }

        /// <summary>
        /// == operator override
        /// </summary>
        /// <param name="source">source Terminal Location With Index</param>
        /// <param name="target">target Terminal Location With Index</param>
        /// <returns>true if both are on the same boundary location with the same index</returns>
        public static bool operator ==(TerminalLocationWithIndex source, TerminalLocationWithIndex target)
        {
            // A NotOnBoundary value compares unequal to everything, itself included, so not-found
            // results and interior points never match. Both operands must be non-null, since
            // Location is read without a check.
            if (source.Location == TerminalLocation.NotOnBoundary || target.Location == TerminalLocation.NotOnBoundary)
            {
                return false;
            }

            if (source.Location == target.Location && source.Index == target.Index)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// != operator override
        /// </summary>
        /// <param name="source">source</param>
        /// <param name="target">target</param>
        /// <returns>true if the two are not equal</returns>
        public static bool operator !=(TerminalLocationWithIndex source, TerminalLocationWithIndex target)
        {
            return !(source == target);
        }

        /// <summary>
        /// Equals override
        /// </summary>
        public override bool Equals(object obj)
        {
            // Goes through operator ==, so the NotOnBoundary rule applies here too.
            return (obj is TerminalLocationWithIndex && this == ((TerminalLocationWithIndex)obj));
        }

        /// <summary>
        /// GetHashCode override
        /// </summary>
        public override int GetHashCode()
        {
            // Equal values share Location and Index, so they share this hash.
            return Location.GetHashCode() ^ Index.GetHashCode();
        }
    }

    /// <summary>
    /// Holds the specific kind of an <see cref="ElementWrapper"/> and its owner.
    /// This struct is immutable.
    /// </summary>
    internal struct OwnerAndKind
    {
        private string _specificKind;
        private ElementWrapper _owner;

        /// <summary>
        /// Specific kind of the <see cref="ElementWrapper"/>.
        /// </summary>
        public string SpecificKind => _specificKind;

        /// <summary>
        /// Owner of the <see cref="ElementWrapper"/>.
        /// </summary>
        public ElementWrapper Owner => _owner;

        /// <summary>
        /// Creates a struct with the specific kind and owner.
        /// </summary>
        /// <param name="specificKind">Specific kind of the object</param>
        /// <param name="owner">Owner of the object</param>
        public OwnerAndKind(string specificKind, ElementWrapper owner)
        {
            _specificKind = specificKind;
            _owner = owner;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (!(obj is OwnerAndKind))
            {
                return false;
            }

            OwnerAndKind ownerAndKind = (OwnerAndKind)obj;
            // SpecificKind must be non-null here. Owner is compared with ==, not with Equals.
            return SpecificKind.Equals(ownerAndKind.SpecificKind) && Owner == ownerAndKind.Owner;
        }

        /// <summary>Equality</summary>
        public static bool operator ==(OwnerAndKind source, OwnerAndKind target) => source.Equals(target);

        /// <summary>Inequality</summary>
        public static bool operator !=(OwnerAndKind source, OwnerAndKind target) => !source.Equals(target);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Owner is left out of the hash; this stays consistent with Equals, since equal values
            // always share SpecificKind, but values of one kind with different owners share a
            // hash.
            return SpecificKind.GetHashCode();
        }
    }
}
