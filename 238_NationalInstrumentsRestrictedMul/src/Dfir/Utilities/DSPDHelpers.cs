using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.SourceModel;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Wire = NationalInstruments.Dfir.Wire;
using MethodCall = NationalInstruments.Dfir.MethodCall;
using Direction = NationalInstruments.Dfir.Direction;
using Log = NationalInstruments.Core.Logging.Log;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities
{
    /// <summary>
    /// This class is a location for all helper functions which do not have a place anywhere else. This class is used
    /// by almost every single module in the project and is therefore location 1 in the increase of abstraction graphic. 
    /// </summary>
    public static class DSPDHelpers
    {
        #region private data

        private static int _createdNodeCount;

        /// <summary>
        /// Comparer for sorting data accessors by their name property. This class will use a regular expression to pad
        /// names with consistent characters so that things like port0, port1, port10 etc. get sorted correctly.
        /// </summary>
        public class DataAccessorComparerByNameType : IComparer<DataAccessor>
        {
            /// <summary>
            /// This function will create an equivalent string to the string passed in but it will use a regular expression to pad numbers with
            /// a consistent amount of characeters.
            /// </summary>
            /// <param name="s">The string to manipulate.</param>
            /// <returns>An alternate string to use for comparison.</returns>
            private string PadNumberInString(string s)
            {
                // Split keeps the captured digit runs, so index 1 holds the first number whenever
                // there is one; "port10" splits into "port", "10" and "".
                string[] splitString = Regex.Split(s, @"(\d+)");
                if (splitString.Count() > 1)
                {
                    // Only the first number is padded, to five characters, so "port2" and "port10"
                    // compare as "port00002" and "port00010". Later numbers stay unpadded, so
                    // "a1b10" still sorts before "a1b2". Runs already five digits or longer are
                    // left as they are.
                    splitString[1] = splitString[1].PadLeft(5, '0');
                }

                return string.Join(string.Empty, splitString);
            }

            #region IComparer<DataAccessor> Members

            /// <inheritdoc />
            public int Compare(DataAccessor x, DataAccessor y)
            {
                Log.Assert((x != null) && (y != null));
                // After padding, the comparison ignores case.
                return string.Compare(PadNumberInString(x.DataItem.Name), PadNumberInString(y.DataItem.Name), StringComparison.OrdinalIgnoreCase);
            }

            #endregion
        }

        /// <summary>
        /// The comparer holds no state, so this one instance is shared by every caller.
        /// </summary>
        private static readonly DataAccessorComparerByNameType _dataAccessorComparerByName = new DataAccessorComparerByNameType();

        #endregion private data

        #region public data

        /// <summary>
        /// The class used so Linq knows how to sort DataAccessors by their names.
        /// </summary>
        public static DataAccessorComparerByNameType DataAccessorComparerByName => _dataAccessorComparerByName;

        #endregion

        #region public methods

        #region Wiring and Replacing Functions

        /// <summary>
        /// Connects two accessors and deletes the accessors. The first accessor must be an in accessor and the second
        /// one must be an out accessor. These two accessors will be connected together with exactly what is already on
        /// the diagram. This method will also remove each accessor.
        /// </summary>
        /// <param name="sourceAccessor">The in accessor which will be connected and then removed.</param>
        /// <param name="destinationAccessor">The out accessor which will be connected and then removed.</param>
        public static void ConnectAndRemoveAccessors(this DataAccessor sourceAccessor, DataAccessor destinationAccessor)
        {
            // A null accessor on either side leaves the diagram unchanged.
            if (sourceAccessor == null || destinationAccessor == null)
            {
                return;
            }

            Log.Assert(sourceAccessor.Terminal.Direction == Direction.Input);
            Log.Assert(destinationAccessor.Terminal.Direction == Direction.Output);
            Log.Assert(sourceAccessor.Terminal.IsConnected);
            Log.Assert(destinationAccessor.Terminal.IsConnected);

            // The ultimate source is captured before the input accessor is removed, because
            // removal with unwire disconnects it. It is an output terminal, so it matches the
            // output accessor's direction when it replaces that accessor.
            Terminal sourceTerminal = sourceAccessor.Terminal.GetUltimateSourceTerminal();
            Log.Assert(sourceTerminal != null);

            sourceAccessor.RemoveFromGraphWithUnwire();
            // The output accessor's sinks move onto the captured source, so data flows straight
            // from whatever fed the input accessor to whatever read the output accessor.
            ReplaceAccessorWithNodeConnection(destinationAccessor, sourceTerminal);
        }

        /// <summary>
        /// Connects two accessors and deletes the accessors. The first accessor must be an in accessor and the second
        /// one must be an out accessor. These two accessors will be connected together with exactly what is already on
        /// the diagram. This method will also remove each accessor. If there is an non-zero delay specified, then a feedback
        /// node with the specified delay will be inserted between the two accessors.
        /// </summary>
        /// <param name="sourceAccessor">The in accessor which will be connected and then removed.</param>
        /// <param name="destinationAccessor">The out accessor which will be connected and then removed.</param>
        /// <param name="delay">The delay with which to connect the accessors. If this is a positive number then
        /// the delay will inserted between the nodes. If it is 0, then no feedback node is inserted.</param>
        /// <param name="type">A node will be created at the specified delay which can also initialize the buffer.
        /// Any primitive signed or unsigned type is expected. If the delay is 0, then no feedback node is inserted.</param>
        public static void ConnectAndRemoveAccessorsWithOptionalDelay(DataAccessor sourceAccessor, DataAccessor destinationAccessor, int delay, ValriTor type)
        {
            if (sourceAccessor == null || destinationAccessor == null)
            {
                return;
            }

            // Zero and negative delays both take the direct path, with no feedback node.
            if (delay > 0)
            {
                Diagram parentDiagram = sourceAccessor.ParentDiagram;
                // The feedback buffer uses the given type and initializes only on the first
                // iteration.
                FeedbackNodeCreator feedbackNodeCreator = FeedbackNodeCreator.Create(parentDiagram, false, delay, InitializationStyle.InitializeOnFirstCall, null, type);
                // The initial value is the default of the given type. It is wired to the feedback
                // node's initialization terminal after both accessors are replaced.
                Constant initValue = Constant.Create(parentDiagram, type.CreateDefaultValue(), type);
                // The input accessor becomes the feedback input and the output accessor the
                // feedback output, so the delay sits between the two sides that were joined
                // through the accessors.
                ReplaceAccessorWithNodeConnection(sourceAccessor, feedbackNodeCreator.InputNode.FeedbackTerminal);
                ReplaceAccessorWithNodeConnection(destinationAccessor, feedbackNodeCreator.OutputNode.OutputTerminal);
                WiringHelpers.WireTogether(initValue.OutputTerminal,
                    feedbackNodeCreator.InputNode.InitializationTerminalReference, SourceModelIdCollection.Empty);
            }
            else
            {
                ConnectAndRemoveAccessors(sourceAccessor, destinationAccessor);
            }
        }

        /// <summary>
        /// This function will insert the specified node on a wire node.
        /// </summary>
        /// <param name="wireNode">The wire node which will have it's source branch connected through the specified node..</param>
        /// <param name="nodeToBeInserted">The node which will be inserted onto this wire.</param>
        public static void InsertNodeOnWire(Wire wireNode, Node nodeToBeInserted)
        {
            // Precondition: the wire's source side is connected, and the node's first input and
            // first output are both unconnected.
            Log.Assert(nodeToBeInserted != null && wireNode.SourceTerminal.IsConnected);
            Terminal sourceConnectedTerminal = wireNode.SourceTerminal.ConnectedTerminal;

            Terminal inputTerminal = nodeToBeInserted.Terminals.First(t => t.Direction == Direction.Input);
            Terminal outputTerminal = nodeToBeInserted.Terminals.First(t => t.Direction == Direction.Output);

            Log.Assert(inputTerminal != null);
            Log.Assert(outputTerminal != null);
            Log.Assert(!inputTerminal.IsConnected);
            Log.Assert(!outputTerminal.IsConnected);

            // The upstream terminal is detached from the wire and wired into the node. The node
            // output then takes its place on the wire's source, so the wire keeps its existing
            // sinks.
            sourceConnectedTerminal.Disconnect();
            WiringHelpers.WireTogether(sourceConnectedTerminal, inputTerminal, SourceModelIdCollection.Empty, true);
            outputTerminal.ConnectTo(wireNode.SourceTerminal);
            // The wire's source type follows the inserted node's output, which may differ from the
            // upstream type.
            wireNode.SourceTerminal.DataType = outputTerminal.DataType;
        }

        /// <summary>
        /// This function will insert the specified node on a wire node if the delay number is larger than zero.
        /// </summary>
        /// <param name="delay">The delay of this wire branch. If it is zero, there will be no node inserted and no changes made. If it is not zero, A feedback node with the specified delay will be created and inserted.</param>
        /// <param name="wire">The source wire which this node should be wired onto, if it has a valid delay.</param>
        public static void InsertOptionalDelayOnWire(int delay, Wire wire)
        {
            // A delay of zero or less leaves the wire untouched.
            if (delay > 0)
            {
                // The feedback type is read from the wire's source before rewiring. No
                // initialization value is wired to this feedback node.
                FeedbackNodeCreator feedbackNodeCreator = FeedbackNodeCreator.Create(wire.ParentDiagram, false, delay,
                    InitializationStyle.InitializeOnFirstCall, null, wire.SourceTerminal.DataType);
                Log.Assert(wire.SourceTerminal.IsConnected, "Disconnected wire source terminal");
                Terminal sourceConnectedTerminal = wire.SourceTerminal.ConnectedTerminal;

                // The same splice as InsertNodeOnWire: the upstream terminal moves to the feedback
                // input, and the feedback output drives the wire's existing sinks.
                sourceConnectedTerminal.Disconnect();
                WiringHelpers.WireTogether(sourceConnectedTerminal, feedbackNodeCreator.InputNode.FeedbackTerminal, SourceModelIdCollection.Empty, true);
                feedbackNodeCreator.OutputNode.OutputTerminal.ConnectTo(wire.SourceTerminal);
            }
        }

        /// <summary>
        /// Reroutes wires around an input terminal and an output terminal which are on the same node and removes that node. The two
        /// terminals should have their own separate wires coming from or going to them, this method will automatically create new branches
        /// to maintain the connectivity of the diagram.
        /// </summary>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <param name="outputTerminal">The output terminal.</param>
        public static void RerouteAroundTerminalPair(Terminal inputTerminal, Terminal outputTerminal)
        {
            Log.Assert(inputTerminal != null);
            Log.Assert(outputTerminal != null);
            Log.Assert(inputTerminal.ParentNode.Equals(outputTerminal.ParentNode));
            Log.Assert(inputTerminal.Direction == Direction.Input);
            Log.Assert(outputTerminal.Direction == Direction.Output);
            Log.Assert(inputTerminal.IsConnected);
            Log.Assert(outputTerminal.IsConnected);

            Wire inputWire = inputTerminal.ConnectedTerminal.ParentNode as Wire;
            Wire outputWire = outputTerminal.ConnectedTerminal.ParentNode as Wire;

            Log.Assert(inputWire != null);
            Log.Assert(outputWire != null);

            // This is the input wire's end attached to the input terminal. It is kept so it can be
            // detached and removed once the rerouting is done.
            Terminal sourceTerminal = inputTerminal.ConnectedTerminal;
            // Each downstream sink of the output wire gets its own new branch on the input wire,
            // typed like that sink, so it is fed by the original upstream source.
            foreach (Terminal destinationTerminal in outputWire.SinkTerminals)
            {
                Terminal connectedTerminal = destinationTerminal.ConnectedTerminal;
                Terminal branchedTerminal = inputWire.CreateBranch();
                branchedTerminal.DataType = connectedTerminal.DataType;
                branchedTerminal.ConnectTo(connectedTerminal);
            }

            // The output wire is removed only after its sink list has been read in the loop above.
            outputWire.RemoveFromGraph();
            // Once this end is detached and removed, the input wire feeds only the new branches.
            sourceTerminal.Disconnect();
            inputWire.RemoveOutput(sourceTerminal);
        }

        /// <summary>
        /// Reroutes the wires around a one input node going through all of it's outputs to all of their downstream destinations.
        /// </summary>
        /// <param name="oneInputNode">The node that has only one input and no feedback terminals.</param>
        public static void ConnectAroundAndRemoveOneInputNode(Node oneInputNode)
        {
            // Preconditions: exactly one input, at least one output, and every terminal connected
            // through a wire.
            Log.Assert(oneInputNode != null);
            List<Terminal> inputTerminal = oneInputNode.Terminals.Where(t => t.Direction == Direction.Input).ToList();
            List<Terminal> outputTerminals = oneInputNode.Terminals.Where(t => t.Direction == Direction.Output).ToList();
            Log.Assert(inputTerminal.Count() == 1);
            Log.Assert(outputTerminals.Any());
            Terminal actualInputTerminal = inputTerminal.First();
            Log.Assert(actualInputTerminal.IsConnected);
            Log.Assert(outputTerminals.All(t => t.IsConnected));
            Wire bottomWire = actualInputTerminal.ConnectedTerminal.ParentNode as Wire;
            List<Wire> topWires = outputTerminals.ConvertAll(t => t.ConnectedTerminal.ParentNode as Wire).ToList();

            Log.Assert(bottomWire != null);
            Log.Assert(topWires.All(n => n != null));

            // The bottom wire's end at the node input. Its type is given to every new branch, so
            // downstream sinks receive the upstream type.
            Terminal sourceTerminal = actualInputTerminal.ConnectedTerminal;
            foreach (Wire topWire in topWires)
            {
                foreach (Terminal destinationTerminal in topWire.SinkTerminals)
                {
                    Terminal branchedTerminal = bottomWire.CreateBranch();
                    branchedTerminal.DataType = sourceTerminal.DataType;
                    // Each sink moves to a new branch of the bottom wire before the top wire's end
                    // is disconnected.
                    branchedTerminal.ConnectTo(destinationTerminal.ConnectedTerminal);
                    destinationTerminal.Disconnect();
                }
                // With its source end disconnected as well, the top wire is fully detached, as the
                // assertion checks, and can be removed.
                topWire.SourceTerminal.Disconnect();
                Log.Assert(topWire.Terminals.All(t => !t.IsConnected));
                topWire.RemoveFromGraph();
            }

            // The bottom wire's end is detached only after all top wires are gone, which leaves
            // the node with nothing connected.
            sourceTerminal.Disconnect();
            bottomWire.RemoveOutput(sourceTerminal);
            oneInputNode.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// Assumes that the provided node is an anonymous user data feedback(node a compound and node). Gets the terminal used when
        /// viewing the feedback(so unwired in the diagram coming from the see and feedback terminal). Template nodes are used by most
        /// of the clump nodes so this is important in many cases.
        /// </summary>
        /// <param name="node">The anonymous user data feedback node.</param>
        /// <returns>The output feedback terminal of the shown compound and node.</returns>
        public static Terminal GetCompoundAndOutputTerminal(this Node node)
        {
            // Returns the first output terminal; ElementAt throws ArgumentOutOfRangeException if
            // the node has none.
            return node.OutputTerminals.ElementAt(0);
        }

        /// <summary>
        /// Assumes that the provided node is an anonymous user data feedback(node a compound and). Gets the terminal used when
        /// viewing the feedback. Template nodes are used by most of the clump nodes so this is important in many cases.
        /// </summary>
        /// <param name="node">The anonymous user data feedback node.</param>
        /// <param name="inputIndex">The index of the feedback terminal to get.</param>
        /// <returns>The input feedback terminal of the shown compound and node.</returns>
        public static Terminal GetCompoundAndInputTerminal(Node node, int inputIndex)
        {
            // inputIndex is zero-based and must be less than the node's input count.
            return node.InputTerminals.ElementAt(inputIndex);
        }

        /// <summary>
        /// Creates a compound and node with the specified number of inputs. If the number of inputs is zero, a true
        /// boolean constant is created instead.
        /// </summary>
        /// <param name="diagram">The diagram where this node will be placed.</param>
        /// <param name="numberInputs">The number of inputs this compound and will have.</param>
        /// <returns>The compound and node that will be created.</returns>
        public static Node CreateCompoundAnd(this Diagram diagram, int numberInputs)
        {
            return CreateCompoundNode(diagram, numberInputs, CompoundArithmeticNodeMode.And);
        }

        /// <summary>
        /// Creates a compound boolean node with the specified number of inputs and the specified compound node mode.
        /// </summary>
        /// <param name="diagram">The diagram where this node will be placed.</param>
        /// <param name="numberInputs">The number of inputs this compound and will have.</param>
        /// <param name="mode">The specified mode for the compound boolean node.</param>
        /// <returns>The compound boolean node that will be created.</returns>
        public static Node CreateCompoundNode(Diagram diagram, int numberInputs, CompoundArithmeticNodeMode mode)
        {
            switch (mode)
            {
                case CompoundArithmeticNodeMode.Add:
                case CompoundArithmeticNodeMode.Multiply:
                    // With no inputs, Add is replaced by an Int32 constant holding the type's
                    // default value, and Multiply by an Int32 constant holding 1.
                    if (numberInputs == 0)
                    {
                        return Constant.Create(diagram, mode == CompoundArithmeticNodeMode.Multiply ? (object)1 : PFTypes.Int32.CreateDefaultValue(), PFTypes.Int32);
                    }
                    break;

                case CompoundArithmeticNodeMode.And:
                case CompoundArithmeticNodeMode.Or:
                case CompoundArithmeticNodeMode.Xor:
                    // With no inputs, And, Or and Xor are replaced by a true Boolean constant.
                    if (numberInputs == 0)
                    {
                        return Constant.Create(diagram, true, PFTypes.Boolean);
                    }
                    break;
            }

            // Any other mode, or any nonzero input count, creates the compound node itself.
            return CompoundArithmeticNode.Create(diagram, numberInputs, mode);
        }

        /// <summary>
        /// Destroys a DataAccessor with a specified name. This should only be used for optional terminals.
        /// </summary>
        /// <param name="diagram">The diagram where this accessor should exist.</param>
        /// <param name="accessorName"> The name of the accessor.</param>
        public static void DestroyAccessor(this Diagram diagram, string accessorName)
        {
            // The name match is exact and case-sensitive. First throws InvalidOperationException
            // when no accessor has the name, and only the first match is removed.
            diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName).RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// This method will create an accessor with another name on the diagram of the accessor specified and transfer it's targets to wire to
        /// that accesor's connections. The accessor originally specified will be removed.
        /// </summary>
        /// <param name="accessorToBeRemoved">The accessor to be destroyed and whose targets will wired when the accessor is created.</param>
        /// <param name="label">The name of the new accessor to be created.</param>
        /// <param name="dataType">The type of data the new accessor will transport.</param>
        /// <returns>The new accessor which is wired to accessor which was removed.</returns>
        public static DataAccessor ReplaceAccessorWithNewAccessor(this DataAccessor accessorToBeRemoved, string label, ValriTor dataType)
        {
            // The new data item is created on the same root, and the new accessor takes the old
            // one's direction, so the direction check in ReplaceAccessorWithNodeConnection holds.
            DataItem newDataItem = accessorToBeRemoved.DfirRoot.CreateDataItem(label, dataType);
            DataAccessor newAccessor = DataAccessor.Create(accessorToBeRemoved.ParentDiagram, newDataItem, accessorToBeRemoved.Terminal.Direction);
            var source = accessorToBeRemoved.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            // The breadcrumb carries a fresh counter value followed by the old accessor's source
            // ids, e.g. "@3_" and their display string, so the new node stays traceable to the one
            // it replaces.
            UpdateBreadcrumbsForNode(newAccessor, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessorToBeRemoved, newAccessor.Terminal);
            return newAccessor;
        }

        /// <summary>
        /// This function will find an accessor with a specified name in a list of accessors.
        /// </summary>
        /// <param name="accessors">A list of accessors to search through.</param>
        /// <param name="label">The name of the accessor to search for.</param>
        /// <returns>The found accessor, if any, if no accessor is found then null is returned.</returns>
        public static DataAccessor FindAccessorWithLabel(this IReadOnlyList<DataAccessor> accessors, string label)
        {
            Log.Assert(accessors != null);
            // Unlike the name lookups on Diagram, this match ignores case and yields null when
            // nothing matches.
            return accessors.FirstOrDefault(accessor => string.Equals(accessor.DataItem.Name, label, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// This function will connect a boolean constant on the diagram in place of an accessor. It is the shortcut method for all
        /// optional Booleans
        /// </summary>
        /// <param name="diagram">The diagram with the accessor which will be replaced via two clicks of a mouse and no time at all.</param>
        /// <param name="accessorName">The name of the accessor.</param>
        /// <param name="valueForConstant">Does one want trues or falses!?</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithBooleanConstant(this Diagram diagram, string accessorName, bool valueForConstant)
        {
            // Same exact, case-sensitive lookup, which throws when the name is absent.
            return ReplaceAccessorWithBooleanConstant(diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName), valueForConstant);
        }

        /// <summary>
        /// This function will replace the given accessor with a boolean constant with the specified value.
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="valueForConstant">Does one want trues or falses!?</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithBooleanConstant(this DataAccessor accessor, bool valueForConstant)
        {
            Log.Assert(accessor != null);
            // Only Boolean accessors are expected. The constant's single terminal is an output, so
            // the accessor must be an output-direction accessor.
            Log.Assert(accessor.Terminal.DataType.IsBoolean());

            Diagram owningDiagram = accessor.ParentDiagram;
            Log.Assert(owningDiagram != null, "owningDiagram != null");
            Constant booleanConst = Constant.Create(owningDiagram, valueForConstant, PFTypes.Boolean);
            var source = accessor.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            UpdateBreadcrumbsForNode(booleanConst, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessor, booleanConst.Terminals[0]);

            return booleanConst;
        }

        /// <summary>
        /// This function will connect a numeric constant on the diagram in place of an accessor. It is the shortcut method for all
        /// optional Booleans
        /// </summary>
        /// <param name="diagram">The diagram with the accessor which will be replaced via two clicks of a mouse and no time at all.</param>
        /// <param name="accessorName">The name of the accessor.</param>
        /// <param name="valueForConst">Does one want trues or falses!?</param>
        /// <param name="dataType">The data type of the constant to create</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithNumericConstant(this Diagram diagram, string accessorName, int valueForConst, ValriTor dataType)
        {
            // Same exact, case-sensitive lookup, which throws when the name is absent.
            return ReplaceAccessorWithNumericConstant(diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName), valueForConst, dataType);
        }

        /// <summary>
        /// This function will replace the given accessor with a numeric (unsigned integer types only - > UInt32) constant with the specified value.
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="valueForConst">Does one want trues or falses!?</param>
        /// <param name="dataType">The data type of the constant to create</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithNumericConstant(this DataAccessor accessor, int valueForConst, ValriTor dataType)
        {
            Log.Assert(accessor != null);

            Diagram owningDiagram = accessor.ParentDiagram;
            // The int is converted to dataType, so the constant holds a value of the requested
            // type rather than Int32. The accessor's own type is not checked.
            Constant numericConst = Constant.Create(owningDiagram, DataServices.ConvertData(valueForConst, dataType),
                dataType);
            var source = accessor.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            UpdateBreadcrumbsForNode(numericConst, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessor, numericConst.Terminals[0]);

            return numericConst;
        }

        /// <summary>
        /// This function will replace the given accessor with an int32 array constant.
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="valueForConst">Does one want trues or falses!?</param>
        /// <returns>The newly created int32 array constant</returns>
        public static Constant ReplaceAccessorWithInt32ArrayConstant(DataAccessor accessor, int[] valueForConst)
        {
            Log.Assert(accessor != null);

            Diagram owningDiagram = accessor.ParentDiagram;
            // The array itself becomes the value, typed as a one-dimensional Int32 array.
            Constant int32ArrayConst = Constant.Create(owningDiagram, valueForConst, PFTypes.Int32Array1D);
            var source = accessor.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            UpdateBreadcrumbsForNode(int32ArrayConst, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessor, int32ArrayConst.Terminals[0]);

            return int32ArrayConst;
        }

        /// <summary>
        /// This function will connect a constant to any output object on the diagram in place of an accessor. It is the shortcut method to connect any accessor
        /// to the an object which may need to be inserted later.
        /// </summary>
        /// <param name="diagram">The diagram with the accessor which will be replaced via two clicks of a mouse and no time at all.</param>
        /// <param name="accessorName">The name of the accessor.</param>
        /// <param name="valueForConst">The value for the constant.</param>
        /// <param name="dataType">The type of the node to create.</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithObjectConstant(this Diagram diagram, string accessorName, object valueForConst, ValriTor dataType)
        {
            // Same exact, case-sensitive lookup, which throws when the name is absent.
            return ReplaceAccessorWithObjectConstant(diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName),
                        valueForConst, dataType);
        }

        /// <summary>
        /// This function will replace the given accessor with an object constant with the specified value.
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="valueForConst">The value for the constant.</param>
        /// <param name="dataType">The type of the node to create.</param>
        /// <returns>The newly created boolean constant</returns>
        public static Constant ReplaceAccessorWithObjectConstant(this DataAccessor accessor, object valueForConst, ValriTor dataType)
        {
            Log.Assert(accessor != null);
            Log.Assert(!(valueForConst is string), "Creating a string-valued constant");

            Diagram owningDiagram = accessor.ParentDiagram;
            Constant objectConst = Constant.Create(owningDiagram, DataServices.ConvertData(valueForConst, dataType), dataType);
            var source = accessor.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            UpdateBreadcrumbsForNode(objectConst, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessor, objectConst.Terminals[0]);

            return objectConst;
        }

        /// <summary>
        /// Replaces an accessor with a default-valued constant node for the specified type. 
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="dataType">The type of default value to instantiate.</param>
        /// <returns>The constant node.</returns>
        public static Constant ReplaceAccessorWithDefaultConstantForType(DataAccessor accessor, ValriTor dataType)
        {
            Log.Assert(accessor != null);

            Diagram owningDiagram = accessor.ParentDiagram;
            // Arrays get an allocated default array value; other types get their plain default.
            object valueForConst = dataType.IsArray() ? dataType.CreateDefaultValueAllocatingArrays() : dataType.CreateDefaultValue();
            Constant objectConst = Constant.Create(owningDiagram, valueForConst, dataType);
            var source = accessor.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            UpdateBreadcrumbsForNode(objectConst, "@" + _createdNodeCount++ + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
            ReplaceAccessorWithNodeConnection(accessor, objectConst.Terminals[0]);

            return objectConst;
        }

        /// <summary>
        /// This function will connect a source terminal to a destination terminal in place of an accessor. This method will remove the accessor when connected.
        /// </summary>
        /// <param name="diagram">The diagram with the accessor which will be replaced via two clicks of a mouse and no time at all.</param>
        /// <param name="accessorName">The name of the accessor.</param>
        /// <param name="nodeTerminal">The node terminal for which this accessor will be replaced with.</param>
        public static void ReplaceAccessorWithNodeConnection(this Diagram diagram, string accessorName, Terminal nodeTerminal)
        {
            // Same exact, case-sensitive lookup, which throws when the name is absent.
            ReplaceAccessorWithNodeConnection(diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName),
                nodeTerminal);
        }

        /// <summary>
        /// This function will connect a source terminal to a destination terminal in place of an accessor. This method will remove the accessor when connected.
        /// </summary>
        /// <param name="accessor">The accessor which will be replaced.</param>
        /// <param name="nodeTerminal">The node terminal for which this accessor will be replaced with.</param>
        public static void ReplaceAccessorWithNodeConnection(this DataAccessor accessor, Terminal nodeTerminal)
        {
            // A null accessor or terminal makes this a no-op rather than an error.
            if (accessor == null || nodeTerminal == null)
            {
                return;
            }

            Log.Assert(accessor.DfirRoot.Equals(nodeTerminal.ParentNode.DfirRoot), "Trying to replace an accessor on a different DfirRoot");
            // The replacement terminal must face the same way as the accessor's terminal. An
            // output-direction accessor is replaced by a node output, and an input-direction
            // accessor by a node input.
            Log.Assert(accessor.Terminal.Direction == nodeTerminal.Direction, "Trying to replace with a terminal of a different direction");
            // The new connection is made to a node terminal and is never spliced into a wire.
            Log.Assert(!(nodeTerminal.ParentNode is Wire));

            if (accessor.Terminal.Direction == Direction.Input)
            {
                // The driving terminal is read before the accessor is removed, since removing it
                // with unwire drops that connection.
                Terminal sourceTerminal = WiringHelpers.GetImmediateSourceTerminal(accessor.Terminal);
                // An input accessor with nothing wired to it is left in place and nothing is
                // connected.
                if (sourceTerminal != null)
                {
                    accessor.RemoveFromGraphWithUnwire();
                    WiringHelpers.WireTogether(sourceTerminal, nodeTerminal, SourceModelIdCollection.Empty, true);
                }
            }
            else
            {
                // For an output accessor the downstream sinks are moved to the new source first.
                // Removing the accessor before this would unwire those sinks and lose them.
                WiringHelpers.RewireToNewSource(accessor.Terminal, nodeTerminal);
                accessor.RemoveFromGraphWithUnwire();
            }
        }

        /// <summary>
        /// Gets the single terminal for a data accessor with the given name.
        /// </summary>
        /// <param name="diagram">The diagram with the accessor.</param>
        /// <param name="accessorName">The name of the accessor.</param>
        /// <returns>The single terminal belonging to the accessor.</returns>
        public static Terminal AccessorTerminal(this Diagram diagram, string accessorName)
        {
            // Same exact, case-sensitive lookup, which throws when the name is absent.
            return diagram.Nodes.OfType<DataAccessor>().First(node => node.DataItem.Name == accessorName).Terminal;
        }

        /// <summary>
        /// This function will create an accessor on a given terminal. This method will assume that
        /// it is correct to satisfy a terminal which is required. For example, if the terminal indicates
        /// input, and it is connected, then it is assumed that replacing that wire is intended. The label
        /// will set a breadcrumb for the created node. 
        /// </summary>
        /// <param name="terminal">The terminal for which to create the accessor.</param>
        /// <param name="label">The label of the created node.</param>
        /// <returns>The newly created accessor which satisfies this node.</returns>
        public static DataAccessor CreateAccessorOnTerminal(this Terminal terminal, string label)
        {
            // An input terminal must be unconnected. An output terminal may already be connected.
            Log.Assert(terminal.Direction == Direction.Output || !terminal.IsConnected);

            // The accessor faces the opposite way from the terminal: a node input is fed by an
            // output-direction accessor, and a node output feeds an input-direction one.
            DataAccessor accessor = CreateAccessor(terminal.ParentNode.DfirRoot, terminal.DataType, terminal.Direction.Invert(), label);

            WiringHelpers.WireTogether(accessor.Terminal, terminal, SourceModelIdCollection.Empty, true);
            return accessor;
        }

        /// <summary>
        /// This function will create an accessor with a given name and direction.
        /// </summary>
        /// <param name="dfirRoot">The vi for which to create the accessor. The accessor will be created on the blockdiagram..</param>
        /// <param name="dataType">The type of terminal to create.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <param name="label">The name of the node to create.</param>
        /// <returns>The accessor that was created.</returns>
        public static DataAccessor CreateAccessor(DfirRoot dfirRoot, ValriTor dataType, Direction direction, string label)
        {
            DataItem dataItem = dfirRoot.CreateDataItem(label, dataType);
            // The accessor is always placed on the root's block diagram, even when the target
            // terminal is on a nested diagram.
            DataAccessor accessor = DataAccessor.Create(dfirRoot.BlockDiagram, dataItem, direction);
            // Only the counter prefix is recorded here, because there are no source ids to append.
            UpdateBreadcrumbsForNode(accessor, "@" + _createdNodeCount++);

            return accessor;
        }

        /// <summary>
        /// This function will create a boolean constant on a method call terminal denoted by the name of the punched terminal.
        /// </summary>
        /// <param name="call">The method call to insert the constant on.</param>
        /// <param name="terminalName">The name of the punched terminal which will have the constant applied to it.</param>
        /// <param name="valueForConstant">The value for the created boolean constant.</param>
        /// <returns>The created constant</returns>
        public static Constant CreateBooleanConstantOnMethodCallTerminalByName(MethodCall call, string terminalName, bool valueForConstant)
        {
            Log.Assert(call != null);
            return CreateBooleanConstantOnTerminal(FindNamedTermOnMethodCall(call, terminalName), valueForConstant);
        }

        /// <summary>
        /// This function will create a boolean constant on an unconnected input terminal.
        /// </summary>
        /// <param name="terminal">The terminal to place the constant on.</param>
        /// <param name="valueForConstant">The value for the constant.</param>
        /// <returns>The constant if successfully added, null if not.</returns>
        public static Constant CreateBooleanConstantOnTerminal(Terminal terminal, bool valueForConstant)
        {
            Log.Assert(terminal != null);
            Log.Assert(terminal.Direction == Direction.Input);
            Log.Assert(!terminal.IsConnected);

            // A null, output or already connected terminal returns null and creates nothing.
            if (terminal == null || terminal.Direction != Direction.Input || terminal.IsConnected)
            {
                return null;
            }

            Constant booleanConst = Constant.Create(terminal.ParentDiagram, valueForConstant, PFTypes.Boolean);

            UpdateBreadcrumbsForNode(booleanConst, "@" + _createdNodeCount++);
            WiringHelpers.WireTogether(terminal, booleanConst.Terminals[0], SourceModelIdCollection.Empty, true);
            return booleanConst;
        }

        /// <summary>
        /// This function will create a numeric constant on an unconnected input terminal.
        /// </summary>
        /// <param name="terminal">The terminal to place the constant on.</param>
        /// <param name="valueForConst">The value for the constant.</param>
        /// <param name="dataType">The data type of the constant.</param>
        /// <returns>The constant if successfully added, null if not.</returns>
        public static Constant CreateNumericConstantOnTerminal(Terminal terminal, object valueForConst, ValriTor dataType)
        {
            Log.Assert(terminal != null);
            Log.Assert(terminal.Direction == Direction.Input);
            Log.Assert(!terminal.IsConnected);

            // A null, output or already connected terminal returns null and creates nothing.
            if (terminal == null || terminal.Direction != Direction.Input || terminal.IsConnected)
            {
                return null;
            }

            // The value is converted to dataType before the constant is created.
            Constant numericConst = Constant.Create(terminal.ParentDiagram, DataServices.ConvertData(valueForConst, dataType), dataType);

            UpdateBreadcrumbsForNode(numericConst, "@" + _createdNodeCount++);
            WiringHelpers.WireTogether(terminal, numericConst.Terminals[0], SourceModelIdCollection.Empty, true);
            return numericConst;
        }

        /// <summary>
        /// This function will create a constant on the connected terminal if it is present,
        /// otherwise will try to create a constant on the terminal if unconnected.
        /// </summary>
        /// <param name="terminal">The terminal to place the constant on.</param>
        /// <param name="valueForConst">The value for the constant.</param>
        /// <param name="dataType">The data type of the constant.</param>
        public static void ReplaceOrCreateNumericConstantOnTerminal(this Terminal terminal, object valueForConst, ValriTor dataType)
        {
            Log.Assert(terminal != null);
            Log.Assert(terminal.Direction == Direction.Input);
            if (terminal == null || terminal.Direction != Direction.Input)
            {
                return;
            }

            // An unconnected terminal gets a new constant, with the same conversion of the value
            // to dataType as the replace path.
            if (!terminal.IsConnected)
            {
                CreateNumericConstantOnTerminal(terminal, valueForConst, dataType);
                return;
            }

            // A connected terminal must be driven by a constant. That constant's value is changed
            // in place, so every other sink wired to the same constant also sees the new value.
            var constNode = terminal.GetUltimateSourceTerminal().ParentNode as Constant;
            Log.Assert(constNode != null, "DSPDHelpers expected constant to be wired to terminal.");

            // If the ultimate source is not a constant, nothing is changed beyond the assertion.
            if (constNode != null)
            {
                constNode.SetValue(DataServices.ConvertData(valueForConst, dataType), dataType);
                return;
            }
        }

        /// <summary>
        /// This function will create a constant on an unconnected input terminal.
        /// </summary>
        /// <param name="terminal">The terminal to place the constant on.</param>
        /// <param name="valueForConst">The value for the constant.</param>
        /// <param name="dataType">The data type of the constant to create.</param>
        /// <returns>The constant if successfully added, null if not.</returns>
        public static Constant CreateObjectConstantOnTerminal(this Terminal terminal, object valueForConst, ValriTor dataType)
        {
            Log.Assert(terminal != null);
            Log.Assert(terminal.Direction == Direction.Input);
            Log.Assert(!terminal.IsConnected);

            // A null, output or already connected terminal returns null and creates nothing.
            if (terminal == null || terminal.Direction != Direction.Input || terminal.IsConnected)
            {
                return null;
            }

            Constant objectConst = Constant.Create(terminal.ParentDiagram, DataServices.ConvertData(valueForConst, dataType), dataType);

            UpdateBreadcrumbsForNode(objectConst, "@" + _createdNodeCount++);
            WiringHelpers.WireTogether(terminal, objectConst.Terminals[0], SourceModelIdCollection.Empty, true);
            return objectConst;
        }

        /// <summary>
        /// Creates a constant on a terminal with the specified type, the value created will be the default value for the given type. This method
        /// will handle array types by setting the first element to zero (or false for booleans).
        /// </summary>
        /// <param name="terminal">The terminal to place the constant on.</param>
        /// <param name="dataType">The data type of the terminal.</param>
        /// <returns>The created constant.</returns>
        public static Constant CreateDefaultConstantForTypeOnTerminal(Terminal terminal, ValriTor dataType)
        {
            // Arrays get an allocated default array value; other types get their plain default.
            var valueForNode = dataType.IsArray() ? dataType.CreateDefaultValueAllocatingArrays() : dataType.CreateDefaultValue();
            return CreateObjectConstantOnTerminal(terminal, valueForNode, dataType);
        }

        /// <summary>
        /// This function will find punched method call terminal with a specified name.
        /// </summary>
        /// <param name="call"> The call which will have a terminal search. </param>
        /// <param name="termName"> The search term to search the terminals with.</param>
        /// <returns> A found terminal or null if unsuccessful. </returns>
        public static Terminal FindNamedTermOnMethodCall(MethodCall call, string termName)
        {
            // Terminal names match regardless of case; null is returned when none matches.
            return call.Terminals.FirstOrDefault(t => string.Equals(call.GetParameterInfo(t).GetName(), termName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion Wiring and Replacing Functions

        /// <summary>
        /// This function will update a breadcrumb attribute after an inline subroutine transform when the prefix is not generated well at the time.
        /// </summary>
        /// <param name="sourceDiagram">The original diagram.</param>
        /// <param name="copyInfo">The new breadcrumb.</param>
        /// <param name="prefix">The prefix to add onto the previous breadcrumb.</param>
        public static void UpdateBreadcrumbsAfterCopy(Diagram sourceDiagram, NodeCopyInfo copyInfo, string prefix)
        {
            Log.Assert(sourceDiagram != null, "DSPDHelpers assertion failure");
            Log.Assert(copyInfo != null, "copyInfo != null");

            // Walks the original diagram, including nested nodes. Each copy's breadcrumbs become
            // the prefix joined directly to the original's breadcrumbs, with no separator between
            // them.
            foreach (Node node in sourceDiagram.GetAllNodes())
            {
                // Nodes that have no copy are skipped.
                Node mapping = copyInfo.GetMappingFor(node);
                if (mapping != null)
                {
                    // Get breadcrumbs attribute for this part, or create it and get it if attribute doesn't already exist for the part
                    var breadcrumbAttribute = DspDiagramDfirUtilities.GetBreadcrumbAttributes(mapping.DfirRoot, mapping);

                    // Update the breadcrumb attribute with given prefix and the breadcrumbs from the original id 
                    breadcrumbAttribute.Update(prefix + DspDiagramDfirUtilities.GetBreadcrumbAttributes(node.DfirRoot, node).Breadcrumbs, mapping);
                }
            }
        }

        /// <summary>
        /// This function will update the breadcrumb attributes for all nodes on the given diagram.
        /// </summary>
        /// <param name="diagram">The diagram whose nodes need breadcrumb attribute updates.</param>
        /// <param name="prefix">The prefix to add onto the previous breadcrumbs.</param>
        public static void UpdateBreadcrumbs(Diagram diagram, string prefix)
        {
            Log.Assert(diagram != null, "diagram != null");

            foreach (Node node in diagram.GetAllNodes())
            {
                UpdateBreadcrumbsForNode(node, prefix);
            }
        }

        /// <summary>
        /// This function will update the breadcrumb attributes for the specified node.
        /// </summary>
        /// <param name="node">The node whose breadcrumb attribute need to be updated.</param>
        /// <param name="prefix">The prefix to add onto the breadcrumbs.</param>
        public static void UpdateBreadcrumbsForNode(this Node node, string prefix)
        {
            Log.Assert(node != null, "node != null");

            // Get breadcrumbs attribute for this part on this diagram, or create it if attribute doesn't already exist for this part
            var breadcrumbAttribute = DspDiagramDfirUtilities.GetBreadcrumbAttributes(node.DfirRoot, node);

            // Update the breadcrumb attribute with the given preifx and the current clump node id
            breadcrumbAttribute.Update(prefix, node);
        }

        /// <summary>
        /// This functions creates a prefixed breadcrumb string from a given node
        /// </summary>
        /// <param name="node">The node on which to operate.</param>
        /// <returns>The prefixed breadcrumb string</returns>
        public static string GetBreadcrumbsString(Node node)
        {
            Log.Assert(node != null, "node != null");
            return DspDiagramDfirUtilities.GetBreadcrumbAttributes(node.DfirRoot, node).Breadcrumbs;
        }

        /// <summary>
        /// This function will be call whenever a node is copied over manually in HLS to update the breadcrumbs properly.
        /// </summary>
        /// <param name="nodeToCopyFrom">The original node to copy the new set of breadcrumbs from.</param>
        /// <param name="nodeToCopyTo">The node which will have the breadcrumbs updated.</param>
        /// <param name="prefix">The prefix to add onto the previous breadcrumb.</param>
        public static void CopyBreadcrumbsIdWithPrefix(Node nodeToCopyFrom, Node nodeToCopyTo, string prefix)
        {
            Log.Assert(nodeToCopyFrom != null, "nodeToCopyFrom != null");
            Log.Assert(nodeToCopyTo != null, "nodeToCopyTo != null");

            var source = nodeToCopyFrom.SourceModelIds.Cast<IEnumerable<ExtendedQualifiedName>>();
            // The breadcrumb becomes the prefix, an underscore, and the display string of the
            // source node's ids.
            UpdateBreadcrumbsForNode(nodeToCopyTo, prefix + "_" + ExtendedQualifiedNameHelper.DisplayString(source));
        }

        /// <summary>
        /// Remove the "NationalInstruments.Dfir."/"NationalInstruments.Fpga.DataTypes" and "Primitive" prefix of a given string.
        /// </summary>
        /// <param name="label"> The source string.</param>
        /// <returns> A stripped and trimmed representation of the input string.  </returns>
        public static string RemoveNationalInstrumentsAndPrimitivePrefix(this string label)
        {
            // Plain case-sensitive replacements applied in this order. "Primitive" and "instance"
            // are removed anywhere, even inside a word, so "NationalInstruments.Dfir.AddPrimitive"
            // becomes "Add". The long "NationalInstruments.LabVIEW.DspDiagram.Dfir." form is
            // removed before "LabVIEW.DspDiagram.Dfir."; in the other order "NationalInstruments."
            // would be left behind. "NationalInstruments.Fpga.DataTypes" has no trailing dot, so
            // "NationalInstruments.Fpga.DataTypes.X" becomes ".X".
            return label.Replace("NationalInstruments.Dfir.", String.Empty)
                .Replace("NationalInstruments.Fpga.DataTypes", string.Empty)
                .Replace("NationalInstruments.Restricted.MultirateDiagram.Dfir.", String.Empty)
                .Replace("NationalInstruments.LabVIEW.DspDiagram.Dfir.", String.Empty)
                .Replace("Primitive", String.Empty)
                .Replace("LabVIEW.DspDiagram.Dfir.", String.Empty)
                .Replace("instance", String.Empty);
        }

        /// <summary>
        /// Get the index from the given name.
        /// </summary>
        /// <param name="name">The name of the object</param>
        /// <returns>The index of the object</returns>
        public static int IndexFromName(string name)
        {
            // -1 is returned when the name has no digits, or when the first digit run does not fit
            // in an int.
            var indexInt = -1;

            // Only the first run of digits counts: "port12_3" gives 12, and "7tap" gives 7 because
            // Split then yields an empty first element.
            var splitName = Regex.Split(name, @"(\d+)");

            if (splitName.Count() > 1)
            {
                // The value is somewhere in between
                int index;
                if (int.TryParse(splitName[1], out index))
                {
                    indexInt = index;
                }
            }

            return indexInt;
        }

        /// <summary>
        /// This function removes all branch nodes from a diagram.
        /// </summary>
        /// <param name="diagram">The specified diagram to perform the branch node removal.</param>
        public static void RemoveBranchNodes(Diagram diagram)
        {
            // The list is copied first because replacing a branch node changes the collection
            // being enumerated. GetAllNodes also reaches nested diagrams.
            foreach (var branchNode in diagram.GetAllNodes().OfType<BranchNode>().ToList())
            {
                BranchNode.ReplaceBranchNodeWithWireNode(branchNode);
            }
        }

        /// <summary>
        /// This function removes all simple clump nodes from a diagram.
        /// </summary>
        /// <param name="diagram">The specified diagram to perform the clump node removal.</param>
        public static void RemoveSimpleClumpNodes(Diagram diagram)
        {
            // Only nodes directly on this diagram are visited, not those on nested diagrams. The
            // copy keeps enumeration valid while nodes are removed.
            foreach (SimpleClumpNode simpleClumpNode in new List<SimpleClumpNode>(diagram.Nodes.OfType<SimpleClumpNode>()))
            {
                RemoveClumpNode(simpleClumpNode);
            }
        }

        /// <summary>
        /// This function removes all unwired actorclump nodes from a diagram.
        /// </summary>
        /// <param name="diagram">The specified diagram to perform the clump node removal.</param>
        public static void RemoveUnwiredActorClumpNodes(Diagram diagram)
        {
            // Only nodes directly on this diagram are visited, and the copy keeps enumeration
            // valid while nodes are removed.
            foreach (UnwiredActorClumpNode actorClumpNode in new List<UnwiredActorClumpNode>(diagram.Nodes.OfType<UnwiredActorClumpNode>()))
            {
                RemoveClumpNode(actorClumpNode);
            }
        }

        /// <summary>
        /// This function is for removing a clump node as well as all its nested nodes and wires.
        /// </summary>
        /// <param name="clumpNode">The specified clumpNode to be removed.</param>
        public static void RemoveClumpNode(ClumpNode clumpNode)
        {
            // The clump's contents go through FrameInliner.MoveCodeOut before the clump itself is
            // removed with unwire.
            FrameInliner.MoveCodeOut(clumpNode, false);
            clumpNode.RemoveFromGraphWithUnwire();
        }

        /// <summary>
        /// This function is for checking the data types of a node and its attributes against HLS supported.
        /// </summary>
        /// <param name="candidateNode">The candidate node to be checked.</param>
        /// <returns>true if it passes the check as supported.</returns>
        public static bool IsSupportedByHLS(this Node candidateNode)
        {
            return TargetSyntaxNodeChecker.IsSupportedWithDataTypeAndPolicy(candidateNode);
        }

        /// <summary>
        /// This function is for creating a sub DfirRoot.
        /// </summary>
        /// <param name="name">the name of the new sub DfirRoot.</param>
        /// <param name="caller">the DfirRoot of the diagram we are in.</param>
        /// <returns>The new sub DfirRoot instance.</returns>
        public static DfirRoot CreateSubDfirRoot(string name, Diagram caller)
        {
            // This overload passes false for the HLS flag.
            return CreateSubDfirRoot(name, caller, false);
        }

        /// <summary>
        /// This function is for creating a sub DfirRoot.
        /// </summary>
        /// <param name="name">the name of the new sub DfirRoot.</param>
        /// <param name="caller">the DfirRoot of the diagram we are in.</param>
        /// <param name="isHlsSubVi">To indicate if the subdfirroot will be hls subvi.</param>
        /// <returns>The new sub DfirRoot instance.</returns>
        public static DfirRoot CreateSubDfirRoot(string name, Diagram caller, bool isHlsSubVi)
        {
            // The new root is named as a sub-definition of the caller's root.
            var hls = DfirRoot.Create(caller.DfirRoot.Name.CreateSubDefinitionName(name));

            hls.Reentrancy = Reentrancy.SubVIs;
            // The child build spec comes from the caller's compiler and build spec, so the sub
            // root is set to the same target.
            BuildSpec buildSpec = caller.DfirRoot.BuildSpec.TargetCompiler.CreateChildBuildSpec(caller.DfirRoot.BuildSpec, hls.Name);
            hls.SetTarget(buildSpec);
            DfirReflectionUtilities.SetReflectorOnOutlinedDfirRoot(hls, caller.DfirRoot);

            // This copy is necessary in order for named wire end unique names to work.
            // Otherwise, they share the same unique name as the original name (SEGFAULT).
            // The diagram named wire end pair matching relies on unique resolvers.
            // Both matching wire ends must have the same unique resolver.
            ResolveUtilities.CopyResolver(caller, hls.BlockDiagram);

            // We need to copy the semantic revision ID attribute as it will be used in the node resolution.
            // If we do not, the SRIDs will have default behavior.
            SemanticRevisionIdHelper.SetSemanticRevisionId(hls, SemanticRevisionIdHelper.GetSemanticRevisionId(caller.DfirRoot));

            // Registers the new root as a code dependency of the caller.
            caller.DfirRoot.AddDependency(caller, new CodeDependency(hls));

            // The cache revision is updated last, after the target, resolver and revision id are
            // set on the new root.
            caller.DfirRoot.BuildSpec.TargetCompiler.UpdateCacheRevisionForOutlinedDfirRoot(hls);
            return hls;
        }

        /// <summary>
        /// Assumes an data accessor that represents output data to the target. If the target is a host, this
        /// function will emit the results of an FPGA probe directly following the accessor node.
        /// </summary>
        /// <param name="accessor">The data accessor to add probe readback(s) to.</param>
        /// <param name="messagePrefix">A custom prefix used to identify the probed data node.</param>
        /// <param name="viWithCompileSpec">The diagram for the vi to get the compileSpec from.</param>
        internal static void ProbeOutputAccessor(DataAccessor accessor, string messagePrefix, DfirRoot viWithCompileSpec)
        {
            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(viWithCompileSpec);

            // Probing only happens for input-direction accessors, the ones consuming diagram data,
            // when compile info exists and the target compiler is the native host compiler.
            // Otherwise nothing is emitted.
            if (accessor.Terminal.Direction == Direction.Input && compileInfo != null && compileInfo.BuildSpec.TargetCompiler is NativeTargetCompiler)
            {
                // The accessor is expected to be wired; the probe reads its immediate driver.
                Terminal driver = WiringHelpers.GetImmediateSourceTerminal(accessor.Terminal);
                BehavioralSimulationDebugUtilities.PrintTerminal(driver.ParentDiagram, accessor,
                    messagePrefix + " " + accessor.DataItem.Name,
                    driver,
                    driver.DataType.IsBoolean(),
                    null);
            }
        }

        /// <summary>
        /// Assumes an data accessor that represents output data to the target. If the target is a host, this
        /// function will emit the results of an FPGA probe directly following the accessor node.
        /// </summary>
        /// <param name="accessor">The data accessor to add probe readback(s) to.</param>
        internal static void ProbeOutputAccessor(DataAccessor accessor)
        {
            // With an empty prefix the message is a space followed by the accessor name, e.g. "
            // out0". Compile info comes from the accessor's own root.
            ProbeOutputAccessor(accessor, string.Empty, accessor.DfirRoot);
        }

        /// <summary>
        /// Gets the connected terminal when you are using non forked wires.
        /// </summary>
        /// <param name="terminal"> The sourceTerminal.</param>
        /// <returns> A found terminal or null if unsuccessful. </returns>
        public static Terminal GetConnectedTerminalWhenUsingNonForkedWires(Terminal terminal)
        {
            if (terminal == null)
            {
                return null;
            }

            // An unconnected terminal gives null.
            if (terminal.IsConnected)
            {
                if (terminal.Direction == Direction.Input)
                {
                    return terminal.GetUltimateSourceTerminal();
                }

                if (terminal.Direction == Direction.Output)
                {
                    // Only the first ultimate sink, reached through all border nodes, is returned.
                    // First throws when there is none.
                    return terminal.GetUltimateSinkTerminalsThroughAllBorderNodes().First();
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the immediate sink terminals of a given source terminal.
        /// </summary>
        /// <param name="sourceTerminal">The source terminal.</param>
        /// <returns>A collection of the immediate sink terminals of the source terminal.</returns>
        public static Collection<Terminal> GetImmediateSinkTerminals(Terminal sourceTerminal)
        {
            Log.Assert(sourceTerminal != null, "Source terminal cannot be null in GetImmediateSinkTerminals");
            Collection<Terminal> terminals = new Collection<Terminal>();
            // An empty collection is returned when the terminal is an input, unconnected, or
            // connected to something other than a wire.
            if (sourceTerminal.IsConnected && sourceTerminal.IsOutput)
            {
                Wire connectedWire = sourceTerminal.ConnectedTerminal.ParentNode as Wire;

                if (connectedWire != null)
                {
                    // Unconnected wire branches are skipped.
                    foreach (Terminal terminal in connectedWire.OutputTerminals.Where(t => t.IsConnected))
                    {
                        terminals.Add(terminal.ConnectedTerminal);
                    }
                }
            }
            return terminals;
        }

        /// <summary>
        /// Get the ultimate source terminal of a structure skipping branch nodes.
        /// </summary>
        /// <param name="sinkTerminal">The sink terminal to get the source terminal of.</param>
        /// <returns>The ultimate source terminal of a structure skipping branch nodes.</returns>
        public static Terminal GetUltimateSourceTerminalSkippingBranchNodes(this Terminal sinkTerminal)
        {
            var terminal = sinkTerminal.GetUltimateSourceTerminal();
            // A branch node is passed by continuing from its first input. This repeats until the
            // source is not a branch node.
            if (terminal.ParentNode is BranchNode)
            {
                return GetUltimateSourceTerminalSkippingBranchNodes(terminal.ParentNode.InputTerminals.FirstOrDefault());
            }
            return terminal;
        }

        /// <summary>
        /// Adjust the buffer attributes associated with the given wire using the given <paramref name="depth"/> and <paramref name="delay"/> params.
        /// </summary>
        /// <param name="wire">The wire to adjust.</param>
        /// <param name="depth">The depth to set (assuming this wire's ultimate source is a feedback node).</param>
        /// <param name="delay">The positive delay to set (assuming this wire's ultimate source is a feedback node)..</param>
        /// <returns>The <see cref="ChannelAttributes"/> for the given wire.</returns>
        public static ChannelAttributes SetBufferProperties(Wire wire, int depth, int delay)
        {
            // Reads through GetBufferProperties, which creates the attributes when needed. The
            // returned object is the one stored on the terminal, so these assignments persist.
            var bufferAttributesForOutput = GetBufferProperties(wire);
            bufferAttributesForOutput.Depth = depth;
            bufferAttributesForOutput.Delay = delay;
            return bufferAttributesForOutput;
        }

        /// <summary>
        /// Adjust the buffer attributes associated with the given wire using the given <paramref name="depth"/>, <paramref name="delay"/> and <paramref name="forcedDepth"/> params.
        /// </summary>
        /// <param name="wire">The wire to adjust.</param>
        /// <param name="depth">The depth to set (assuming this wire's ultimate source is a feedback node).</param>
        /// <param name="delay">The positive delay to set (assuming this wire's ultimate source is a feedback node)..</param>
        /// <param name="forcedDepth">The forcedDepth to set.</param>
        /// <returns>The <see cref="ChannelAttributes"/> for the given wire.</returns>
        public static ChannelAttributes SetBufferProperties(this Wire wire, int depth, int delay, int forcedDepth)
        {
            var bufferAttributesForOutput = SetBufferProperties(wire, depth, delay);
            // The other overload sets depth and delay first; the forced depth is set afterwards.
            bufferAttributesForOutput.ForcedDepth = forcedDepth;
            return bufferAttributesForOutput;
        }

        /// <summary>
        /// Gets the buffer properties for wire in a give node.
        /// </summary>
        /// <param name="wire">The wire to get the buffer attributes for.</param>
        /// <returns>The buffer attributes</returns>
        public static ChannelAttributes GetBufferProperties(this Wire wire)
        {
            // The attributes live on the terminal fed by the wire's first output, so only that
            // branch is read or changed.
            Log.Assert(wire.OutputTerminals.ElementAt(0).IsConnected, "Wire was not connected downstream");
            var outputTerminalAttributes = wire.OutputTerminals.ElementAt(0).ConnectedTerminal.GetTerminalAttributes();

            //Initialize buffer attributes if not already initialized
            if (outputTerminalAttributes.UpstreamBuffer == null)
            {
                outputTerminalAttributes.UpstreamBuffer = new ChannelAttributes();
            }

            return outputTerminalAttributes.UpstreamBuffer;
        }

        /// <summary>
        /// Sets the forced depth for the given wires and up-stream terminals (for live-variable nodes)
        /// </summary>
        /// <param name="wire">The wire with terminals that the output terminals of the given node are connected to.</param>
        /// <param name="depth">The depth to adjust by</param>
        public static void SetForcedDepth(this Wire wire, int depth)
        {
            // Unlike the buffer property getters and setters, this updates every branch of the
            // wire. Each output is expected to be connected.
            foreach (TerminalAttributes terminalAttributes in wire.OutputTerminals.Select(terminal => terminal.ConnectedTerminal.GetTerminalAttributes()))
            {
                //Initialize buffer attributes if not already initialized (for live-variable nodes)
                if (terminalAttributes.UpstreamBuffer == null)
                {
                    terminalAttributes.UpstreamBuffer = new ChannelAttributes();
                }

                terminalAttributes.UpstreamBuffer.ForcedDepth = depth;
            }
        }

        /// <summary>
        /// Inserts a build cluster node onto a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to insert the build cluster node onto.</param>
        /// <returns>The input terminal of the build cluster node</returns>
        public static Terminal InsertBuildClusterOnTerminal(Terminal terminal)
        {
            // Only input terminals are accepted; an output throws InvalidOperationException.
            if (terminal.Direction == Direction.Input)
            {
                // A one-input build cluster whose output drives the terminal. Its input is
                // returned unwired for the caller.
                var buildClusterNode = BuildClusterNode.Create(terminal.ParentDiagram, 1);
                WiringHelpers.WireTogether(terminal, buildClusterNode.ClusterOutTerminal, SourceModelIdSource.Internal);

                // Return an input terminal to the created bundle so it can be passed into the insertion method to bundle node input to connected child
                return buildClusterNode.GetElementInTerminal(0);
            }
            else
            {
                throw new InvalidOperationException("Incorrect usage of helper function");
            }
        }

        /// <summary>
        /// Calculates the build cluster output type given the input type.
        /// </summary>
        /// <param name="inputType">The type to cluster.</param>
        /// <returns>The cluster type.</returns>
        public static ValriTor CalculateBuildClusterOutputType(ValriTor inputType)
        {
            // A cluster with a single field named "Element 1" that wraps the input type.
            var builder = PFTypes.Factory.DefineCluster();
            builder.DefineField(inputType, "Element 1");
            return builder.CreateType();
        }

        /// <summary>
        /// Inserts an unbundle node on the the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to insert the unbundle node onto.</param>
        /// <param name="clusterType">The source cluster type to unbundle.</param>
        public static void InsertUnbundleOnUpstreamWire(Terminal terminal, ValriTor clusterType)
        {
            // The terminal must be a connected input; anything else throws
            // InvalidOperationException.
            if (terminal.Direction == Direction.Input && terminal.IsConnected)
            {
                var upstreamTerminal = WiringHelpers.GetImmediateSourceTerminal(terminal);
                // The upstream source is unwired first, so it is free to feed the unbundle's
                // instance input.
                WiringHelpers.Unwire(upstreamTerminal);

                // Only the first field of the cluster is unbundled, looked up by its name.
                ValriTor fieldToUnbundle = clusterType.GetFields().ElementAt(0);
                var unbundleNode = PropertyNode.Create(terminal.ParentDiagram, clusterType, false);
                unbundleNode.InstanceDataType = clusterType;
                unbundleNode.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, fieldToUnbundle.GetDataType(), new PropertyPath(fieldToUnbundle.GetName()));
                WiringHelpers.WireTogether(terminal, unbundleNode.Terminals[2], SourceModelIdSource.Internal);
                WiringHelpers.WireTogether(upstreamTerminal, unbundleNode.InstanceInTerminal, SourceModelIdSource.Implicit);
                return;
            }

            throw new InvalidOperationException("Incorrect usage of helper function");
        }

        /// <summary>
        /// Reports a wire-breaking error if the provided parameter terminal is connected to an invalid source terminal.
        /// </summary>
        /// <param name="parameterTerminal">The parameter terminal to validate.</param>
        /// <param name="configuredParameterValue">The configured parameter value.</param>
        /// <param name="validateFunc">Validates a candidate parameter value.</param>
        /// <param name="descriptor">The message to report.</param>
        /// <returns>true if the provided parameter terminal is invalid, false otherwise.</returns>
        public static bool MarkDfirErrorsForParameterTerminalConnections(this Terminal parameterTerminal, int configuredParameterValue, Func<int, bool> validateFunc, MessageDescriptor descriptor)
        {
            // The connection check runs first. When it reports a wire-breaking error the value
            // check is skipped, so at most one message is set.
            if (DSPDHelpers.MarkDfirErrorsForParameterTerminalConnections(parameterTerminal))
            {
                return true;
            }

            if (!DSPDHelpers.AllParameterValuesAreValid(parameterTerminal, configuredParameterValue, validateFunc))
            {
                // Invalid values get a semantic error with the caller's descriptor, unlike the
                // wire-breaking error used for a bad connection.
                DfirMessageHelper.SetDfirMessage(parameterTerminal, new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, descriptor));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports a wire-breaking error if the provided parameter terminal(attempting to connect to a parameter domain port) is invalid.
        /// </summary>
        /// <param name="parameterTerminal">The parameter terminal to validate.</param>
        /// <returns>true if the provided parameter terminal is invalid, false otherwise.</returns>
        public static bool MarkDfirErrorsForParameterTerminalConnections(this Terminal parameterTerminal)
        {
            if (BehavioralSimulationUtilities.IsInvalidParameterTerminalConnection(parameterTerminal))
            {
                DfirMessageHelper.SetDfirMessage(parameterTerminal, new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.InvalidParameterTerminalConnection));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the upstream parameter port.
        /// </summary>
        /// <param name="sinkTerminal">The sink terminal.</param>
        /// <returns>The upstream parameter port.</returns>
        public static DataAccessor GetUpstreamParameterPort(this Terminal sinkTerminal)
        {
            Terminal source = BehavioralSimulationUtilities.GetSourceTerminal(sinkTerminal);
            // Returns null when there is no source, or when the source is not a parameter-port
            // accessor.
            DataAccessor parameterPort = source?.ParentNode as DataAccessor;
            if (parameterPort != null && BehavioralSimulationUtilities.IsParameterPort(parameterPort))
            {
                return parameterPort;
            }

            return null;
        }

        /// <summary>
        /// Gets the set of possible domain values referenced by the given parameter port.
        /// </summary>
        /// <param name="parameterPort">The parameter terminal to get possible values for.</param>
        /// <returns>The possible values the parameter port can assume.</returns>
        public static object[] GetDomainValuesForParameterPort(this DataAccessor parameterPort)
        {
            // A null or non-parameter port throws InvalidOperationException.
            if (parameterPort == null || !BehavioralSimulationUtilities.IsParameterPort(parameterPort))
            {
                throw new InvalidOperationException("Supplied port is not a parameter port(or null)");
            }

            string parameterDataValueReference = BehavioralSimulationUtilities.GetParameterInitializationForParameterPort(parameterPort).Domain;
            // The domain is parsed as Int32 values, as many as the port's domain size, and
            // returned flattened.
            ParsedDataValues dataValues = new ParsedDataValues(parameterDataValueReference, parameterPort.GetDomainSize(), PFTypes.Int32);
            return dataValues.GetFlattenedCompatibleData();
        }

        /// <summary>
        /// Gets the subset of domain values that are relevant to the set of given parameter domain
        /// ports, given the full domain set.
        /// </summary>
        /// <typeparam name="T">The type of attribute value to extract the domain subset for.</typeparam>
        /// <param name="valuesToExtractSubsetFrom">The values to extract the subset from.</param>
        /// <param name="diagramParameters">The complete set of parameter domain ports.</param>
        /// <param name="relevantParameters">The parameter domain ports for which the subset is required.</param>
        /// <param name="destinationType">The type to cast each data value item to.</param>
        /// <returns>The subset of data value items(ordered).</returns>
        public static IEnumerable<object> GetSubsetByParameterDomain<T>(this IParameterizedAttributeValue<T> valuesToExtractSubsetFrom, IEnumerable<DataAccessor> diagramParameters, IEnumerable<DataAccessor> relevantParameters, ValriTor destinationType)
        {
            // Only parameterized values have per-configuration entries to pick from; a plain value
            // throws InvalidOperationException.
            if (!valuesToExtractSubsetFrom.IsParameterized)
            {
                throw new InvalidOperationException("Cannot extract subset from an unparameterized instance of ParameterizedAttributeValue");
            }

            IEnumerable<int> parameterDomainSubset = GetParameterDomainSubset(diagramParameters, relevantParameters);
            // The result array is sized from the index count and filled in the same order, so
            // position k holds the value for the k-th relevant configuration index.
            object[] results = new object[parameterDomainSubset.Count()];
            int index = 0;
            foreach (int value in parameterDomainSubset)
            {
                // Each index is a linear configuration index over all diagram parameters, which is
                // the form ForConfigurationIndex takes here.
                results[index++] = DataServices.ConvertData(valuesToExtractSubsetFrom.ForConfigurationIndex(value), destinationType);
            }

            return results;
        }

        // O(N^2)
        private static IEnumerable<int> GetParameterDomainSubset(IEnumerable<DataAccessor> diagramParameters, IEnumerable<DataAccessor> nodeParameters)
        {
            // When every diagram parameter is also a node parameter, the subset is the whole
            // configuration space, so the indices run from 0 to the product of all domain sizes
            // minus one. Equal counts are taken to mean the same set.
            if ((diagramParameters.Count() == nodeParameters.Count()) || !diagramParameters.Any(p => !nodeParameters.Contains(p)))
            {
                // every diagram parameter is relevant, so we want everything
                int size = diagramParameters.Aggregate(1, (current, port) => current * port.GetDomainSize());
                // For example, three parameters with domain sizes 2, 3 and 4 give Range(0, 24).
                return Enumerable.Range(0, size);
            }

            // we indeed have an ordered set, so we don't need to iterate
            // we can just compose from the parameter dimensions
            // basically what we're doing is getting the linear offset into the "hyperplanes" that we're looking at
            int orderedSize = 1;
            // Walks the diagram parameters in order and records each relevant one's stride, which
            // is the product of the domain sizes of all diagram parameters before it. The first
            // diagram parameter therefore varies fastest in the linear configuration index.
            int cursor = 0;
            DataAccessor[] orderedParameters = new DataAccessor[nodeParameters.Count()];
            int[] orderedIndexingArray = new int[nodeParameters.Count()];

            foreach (DataAccessor parameter in diagramParameters)
            {
                if (nodeParameters.Any(p => p == parameter))
                {
                    DataAccessor node = nodeParameters.First(p => p == parameter);
                    orderedParameters[cursor] = node;
                    // Worked example: diagram parameters A(2), B(3) and C(4), with A and C
                    // relevant, give strides A=1 and C=6. B's size is still multiplied in even
                    // though B itself is skipped.
                    orderedIndexingArray[cursor] = orderedSize;
                    cursor++;
                }

                // Every diagram parameter grows the stride for the ones after it, relevant or not,
                // so skipped dimensions are still counted in the offsets.
                orderedSize *= parameter.GetDomainSize();
            }

            List<int> relevantParameterDomainValueIndices = new List<int>();
            // Recursion starts at the last relevant parameter, so in the output the first relevant
            // parameter varies fastest. For the example above this yields 0, 1, 6, 7, 12, 13, 18,
            // 19.
            CalculateRelevantIndicesRecursively(nodeParameters.Count() - 1, orderedParameters, orderedIndexingArray, 0, relevantParameterDomainValueIndices);
            return relevantParameterDomainValueIndices;
        }

        /// <summary>
        /// Handles one relevant dimension per level and adds i times its stride to the offset. The
        /// number of indices produced is the product of the relevant domain sizes, e.g. 2 times 4
        /// gives 8.
        /// </summary>
        private static void CalculateRelevantIndicesRecursively(int currentIndex, DataAccessor[] nodeParametersOrdered, int[] nodeParameterIndexingArray, int offset, List<int> relevantIndicesOut)
        {
            var domainAccessor = nodeParametersOrdered[currentIndex];
            var increment = nodeParameterIndexingArray[currentIndex];
            if (currentIndex == 0)
            {
                // iterate along last dimension and add each new result to list
                for (int i = 0; i < domainAccessor.GetDomainSize(); i++)
                {
                    // At the innermost level each index is the accumulated offset plus this
                    // dimension's stride times i, e.g. offset 6 with stride 1 adds 6 and 7.
                    relevantIndicesOut.Add(increment * i + offset);
                }

                return;
            }

            // iterate along dimension
            for (int i = 0; i < domainAccessor.GetDomainSize(); i++)
            {
                CalculateRelevantIndicesRecursively(currentIndex - 1, nodeParametersOrdered, nodeParameterIndexingArray, offset + (i * increment), relevantIndicesOut);
            }
        }

        /// <summary>
        /// Gets the upstream domain values.
        /// </summary>
        /// <param name="sinkTerminal">The sink terminal.</param>
        /// <returns>The upstream domain values.</returns>
        public static object[] GetUpstreamDomainValues(this Terminal sinkTerminal)
        {
            // A parameter port upstream yields its full set of domain values.
            DataAccessor domainParameter = DSPDHelpers.GetUpstreamParameterPort(sinkTerminal);
            if (domainParameter != null)
            {
                return DSPDHelpers.GetDomainValuesForParameterPort(domainParameter);
            }

            Terminal source = BehavioralSimulationUtilities.GetSourceTerminal(sinkTerminal);
            if (source != null)
            {
                Constant sourceConstant = source.ParentNode as Constant;
                // An Int32 constant yields its single value. Constants of any other type fall
                // through to null.
                if (sourceConstant != null && (((Constant)source.ParentNode).OutputTerminal.DataType).IsInt32())
                {
                    return new[] { sourceConstant.Value };
                }
            }
            else
            {
                // When no source is found, an unwired tunnel that uses its default gives the
                // default value of its type.
                source = sinkTerminal.GetUltimateSourceTerminal();
                if (source != null)
                {
                    Tunnel tunnel = source.ParentNode as Tunnel;
                    if (tunnel != null && tunnel.UseDefaultIfUnwired)
                    {
                        return new[] { source.DataType.CreateDefaultValue() };
                    }
                }
            }

            // Null means the possible values are not known.
            return null;
        }

        /// <summary>
        /// Gets the single value that a parameterized attribute value is required to always have.
        /// </summary>
        /// <typeparam name="T">The type of parameterized attribute value.</typeparam>
        /// <param name="parameterizedAttributeValue">The parameterized attribute value.</param>
        /// <returns>The single value.</returns>
        public static T GetParameterSingleValue<T>(IParameterizedAttributeValue<T> parameterizedAttributeValue)
        {
            // With a domain size of one, the maximum is the only value. Any other size throws.
            if (parameterizedAttributeValue.ParameterDomainSize == 1)
            {
                return parameterizedAttributeValue.MaximumValue;
            }

            throw new InvalidOperationException("Cannot get a single value for a parameterized attribute value");
        }

        /// <summary>
        /// This function will rename a dfir root directly in the dfir. This is useful when iteratively applying name substitutions to a diagram having the actor names come from the FPGA personality file.
        /// </summary>
        /// <param name="vi"> The VI for renaming the DataItem.</param>
        /// <param name="oldName">Old Name to be found.</param>
        /// <param name="newName">New Name to change to.</param>
        public static void RenameDataItem(this DfirRoot vi, string oldName, string newName)
        {
            // The match is exact and case-sensitive. First throws when no data item has the old
            // name, and only the first match is renamed.
            vi.DataItems.First(obj => obj.Name == oldName).Name = newName;
        }

        /// <summary>
        /// Moves overridden attributes(e.g. error mesages) from one set of terminals to another.
        /// </summary>
        /// <param name="originalOutputTerminals">The original terminals that may have attribute overrides on them.</param>
        /// <param name="newOutputTerminals">The new terminals that may override the original terminals.</param>
        public static void TransferOverrideAttribute(IList<Terminal> originalOutputTerminals, List<Terminal> newOutputTerminals)
        {
            // An empty original list means nothing is copied.
            if (originalOutputTerminals.Any())
            {
                var tokenForOriginalVi = originalOutputTerminals.First().DfirRoot.GetOrCreateNamedSparseAttributeToken<OverrideAttributes>(OverrideAttributes.DefaultTokenName);
                // Terminals are paired by position. The override token belongs to the root of the
                // original terminals.
                var pairs = originalOutputTerminals.Zip(newOutputTerminals);
                pairs.SafeForEach(kvp => OverrideAttributes.CopyAttributes(tokenForOriginalVi, kvp.Key, kvp.Value));
            }
        }

        /// <summary>
        /// This function clones the body of the given template VI into the given destination diagram, removing any debug points in the process and updating all breadcrumbs as necessary using the given <paramref name="partId" />.
        /// </summary>
        /// <param name="actorNode">The actor node for which the template VI is specified.</param>
        /// <param name="destinationDiagram">The destination diagram.</param>
        /// <param name="templateVi">The template VI.</param>
        /// <param name="partId">The part ID to specify in the breadcrumbs information.</param>
        /// <returns><see cref="NodeCopyInfo" /> instance containing information about how nodes in the cloned body relate to the nodes in the original template VI body.</returns>
        public static NodeCopyInfo CopyTemplateViIntoDiagram(this Node actorNode, Diagram destinationDiagram, DfirRoot templateVi, string partId)
        {
            // Remove the debug points from the template
            foreach (var debugPoint in templateVi.BlockDiagram.GetAllNodes().OfType<DebugPoint>().ToArray())
            {
                // Debug points are removed from the template itself, not only from the copy, so
                // later copies from the same template carry none. The array snapshot keeps
                // enumeration valid during removal.
                debugPoint.RemoveFromGraphWithUnwire();
            }

            NodeCopyInfo copyInfo;
            // Inlining fills copyInfo with the map from template nodes to their copies.
            NationalInstruments.Dfir.Transforms.InlineSubroutineTransform.InlineSubroutineOnBehalfOfNode(actorNode, templateVi, destinationDiagram, out copyInfo);

            // Breadcrumbs are updated after inlining, using that map, with the part id as prefix.
            UpdateBreadcrumbsAfterCopy(templateVi.BlockDiagram, copyInfo, partId);
            return copyInfo;
        }

        /// <summary>
        /// Checks that the VI has no nodes or terminals with the same unique ID.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to check.</param>
        public static void CheckForDuplicateIds(DfirRoot dfirRoot)
        {
            // Node ids and terminal ids are kept in separate sets, so a node and a terminal that
            // share an id are not flagged.
            HashSet<int> nodeIds = new HashSet<int>();
            HashSet<int> terminalIds = new HashSet<int>();
            HashSet<Terminal> seenProcessed = new HashSet<Terminal>();

            foreach (Node n in dfirRoot.BlockDiagram.GetAllNodes())
            {
                Log.Assert(!terminalIds.Contains(n.UniqueId), "duplicate node unique ids: " + n.UniqueId);

                terminalIds.Add(n.UniqueId);

                // A wire's own id is checked, but its terminals are not.
                if (n is Wire)
                {
                    continue;
                }

                foreach (Terminal terminal in n.Terminals)
                {
                    // A terminal reached from more than one node is checked only once.
                    if (!seenProcessed.Contains(terminal))
                    {
                        seenProcessed.Add(terminal);
                        Log.Assert(!nodeIds.Contains(terminal.UniqueId), "duplicate terminal unique ids: " + terminal.UniqueId + ", vi: " + dfirRoot.DfirRoot.Name);
                        nodeIds.Add(terminal.UniqueId);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if the parameter terminal is always wired to a static value, or in the case it is wired
        /// to a parameterized value, whether the static value that the parameterized value takes on are
        /// all valid through a supplied function.
        /// </summary>
        /// <param name="parameterTerminal">The parameter terminal destination.</param>
        /// <param name="configuredParameterValue">The configured parameter data value the compile info configuration.</param>
        /// <param name="validateFunc">Function to validate the configured parameter data value or any of the data values that the parameterized data value may take one. </param>
        /// <returns>true if the configured parameter data valued is wired to is always valid, otherwise false.</returns>
        public static bool AllParameterValuesAreValid(Terminal parameterTerminal, int configuredParameterValue, Func<int, bool> validateFunc)
        {
            // If not connected, the source is the diagram user data(hard-coded)
            if (!parameterTerminal.IsConnected)
            {
                return validateFunc(configuredParameterValue);
            }

            // When the upstream values are known, every one must pass, and an empty set passes.
            // For example, {2, 4, 6} with an even-number check is valid, while {2, 5} is not.
            object[] parameterValues = parameterTerminal.GetUpstreamDomainValues();
            if (parameterValues != null)
            {
                // Each value is cast to int, so the upstream values must be Int32.
                return parameterValues.All(data => validateFunc((int)data));
            }
            else
            {
                // When the connected source gives no known values, the configured value is
                // validated instead.
                return validateFunc(configuredParameterValue);
            }
        }

        /// <summary>
        /// Reports the cyclic error on a set of wires and its involving nodes (not including branches).
        /// </summary>
        /// <param name="wires">The set of wires.</param>
        /// <param name="transformCategory">The transform category.</param>
        /// <param name="descriptor">The MessageDescriptor object.</param>
        public static void ReportCyclicErrorOnWiresAndNodes(ICollection<Wire> wires, string transformCategory, MessageDescriptor descriptor)
        {
            // A set is used so that a node shared by several wires gets only one message.
            var involvedNodes = new HashSet<Node>();
            foreach (var wire in wires)
            {
                // For each wire this collects the upstream wire, the node driving it, and the
                // non-branch nodes reached from the wire's first sink through standard tunnels.
                var upstreamWire = BehavioralSimulationUtilities.GetSourceTerminal(wire.SourceTerminal).GetWireIfConnected();
                var upstreamNode = upstreamWire.SourceTerminal.ConnectedTerminal.ParentNode;
                var downstreamNodes = wire.SinkTerminals.First().GetUltimateSinkTerminalsThroughStandardTunnels()
                    .Select(terminal => terminal.ParentNode).Where(node => node is BranchNode == false);
                involvedNodes.Add(upstreamWire);
                involvedNodes.Add(upstreamNode);
                involvedNodes.AddRange(downstreamNodes);
            }

            foreach (var node in involvedNodes)
            {
                DfirMessageHelper.SetDfirMessage(
                node,
                new DfirMessage(MessageSeverity.Error, transformCategory, descriptor)
                );
            }
        }
        #endregion public methods
    }
}
