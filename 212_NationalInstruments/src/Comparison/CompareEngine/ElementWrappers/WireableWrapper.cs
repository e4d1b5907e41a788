using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// The wrapper for the SourceModel Node, BorderNode, Wire and Label class.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification =  "The WireableWrapper sometimes takes TOO much responsibilities. There exists a bug in CompareEngine working item 225051, recording this long term issue."),]
    public class WireableWrapper : ConnectableWrapper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wireable">one SourceModel Wireable object</param>
        /// <param name="ownerWrapper">one ElementWrapper object which contains this wireable element.
        /// For those contained in the BD or Diagram directly, ownerWrapper is empty</param>
        public WireableWrapper(Wireable wireable, ContentWrapper ownerWrapper) :
            base(wireable, ownerWrapper)
        {
            // The list must exist before the next call fills it. The base constructor has already
            // set Content, which the fill reads through SpecificWireable.
            NeighborWireableInfoList = new System.Collections.ObjectModel.Collection<ConnectionInfo>();
            InitializeNeighborConnectionInformationList();
        }

        /// <summary>
        /// The information about each terminal of the neighbor elements.
        /// </summary>
        internal ICollection<ConnectionInfo> NeighborWireableInfoList { get; private set; }

        /// <summary>
        /// The specific wireable element of the content property
        /// </summary>
        public Wireable SpecificWireable
        {
            // Throws InvalidCastException if Content is not a Wireable.
            get { return (Wireable)Content; }
        }
        
        
        /// <summary>
        /// Initialize the neighbor information.
        /// </summary>
        protected void InitializeNeighborConnectionInformationList()
        {
            IEnumerable<WireableTerminal> terminalList;
            // Only nodes and border nodes supply terminals here. Any other wireable returns early
            // and keeps an empty neighbor list.
            if (SpecificWireable is BorderNode)
            {
                terminalList = ((BorderNode)SpecificWireable).BorderNodeTerminals;
            }
            else if (SpecificWireable is Node)
            {
                terminalList = ((Node)SpecificWireable).NodeTerminals;
            }
            else
            {
                return;
            }

            foreach (WireableTerminal wireableTerminal in terminalList)
            {
                WireTerminal connectedWireTerminal = wireableTerminal.ConnectedWireTerminal;
                if (connectedWireTerminal != null)
                {
                    // Every terminal on the attached wire is visited. A branched wire therefore
                    // yields one neighbor for each node or border node it reaches, not just one
                    // far end.
                    foreach (WireTerminal wireTerminal in connectedWireTerminal.Wire.WireTerminals)
                    {
                        Terminal term = wireTerminal.ConnectedTerminal;
                        ConnectionInfo connectionInformation = null;
                        Connectable connectable = null;
                        // Terminals that belong to neither a node nor a border node produce no
                        // entry.
                        if (term is NodeTerminal)
                        {
                            connectable = ((NodeTerminal)term).Node;
                        }
                        else if (term is BorderNodeTerminal)
                        {
                            connectable = ((BorderNodeTerminal)term).BorderNode;
                        }

                        // The wire also ends at this element's own terminal. Comparing identifiers
                        // keeps this element out of its own neighbor list.
                        if (connectable != null && connectable.Identifier != Content.Identifier)
                        {
                            connectionInformation = new ConnectionInfo(connectable, wireableTerminal, term, wireableTerminal.Direction);
                        }
                        // Contains relies on ConnectionInfo equality to drop a neighbor that is
                        // reached twice.
                        if (connectionInformation != null && !NeighborWireableInfoList.Contains(connectionInformation))
                        {
                            NeighborWireableInfoList.Add(connectionInformation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine that whether this element and targetElement are connected to the same number of other elements
        /// ignoring locating terminals, and in addition, whether they are the same in each terminal with the number of connections.
        /// </summary>
        /// <param name="target">The target wrapper element that contains the terminal information.</param>
        /// <returns>A boolean value</returns>
        /// <descriptions>
        /// The definition of similar: A node has three terminal(normal priority, wire datatype, id=0), A neighbor node connected to target element's first terminal, another one 
        /// connected to target element's second terminal and the third one to the last terminal.
        /// Another Element has also three terminals with the same priority, and the number of wires connected to each terminal is also the same with its counterpart. But the three 
        /// neighbor nodes are connected the second terminal, the third terminal and the first terminal respectively.
        /// The result of this method is true.
        /// Because the messages of terminal named, id and other attributes locating in node is lost if we use a Hash Function construction
        /// </descriptions>
        public bool SameNumberOfNeighborConnectionsInEachTerminal(WireableWrapper target)
        {
            // Entries are paired by list position, so both lists must be built in the same
            // terminal order. Only the owner-terminal hotspots are compared, and two empty lists
            // give true.
            IEnumerator<ConnectionInfo> iteratorOne = NeighborWireableInfoList.GetEnumerator();
            IEnumerator<ConnectionInfo> iteratorTwo = target.NeighborWireableInfoList.GetEnumerator();
            if (NeighborWireableInfoList.Count() == target.NeighborWireableInfoList.Count())
            {
                while (iteratorOne.MoveNext() && iteratorTwo.MoveNext())
                {
                    if (iteratorOne.Current.OwnerTerminal.Hotspot != iteratorTwo.Current.OwnerTerminal.Hotspot)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares this wrapper (the source) with the target wrapper for identification.
        /// </summary>
        /// <param name="targetContentWrapper">The target wrapper to compare to.</param>
        /// <param name="matchResult">The MatchResult that represents the result of a match between this wrapper (the 
        /// source) and the given targetWrapper. Use this MatchResult reference to query any necessary details about the
        /// match results of child wrappers.</param>
        /// <returns>int that represents a similarity factor, in no particular scale, with higher returned values indicating
        /// higher levels of similarity.</returns>
        public override int CompareForMatch(ContentWrapper targetContentWrapper, IMatchResultSet matchResult)
        {
            // The connection bonus is added only when the target is also a WireableWrapper.
            // Otherwise the base score stands alone.
            int compareValue = base.CompareForMatch(targetContentWrapper, matchResult);
            WireableWrapper targetWrapper = targetContentWrapper as WireableWrapper;
            if (targetWrapper != null)
            {
                compareValue += SimilarConnectedWireCount(targetWrapper);
            }
            return compareValue;
        }

        /// <summary>
        /// Determine the terminals of these two wireables are similar. In another word it determines the match
        /// connection score of the two wirerables that represent the matching degree of terminals of wirables.
        /// </summary>
        /// <param name="target">The target wrapper to compare to.</param>
        /// <returns>Get the similar connect wire count</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Need to be cleaned up as noted in CompareEngine CR 225051."),]
        public int SimilarConnectedWireCount(WireableWrapper target)
        {
            int similarWireCount = 0;
            // Pairing entries by position is only meaningful once the per-terminal counts agree.
            // Otherwise the count stays 0.
            if (SameNumberOfImmediateConnectionsInEachTerminal(target))
            {
                IEnumerator<ConnectionInfo> sourceOwnerTerminalIterator = ImmediateConnectionInfoList.GetEnumerator();
                IEnumerator<ConnectionInfo> targetOwnerTerminalIterator = target.ImmediateConnectionInfoList.GetEnumerator();
                while (sourceOwnerTerminalIterator.MoveNext() && targetOwnerTerminalIterator.MoveNext())
                {
                    WireTerminal currentWireTerminal = sourceOwnerTerminalIterator.Current.ConnectedTerminal as WireTerminal;
                    WireTerminal targetWireTerminal = targetOwnerTerminalIterator.Current.ConnectedTerminal as WireTerminal;
                    // Pairs with differing directions score nothing. Input wires are measured from
                    // their left-top joint and output wires from their right-top joint. The wire
                    // sizes must agree as well.
                    if (sourceOwnerTerminalIterator.Current.Direction == Direction.Input &&
                        targetOwnerTerminalIterator.Current.Direction == Direction.Input)
                    {
                        if (currentWireTerminal != null && targetWireTerminal != null
                            && WireWrapper.GetTerminalPositionRelativeToLeftTopJoint(currentWireTerminal)
                                == WireWrapper.GetTerminalPositionRelativeToLeftTopJoint(targetWireTerminal)
                            && Restricted.Comparison.CompareEngine.ComparisonResult.CompareUtilities.IsSameSize(currentWireTerminal.Wire.Bounds, targetWireTerminal.Wire.Bounds))
                        {
                            similarWireCount++;
                        }
                    }
                    else if (sourceOwnerTerminalIterator.Current.Direction == Direction.Output &&
                        targetOwnerTerminalIterator.Current.Direction == Direction.Output)
                    {
                        if (currentWireTerminal != null && targetWireTerminal != null
                            && WireWrapper.GetTerminalPositionRelativeToRightTopJoint(currentWireTerminal)
                                == WireWrapper.GetTerminalPositionRelativeToRightTopJoint(targetWireTerminal)
                            && Restricted.Comparison.CompareEngine.ComparisonResult.CompareUtilities.IsSameSize(currentWireTerminal.Wire.Bounds, targetWireTerminal.Wire.Bounds))
                        {
                            similarWireCount++;
                        }
                    }
                }
            }
            // A single similar wire may be coincidence, so a count of 0 or 1 adds nothing. For
            // example, 1 gives 0 and 3 gives 3.
            if (similarWireCount <= 1)
            {
                return 0;
            }
            else
            {
                return similarWireCount;
            }
        }

        /// <summary>
        /// When wrapper tree is constructed, some followers of the ElementWrapper need to resolve the node reference.
        /// This method will be called for resolving the reference after all elements are created.
        /// </summary>
        /// <param name="contents">The contents that contain this element.</param>
        public override void PostParsingAction(IDictionary<Content, ContentWrapper> contents)
        {
            // This runs after every wrapper exists, so neighbor contents can now be mapped to
            // their wrappers.
            base.PostParsingAction(contents);
            foreach (ConnectionInfo wireableInfo in NeighborWireableInfoList)
            {
                // A neighbor that is not in the given dictionary gets a null ConnectedElement.
                wireableInfo.ConnectedElement = contents.ContainsKey(wireableInfo.ConnectedContent)
                                                    ? contents[wireableInfo.ConnectedContent]
                                                    : null;
            }
        }
    }
}
