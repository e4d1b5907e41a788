using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.Matching;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper class for wire on block diagram.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The WireWrapper sometimes takes TOO much responsibilities. There exists a bug in CompareEngine working item 225051, recording this long term issue."),]
    public class WireWrapper : ConnectableWrapper, IContentWithBounds
    {
        #region Public Properties

        /// <summary>
        /// The specific wire element of the content property
        /// </summary>
        public Wire SpecificWire
        {
            // Throws InvalidCastException if Content is not a Wire.
            get { return (Wire)Content; }
        }

        /// <summary>
        /// Determine whether a wire is a Single Input Wire.
        /// SingleInputWire: Has one input connection and potentially multiple output connections.
        /// The input connection is the one with the input direction which is retrieved in ImmediateConnectionInfo.
        /// </summary>
        /// <returns>return true if wire is a SingleInputWire; otherwise return false </returns>
        public bool IsSingleInputWire
        {
            get
            {
                // This is true only for exactly one input connection. A wire with no inputs or
                // several inputs gives false.
                return ImmediateConnectionInfoList.Where(wireConnectionInfo => wireConnectionInfo.Direction == Direction.Input).Count() == 1;
            }
        }

        public override Element HighlightElement
        {
            get
            {
                // No need to find in hidden wire wrapper
                if (!SpecificWire.Visible)
                {
                    // A hidden wire has nothing visible to highlight, so a connected element
                    // stands in. The result is null when the wire has no connections.
                    return GetHighlightConnectedElement();
                }
                return base.HighlightElement;
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Joint positions are left out of the property diff. Shape changes are reported
                // once through WireTopologyPropertySymbol instead.
                return base.ComparableDynamicPropertiesFromSelf.Where(
                    dynamicProperty => dynamicProperty.Key != NationalInstruments.SourceModel.Wire.JointsPropertySymbol);
            }
        }
        
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="wire">The SourceModel element wire.</param>
        /// <param name="ownerWrapper">The content in which the wire is contained.</param>
        public WireWrapper(Wire wire, ContentWrapper ownerWrapper)
            : base(wire, ownerWrapper)
        {
        }

        #endregion

        #region CompareResult

        #region WireTopologyProperty
        // We could not use joint, because there is no child property in joint, a work around performs that we iterate all joints and add all joints to the 
        // children properties list in  Block diagram, but then we will confront the consistent control with the local children list of wire. 
        // Here is really messy and difficult to solve when it comes to the consistent control in wire, and this method will lead to great workload if we 
        // want to fix this bug.In addition, different attributes will also go through into this kind of messy situation.

        // However, in SourceModel, I think the modification of joints is the move of WireTopology, I think it will make thing easier and clearer.
        /// <summary>
        /// the wire topology
        /// </summary>
        public static readonly string WireTopologyProperty = LocalizationHelpers.NotLocalized(@"Wire_Topology");

        /// <summary>
        /// the wire topology property symbol
        /// </summary>
        public static readonly ArtificialPropertySymbol WireTopologyPropertySymbol = new ArtificialPropertySymbol(
            WireTopologyProperty, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Property_Wire_Topology_Name,
            delegate(CompareResult owner, object source, object target, DifferenceTypes types) { return new ArtificialPropertyDifferenceDescription(owner, source, target, WireTopologyPropertySymbol, types); });
        #endregion

        #region WireConnectionProperty
        /// <summary>
        /// The name of the Visual Connection Property.
        /// </summary>
        public static readonly string WireConnectionProperty = LocalizationHelpers.NotLocalized(@"Wire_Connection");

        /// <summary>
        /// The symbol of the visual connection property.
        /// </summary>
        public static readonly ArtificialPropertySymbol WireConnectionPropertySymbol = new ArtificialPropertySymbol(
            WireConnectionProperty, Restricted.Comparison.CompareEngine.Resources.LocalizedStrings.Property_Wire_Connection_Name,
            delegate(CompareResult owner, object source, object target, DifferenceTypes types) { return new ArtificialPropertyDifferenceDescription(owner, source, target, WireConnectionPropertySymbol, types); });
        #endregion

        /// <summary>
        /// Customize the compare result of the wire.
        /// </summary>
        /// <param name="target">target is the target element wrapper to compare to.</param>
        /// <param name="matchResult">matchResult that represents the result of a match between this wrapper and the given target wrapper.
        /// Use this MatchResult reference to query any necessary details about the match results of child wrappers.</param>
        /// <param name="compareResult">CompareResultModified that represents the result of comparing the current element against the target element.</param>
        /// <exception cref="System.ArgumentException">if the argument, target, is not a WireWrapper</exception>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);
            // When the element kind already differs, connection and shape are not compared.
            if (!compareResult.DifferenceDescriptions.Contains(ElementWrapper.SpecificKindPropertySymbol))
            {
                WireWrapper targetWire = target as WireWrapper;
                if (targetWire == null)
                {
                    // This point is reached only when the kinds match, so the target is expected
                    // to be a wire as well.
                    throw new ArgumentException("Argument type is incorrect, only can compare a wire to a wire", "target");
                }
                else
                {
                    // A connection change is functional and takes precedence. Shape is checked
                    // only when the connections agree, so at most one of the two differences is
                    // added.
                    if (!WireConnectionAreSame(targetWire, matchResult))
                    {
                        compareResult.Add(WireConnectionPropertySymbol.CreateDifference(compareResult, null, null, DifferenceTypes.FunctionalChanged));
                    }
                    else if (!WireTopologyAreSame(targetWire))
                    {
                        compareResult.Add(WireTopologyPropertySymbol.CreateDifference(compareResult, null, null, DifferenceTypes.VisualChanged));
                    }
                }
            }
        }

        /// <summary>
        /// The pair we can compare between followers.
        /// </summary>
        /// <param name="source">the source followers</param>
        /// <param name="target">the target followers</param>
        /// <param name="matchResultSet">the matching result</param>
        /// <returns>Match results pairs in the follower pairs.</returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>> GetFollowerPairsToCompare(
            IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // Joints are covered by the topology check and terminals by the connection check, so
            // both are left out of follower pairing.
            List<ElementWrapper> resultSources = source.Where(x => !(x.Element is WireJoint) && !(x.Element is Terminal)).ToList();
            List<ElementWrapper> resultTargets = target.Where(x => !(x.Element is WireJoint) && !(x.Element is Terminal)).ToList();
            return base.GetFollowerPairsToCompare(resultSources, resultTargets, matchResultSet);
        }
        #endregion

        #region gernerate ajacent joints of one wire
        /// <summary>
        /// the CompareAxis delegate
        /// </summary>
        /// <param name="first">the coordinate value of axis Y in the first Point</param>
        /// <param name="second">the coordinate value of axis X in the second Point</param>
        /// <returns>If first is larger or smaller than second</returns>
        internal delegate bool CompareAxis(float first, float second);

        /// <summary>
        /// Joint is used for finding topological sort in wire
        /// </summary>
        internal class Joint
        {
            /// <summary>
            /// retrieve the actually wire joint 
            /// </summary>
            public WireJoint WireJoint { get; set; }

            /// <summary>
            /// retrieve the parent joint
            /// </summary>
            public Joint Parent { get; set; }

            /// <summary>
            /// the constructor
            /// </summary>
            /// <param name="wireJoint">the Source Model WireJoint </param>
            public Joint(WireJoint wireJoint) : this(wireJoint, null)
            {
            }

            /// <summary>
            /// the constructor
            /// </summary>
            /// <param name="wireJoint">the Source Model WireJoint </param>
            /// <param name="parentJoint">the wire joint wrapper to represent the parent wire joint</param>
            public Joint(WireJoint wireJoint, Joint parentJoint)
            {
                WireJoint = wireJoint;
                Parent = parentJoint;
            }
        }

        /// <summary>
        /// Determine if first value is larger than second value
        /// </summary>
        /// <param name="first">the first single value</param>
        /// <param name="second">the second single value</param>
        /// <returns>the boolean value that stands for the result</returns>
        internal static bool IsLarger(float first, float second)
        {
            return first > second;
        }

        /// <summary>
        /// Determine if first value is smaller than second value
        /// </summary>
        /// <param name="first">the first single value</param>
        /// <param name="second">the second single value</param>
        /// <returns>the boolean value that stands for the result</returns>
        internal static bool IsSmaller(float first, float second)
        {
            return first < second;
        }

        /// <summary>
        /// Find certain joint referring to compare function from the join list
        /// </summary>
        /// <param name="wire">The wire that contains the joint list</param>
        /// <param name="xComparer">A method to compare the coordinate value on axis x of two Points</param>
        /// <param name="yComparer">A method to compare the coordinate value on axis y of two Points</param>
        /// <returns>A WireWrapper.Joint that satisfy the target condition</returns>
        /// <exception cref="System.ArgumentException">if the number of joints in wire is zero.</exception>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "wire.Joints won't throw a null exception.  There is an assert that checks this instead."),]
        internal static Joint GetCertainJoint(Wire wire, CompareAxis xComparer, CompareAxis yComparer)
        {
            // An empty joint list is rejected with ArgumentException. Callers need a wire with at
            // least one joint.
            IEnumerator<WireJoint> jointList = wire.Joints.GetEnumerator();
            if (!jointList.MoveNext())
            {
                throw new ArgumentException("Input argument is illegal", "wire");
            }
            WireJoint targetJoint = jointList.Current;
            while (jointList.MoveNext())
            {
                // The x comparer decides first, and the y comparer only breaks ties on equal X.
                // With joints (0,5), (0,2) and (4,1), IsSmaller/IsSmaller picks (0,2) and
                // IsLarger/IsSmaller picks (4,1).
                if (xComparer(jointList.Current.X, targetJoint.X))
                {
                    targetJoint = jointList.Current;
                }
                else if (jointList.Current.X.Equals(targetJoint.X) && yComparer(jointList.Current.Y, targetJoint.Y))
                {
                    targetJoint = jointList.Current;
                }
            }
            // The returned Joint has no parent, so it serves as a traversal root.
            return new Joint(targetJoint);
        }

        /// <summary>
        /// Find Adjacent Joints referring to compare function from the join list
        /// </summary>
        /// <param name="centerJoint">The wire joint as a center</param>
        /// <returns>A enumerate list of joints</returns>
        internal static IEnumerable<Joint> GetChildJoints(Joint centerJoint)
        {
            List<Joint> childJointList = new List<Joint>();
            foreach (WireJoint adjacentJoint in centerJoint.WireJoint.AdjacentJoints)
            {
                // Skipping the joint at the parent's point stops the walk from stepping back. The
                // test compares points, not references.
                if (centerJoint.Parent == null || centerJoint.Parent.WireJoint.Point != adjacentJoint.Point)
                {
                    childJointList.Add(new Joint(adjacentJoint, centerJoint));
                }
            }
            return childJointList;
        }

        /// <summary>
        /// implement the topological sort of the joint list
        /// The Wire Joint structure is a tree with dynamic child node. We follow the child joint rule, i.e.
        /// finding the child node from left top point of the wire, and expand the child node for each child
        /// node until we finish traversal of the tree.
        /// This function implements the Level order traversal algorithm for the tree structure.
        /// </summary>
        /// <returns>A set of topological sort Wire Joints list</returns>
        internal IList<WireJoint> ToplogicalSortWireJoints()
        {
            Queue<Joint> queue = new Queue<Joint>();
            List<WireJoint> joints = new List<WireJoint>();
            // The start joint is looked up once per wrapper and reused on later calls.
            _topLeft = _topLeft ?? GetCertainJoint(SpecificWire, new CompareAxis(IsSmaller), new CompareAxis(IsSmaller));
            queue.Enqueue(_topLeft);
            GenerateAdjacentJointListByLevelTraverse(queue, joints);
            return joints;
        }
        #endregion

        #region gernerate terminal position relative to origin

        /// <summary>
        /// the private variables of this class
        /// </summary>
        private Joint _topLeft;

        /// <summary>
        /// Get the Hotspot of the wire terminal (the position on block diagram) 
        /// relative to its left-top joint.
        /// </summary>
        /// <param name="terminal">the terminal in question</param>
        /// <returns>SMPoint value that represents the offset relative to left-top joint of the wire</returns>
        internal static SMPoint GetTerminalPositionRelativeToLeftTopJoint(WireTerminal terminal)
        {
            // Subtracting the left-top joint makes the result independent of where the wire sits.
            // Hotspot (12,8) with left-top joint (10,5) gives (2,3). Each call rescans all of the
            // wire's joints.
            return terminal.Hotspot - GetCertainJoint(terminal.Wire, new CompareAxis(IsSmaller), new CompareAxis(IsSmaller)).WireJoint.Point;
        }

        /// <summary>
        /// Get the Hotspot of the wire terminal (the position on block diagram) 
        /// relative to its right-top joint.
        /// </summary>
        /// <param name="terminal">the terminal in question</param>
        /// <returns>SMPoint value that represents the offset relative to right-top joint of the wire</returns>
        internal static SMPoint GetTerminalPositionRelativeToRightTopJoint(WireTerminal terminal)
        {
            // This works like the left-top variant but is anchored to the joint with the largest
            // X, with ties going to the smaller Y.
            return terminal.Hotspot - GetCertainJoint(terminal.Wire, new CompareAxis(IsLarger), new CompareAxis(IsSmaller)).WireJoint.Point;
        }

        /// <summary>
        /// Implement the Level order traversal algorithm for the tree structure.
        /// The Wire Joint structure is a tree with dynamic child node. We follow the child joint rule, i.e.
        /// finding the child node from left top point of the wire, and expand the child node for each child
        /// node until we finish traversal of the tree.
        /// </summary>
        /// <param name="queue">the queue of the elements of the tree.</param>
        /// <param name="joints">the ordered list we need</param>
        private static void GenerateAdjacentJointListByLevelTraverse(Queue<Joint> queue, IList<WireJoint> joints)
        {
            // First-in first-out order gives level order from the start joint. Only the parent is
            // excluded from the children, so the walk ends only when the joints form a tree.
            while (queue.Count() != 0)
            {
                Joint currentJoint = queue.Dequeue();
                joints.Add(currentJoint.WireJoint);
                foreach (Joint adjacentJoint in GetChildJoints(currentJoint))
                {
                    queue.Enqueue(adjacentJoint);
                }
                // The recursive call drains the queue itself, so the outer loop body runs once per
                // call. Recursion depth grows by one for each joint.
                GenerateAdjacentJointListByLevelTraverse(queue, joints);
            }
        }
        #endregion

        #region compare wire topology and compare wire connection

        /// <summary>
        /// Determine the two wires have the same shape, i.e. the joints in topological order have the same
        /// offsets relative to the first joint of each wire.
        /// </summary>
        /// <param name="targetWire">the wire needs comparing</param>
        /// <returns>a boolean value referring to the result of the function</returns>
        internal bool WireTopologyAreSame(WireWrapper targetWire)
        {
            // Both lists start at the top-left joint and follow the same ordering rule, so joints
            // can be compared position by position.
            IList<WireJoint> sourceJoints = ToplogicalSortWireJoints();
            IList<WireJoint> targetJoints = targetWire.ToplogicalSortWireJoints();
            if (sourceJoints.Count() != targetJoints.Count())
            {
                return false;
            }
            WireJoint sourceOrigin = sourceJoints.First();
            WireJoint targetOrigin = targetJoints.First();
            IEnumerator<WireJoint> sourceIterator = sourceJoints.GetEnumerator();
            IEnumerator<WireJoint> targetIterator = targetJoints.GetEnumerator();
            while (sourceIterator.MoveNext() && targetIterator.MoveNext())
            {
                // Offsets from each wire's first joint make a moved but unchanged wire compare
                // equal. For example, (10,10),(30,10) and (50,20),(70,20) both give (0,0),(20,0).
                SMPoint sourceOffset = sourceIterator.Current.Point - sourceOrigin.Point;
                SMPoint targetOffset = targetIterator.Current.Point - targetOrigin.Point;
                if (sourceOffset != targetOffset)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Approach: We gather the connection information of wires from nodes and border nodes and Compare connection
        /// information of matched wire.
        /// Determine the two wires are the same in connection, the connection informaiton we are talking about here
        /// includes the number of connections and the number of connections with each connected element.
        /// </summary>
        /// <param name="targetWire">the wire needs comparing</param>
        /// <param name="matchResult">the result of matching of current element and target element</param>
        /// <returns>a boolean value referring to the result of the function</returns>
        internal bool WireConnectionAreSame(WireWrapper targetWire, IMatchResultSet matchResult)
        {
            // A different number of connections counts as a connection change without further
            // checks.
            if (ImmediateConnectionInfoList.Count != targetWire.ImmediateConnectionInfoList.Count)
            {
                return false;
            }
            else
            {
                // Grouping by connected wrapper lets connections be compared per neighbor element
                // instead of in list order.
                IDictionary<ContentWrapper, ICollection<ConnectionInfo>> sourceGrouping = ClassifyConnectionInfo(ImmediateConnectionInfoList);
                IDictionary<ContentWrapper, ICollection<ConnectionInfo>> targetGrouping = ClassifyConnectionInfo(targetWire.ImmediateConnectionInfoList);
                // Both wires must reach the same number of distinct neighbor elements.
                if (sourceGrouping.Count() != targetGrouping.Count())
                {
                    return false;
                }
                else
                {
                    // If it is impossible to get matched element from original element or the number of connection of one wire does not equal to the target, we return false.
                    // if we could not find connection between original element and target element or the highlight of connected element is not matched. 
                    // For example if the connected element of one element connect to position (2,6), while in target element, the connection position to the same element
                    // is (3,6) we still return false which means the connection is not matched, but in this situation noted that we can get match result affirmatively.
                    foreach (KeyValuePair<ContentWrapper, ICollection<ConnectionInfo>> actualWireInfo in sourceGrouping)
                    {
                        ContentWrapper actualConnectedElement = actualWireInfo.Key;
                        // A neighbor with no matched counterpart in the target means the wire now
                        // connects to something else.
                        ContentWrapper targetConnectedElement = matchResult.FindMatchedTarget(actualConnectedElement) as ContentWrapper;
                        if (targetConnectedElement == null)
                        {
                            return false;
                        }
                        ICollection<ConnectionInfo> connectionList;
                        // TryGetValue leaves connectionList null when the matched neighbor is not
                        // among the target's connections. The next check treats that as a change.
                        targetGrouping.TryGetValue(targetConnectedElement, out connectionList);
                        if (connectionList == null || actualWireInfo.Value.Count != connectionList.Count)
                        {
                            return false;
                        }
                        else
                        {
                            foreach (ConnectionInfo connection in actualWireInfo.Value)
                            {
                                // If we find the direction of the two connections is different or we find the hotspot value is different
                                // However originalElementWrapper and targetConnectedElement is matched in compare result, which means in some
                                // circumstance this two element deceive us, they have the similar nodeReference but their reality are different
                                // Here is one sample for the node one from netbrick07, it is looked like node two but visually the node one is one Fn
                                // the node two is one divide, so the same name leads to the terminal missing.
                                if (!connectionList.Any(targetConnection => targetConnection.ConnectedTerminal.Hotspot.Equals(connection.ConnectedTerminal.Hotspot) &&
                                        targetConnection.Direction == connection.Direction))
                                {
                                    // Both neighbors must be ConnectableWrapper instances here.
                                    // Any other wrapper type makes these lines throw
                                    // NullReferenceException.
                                    Connectable originalConnectable = (actualConnectedElement as ConnectableWrapper).SpecificConnectable;
                                    Connectable targetConnectable = (targetConnectedElement as ConnectableWrapper).SpecificConnectable;

                                    // If we could not find exactly matching terminals after changing the diagram index because of some other different element.
                                    // We cannot always find the perfect match node, because in some time we cannot find match node when we add a new node that results tree shift conflict.
                                    // Because the node index can alter when new node is added, example we add a new node between node1, node2: will cause node 2 index++;
                                    // This has been fixed because we match terminal-by-terminal, and we force direction to be exactly matched.
                                    if (targetConnectable.Terminals.Any(targetHotspot => targetHotspot.Hotspot.Equals(connection.ConnectedTerminal.Hotspot)))
                                    {
                                        return false;
                                    }
                                    // If we find the terminal information does not match, this is because some or some type of terminals
                                    // increase in the node, we cannot find exactly matching terminals, we continue the test.
                                    TerminalLocationWithIndex searchTerminal = TerminalLocationWithIndex.GetTerminalIndex(connection.ConnectedTerminal.Hotspot, actualConnectedElement);
                                    // Suppose a target connection has the same terminal index and
                                    // direction, and its hotspot also exists on the source
                                    // neighbor. That shows the wire switched terminals rather than
                                    // the terminal layout shifting.
                                    foreach (ConnectionInfo targetConnection in connectionList)
                                    {
                                        TerminalLocationWithIndex searchResult = TerminalLocationWithIndex.GetTerminalIndex(targetConnection.ConnectedTerminal.Hotspot, targetConnectedElement);
                                        if (searchTerminal == searchResult && targetConnection.Direction == connection.Direction
                                            && originalConnectable.Terminals.Any(sourceHotspot => sourceHotspot.Hotspot.Equals(targetConnection.ConnectedTerminal.Hotspot)))
                                        {
                                            return false;
                                        }
                                    }
                                    // If we find the connected element are all node or they are all not node, we could determine that we could not
                                    // come to the conclusion the source element changed the connection.
                                    Node originle = originalConnectable as Node;
                                    Node target = targetConnectable as Node;
                                    // If both neighbors are nodes and differ in kind or template,
                                    // the terminal differences are genuine. The check is skipped
                                    // when either neighbor is not a Node.
                                    if (originle != null && target != null)
                                    {
                                        if (originle.SpecificKind != target.SpecificKind || originle.Template != target.Template)
                                        {
                                            return false;
                                        }
                                    }
                                    // Under these circumstances, if some connection changes in one wire that is connected to Sourcefield and one wire
                                    // that is connected with targetfield. We could confront the problem that we cannot find exactly matching terminal
                                    // because the source field is changed by something else. Here we could not distinguish between one added wire and one changed
                                    // wire. To make life easy, we consider that sourceelement and targetelement when they connect to different terminals while one
                                    // connect to sourceField and one connects to targetfield. We determine that we could not find exactly matching terminals resulted
                                    // in wire is added or modified. But actually, it is not the truth, in this situation, wire connection is changed. We do not want
                                    // list as many as results to the customer, so we merge it into one single listitem.
                                    if (!connectionList.Any(targetconnection => searchTerminal == TerminalLocationWithIndex.GetTerminalIndex(targetconnection.ConnectedTerminal.Hotspot, targetConnectedElement) && targetconnection.Direction == connection.Direction))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Organizing disordered connection information to classified list
        /// </summary>
        /// <param name="connections">disordered connection information</param>
        /// <returns>dictionary of connection information</returns>
        private IDictionary<ContentWrapper, ICollection<ConnectionInfo>> ClassifyConnectionInfo(IEnumerable<ConnectionInfo> connections)
        {
            // Keys are compared by ContentWrapper equality. A null ConnectedElement makes
            // TryGetValue throw ArgumentNullException, so every connection needs a resolved
            // element.
            Dictionary<ContentWrapper, ICollection<ConnectionInfo>> containerList = new Dictionary<ContentWrapper, ICollection<ConnectionInfo>>();
            foreach (ConnectionInfo connection in connections)
            {
                ICollection<ConnectionInfo> connectionContainer;
                containerList.TryGetValue(connection.ConnectedElement, out connectionContainer);
                if (connectionContainer != null)
                {
                    // Add To existed connection 
                    connectionContainer.Add(connection);
                }
                else
                {
                    //  add to new places
                    containerList.Add(connection.ConnectedElement, new System.Collections.ObjectModel.Collection<ConnectionInfo> { connection });
                }
            }
            return containerList;
        }
        #endregion

        #region get wire bounds
        /// <summary>
        /// Get relative bounds form wire.
        /// </summary>
        public override SMRect Bounds
        {
            get
            {
                IEnumerable<WireJoint> joints = SpecificWire.Joints;
                // With no joints the extremes are never replaced. The rectangle then starts at
                // float.MaxValue with a negative width.
                float minX = float.MaxValue;
                float minY = float.MaxValue;
                float maxX = float.MinValue;
                float maxY = float.MinValue;
                foreach (WireJoint joint in joints)
                {
                    if (joint.X < minX)
                    {
                        minX = joint.X;
                    }
                    if (joint.X > maxX)
                    {
                        maxX = joint.X;
                    }
                    if (joint.Y < minY)
                    {
                        minY = joint.Y;
                    }
                    if (joint.Y > maxY)
                    {
                        maxY = joint.Y;
                    }
                }
                // The rectangle is in the wire's own coordinates, as read from its joints. Joints
                // (10,20) and (40,5) give the rectangle (10,5,30,15).
                float width = maxX - minX;
                float height = maxY - minY;
                return new SMRect(minX, minY, width, height);
            }
        }

        #endregion

        #region get connected graph in wire
        /// <summary>
        /// If the wire is visible, we only need to return the Source Model element of this wire wrapper element, but for invisible
        /// wire, we need to return an ancestor or sibling element as the highlight element.
        /// </summary>
        /// <returns>source model element to highlight</returns>
        private Element GetHighlightConnectedElement()
        {
            // If wire is not visible, the highlight should be its sibling element or ancestor element
            ConnectionInfo connection = ImmediateConnectionInfoList.FirstOrDefault(a => a.Direction == Direction.Input);
            // An input connection is preferred. Failing that, the first connection of any
            // direction is used.
            if (connection == null)
            {
                connection = ImmediateConnectionInfoList.FirstOrDefault();
            }
            // If no connection, there is some bugs.
            if (connection != null)
            {
                return connection.ConnectedElement.Element;
            }
            // Null is returned when the wire has no connections at all.
            return null;
        }

        #endregion
    }
}
