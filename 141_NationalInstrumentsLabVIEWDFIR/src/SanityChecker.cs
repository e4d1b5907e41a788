/*
 * Checks a graph of nodes, terminals, wires, border nodes, structures and diagrams for broken
 * invariants, and throws a SanityException at the first one that fails, naming it with a context
 * string. Two shared instances exist, differing only in ValidateTypePropagation: the
 * pre-propagation one tolerates Unknown terminal directions on tunnels and skips typing rules,
 * while the post-propagation one enforces directions, data types and connections. Each per-type
 * visit method tests the exact runtime class, calls the matching base visit, then applies its own
 * count and type rules. Descent into nested content is driven here by VisitStructure,
 * VisitDiagram, VisitVirtualInstrument and explicit AcceptVisitor calls on loop and selector
 * border nodes. TestTerminal holds the per-terminal rules shared by most visits, and every failure
 * goes through Test or TestTrue.
 */
using System;
using NationalInstruments.SourceModel.DataTypes;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// This class does sanity checks on NodeInfo data structures.
    /// </summary>
    public sealed class SanityChecker : NodeVisitor
    {
        #region Constructor

        /// <summary>
        /// Private, so the only instances are the two created in the static constructor; the flag
        /// is fixed for each instance's lifetime.
        /// </summary>
        private SanityChecker(bool validateTypePropagation)
        {
            // The flag selects the stricter rule set throughout: direction checks on Unknown
            // terminals, type comparisons, and wire and tunnel connection rules.
            ValidateTypePropagation = validateTypePropagation;
        }
        
        /// <summary>
        /// Builds both shared checkers once, before either static property is first read, so
        /// callers never construct their own.
        /// </summary>
        static SanityChecker()
        {
            // Instance with ValidateTypePropagation false, for graphs whose tunnel directions may
            // still be Unknown.
            PreTypePropSanityChecker = new SanityChecker(false);
            // Instance with ValidateTypePropagation true, which also compares directions and data
            // types across connections.
            PostTypePropSanityChecker = new SanityChecker(true);
        }
        #endregion
        #region Public Members
        
        /// <summary>
        /// Gets the sanity checker designed to run before type propagation.
        /// </summary>
        /// <value>The pretypeprop sanity checker.</value>
        public static SanityChecker PreTypePropSanityChecker
        {
            // Read by callers to pick the lenient pass.
            get;
            private set;
        }
        /// <summary>
        /// Gets the sanity checker designed to run after type propagation.
        /// </summary>
        /// <value>The posttypeprop sanity checker.</value>
        public static SanityChecker PostTypePropSanityChecker
        {
            // Read by callers to pick the strict pass.
            get;
            private set;
        }
        #endregion
        #region Private Members
        /// <summary>
        /// Returns if this instance is a post type prop sanity checker. If 
        /// is the case, the ValidateTypePropagation flag is true.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is a post type prop sanity checker, else <c>false</c>.
        /// </value>
        private bool ValidateTypePropagation
        {
            // Assigned only in the constructor, so a given instance always applies the same rule
            // set.
            get;
            set;
        }
        #endregion
        #region Helper Functions

        /// <summary>
        /// Tests if the expected value is equal to the actual value using the default
        /// comparer. If not equal, a SanityException is thrown.
        /// </summary>
        /// <param name="expected">The expected value.</param>
        /// <param name="actual">The actual value.</param>
        private static void Test<T>(T expected, T actual)
        {
            // Same comparison with no context prefix in the exception message.
            Test<T>(expected, actual, string.Empty);
        }

        /// <summary>
        /// Tests if the expected value is equal to the actual value using the default
        /// comparer. If not equal, a SanityException is thrown.
        /// </summary>
        /// <param name="expected">The expected value.</param>
        /// <param name="actual">The actual value.</param>
        /// <param name="contextString">The context string, used to pinpoint which sanity 
        /// test failed.</param>
        private static void Test<T>(T expected, T actual, string contextString)
        {
            // Equality uses the default comparer, so reference types compare by reference unless
            // they override Equals. Both values are printed with ToString, and a null value is
            // printed as "null".
            if (!EqualityComparer<T>.Default.Equals(expected, actual))
            {
                // Builds the message from the context, the actual value, then the expected value;
                // for example Test(9, 7, "Count") throws "Count: Got '7', expected '9'.".
                throw new SanityException(
                    contextString +
                    ": Got '" + (actual == null ? "null" : actual.ToString()) + "', expected '" + (expected == null ? "null" : expected.ToString()) + "'.");
            }
        }

        /// <summary>
        /// Tests if the comparison is true, else throw a SanityException.
        /// </summary>
        /// <param name="actual">The comparison.</param>
        private static void TestTrue(bool actual)
        {
            // Routes through Test so a false value reports as "Got 'False', expected 'True'".
            Test<bool>(true, actual);
        }

        /// <summary>
        /// Tests if the comparison is true, else throw a SanityException.
        /// </summary>
        /// <param name="actual">The comparison.</param>
        /// <param name="contextString">The context string, used to pinpoint which sanity 
        /// test failed.</param>
        private static void TestTrue(bool actual, string contextString)
        {
            // Same as the overload above, with the context string prefixed to the message.
            Test<bool>(true, actual, contextString);
        }

        /// <summary>
        /// A function for checking that the association between a node and the terminal is correct.
        /// </summary>
        /// <param name="terminal">The terminal to check</param>
        /// <param name="expectedParent">The expected parent node</param>
        /// <param name="expectedDirection">The expected direction of the terminal</param>
        /// <param name="expectedDataType">The expected datatype of the terminal</param>
        public void TestTerminal(Terminal terminal, Node expectedParent, Direction expectedDirection, IDataType expectedDataType)
        {
            //Test the parent
            Test(expectedParent, terminal.ParentNode, "Unexpected Parent Node");

            // Read once so the Unknown check, the switch and the type-propagation branch all see
            // the same value.
            Direction direction = terminal.Direction; //Used later.
            // Before type propagation a terminal whose direction is still Unknown is not compared
            // against the expected direction; after propagation the comparison always runs, so a
            // still-Unknown terminal fails here.
            if (direction != Direction.Unknown ||
                ValidateTypePropagation)
            {
                Test(expectedDirection, direction, "Unexpected Terminal Direction");
            }

            // A null expected type skips the data type test; visits pass null when the type is
            // free to vary, such as the loop index output.
            if (expectedDataType != null)
            {
                // Compared with the default equality comparer, so two IDataType values match only
                // if they are equal under IDataType's Equals.
                Test(expectedDataType, terminal.DataType, "Unexpected Terminal DataType");
            }

            // The parent must list the terminal; the direction-filtered checks below then confirm
            // the IsInput and IsOutput filters agree with the Direction property.
            TestTrue(expectedParent.Terminals.Contains(terminal), "Terminal could not be found in parent Node");
            // Every Direction value other than Input, Output and Unknown, including NoDirection,
            // ends in the default case and throws.
            switch (direction)
            {
                case Direction.Input:
                    TestTrue(expectedParent.Terminals.Where(Terminal.IsInput).Contains(terminal),
                        "Terminal could not be found in parent Node using an input filter");
                    break;
                case Direction.Output:
                    TestTrue(expectedParent.Terminals.Where(Terminal.IsOutput).Contains(terminal),
                        "Terminal could not be found in parent Node using an output filter");
                    break;
                // Unknown survives the earlier direction test only in the pre-propagation pass,
                // and even then only for terminals owned by a Tunnel.
                case Direction.Unknown:
                    if (ValidateTypePropagation)
                    {
                        // Thrown before the Tunnel test, so after propagation an Unknown direction
                        // fails whatever the parent is.
                        throw new SanityException("Unexpected Unknown Direction");
                    }
                    
                    TestTrue(terminal.ParentNode is Tunnel,
                        "Only Tunnels should ever have unknown direction, and only before type propagation"); 
                    break;
                default:
                    throw new SanityException("Bad Direction");
            }

            // A null connection is allowed and skips the pairwise checks below.
            Terminal connectedTerminal = terminal.ConnectedTerminal; //Used twice more later
            if (connectedTerminal != null)
            {
                // Connections must be symmetric: if A points to B, B must point back to A, so a
                // half-updated connection is caught here.
                Test(connectedTerminal.ConnectedTerminal, terminal, "The two Terminals should both reference each other");

                // The pairwise rules apply only after propagation, when directions and types are
                // settled.
                if (ValidateTypePropagation)
                {
                    Direction myDirection = terminal.Direction;
                    Direction otherDirection = connectedTerminal.Direction;
                    // The connected terminal must have the inverse direction, so an output feeds
                    // an input and vice versa.
                    Test(otherDirection, Terminal.InvertDirection(myDirection), "The two Terminals have incompatible directions after type propagation");

                    IDataType myDataType = terminal.DataType;
                    IDataType otherDataType = connectedTerminal.DataType;
                    // Both ends of a connection must carry equal data types; no conversion is
                    // accepted at a connection.
                    Test(myDataType, otherDataType, "The two terminals have incompatible datatypes after type propagation");
                }
            }
        }
        #endregion
        #region Per Node Type Visit Functions
        /// <summary>
        /// Visits the array index node.
        /// </summary>
        /// <param name="arrayIndexNode">The array index node.</param>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // The runtime type must be exactly ArrayIndexNode, so an instance of any subclass
            // fails here before any other rule runs.
            Test(typeof(ArrayIndexNode), arrayIndexNode.GetType(), "Unexpected Class Type");

            // Rules specific to this node run only after the base visit returns.
            base.VisitArrayIndexNode(arrayIndexNode);

            //Check the number of terminals
            int numberOfExpectedTerminals =
                1 + //Inputs
                arrayIndexNode.NumberOfChunks * 
                    (1 + /* One for the array chunk */
                    arrayIndexNode.NumberOfDimensions /* One per dimension */
                    );
            // The count is one terminal plus, per chunk, one array chunk terminal and one index
            // terminal per dimension; with 2 chunks and 3 dimensions that is 1 + 2 * (1 + 3) = 9.
            Test(numberOfExpectedTerminals, arrayIndexNode.Terminals.Count, 
                "Number of terminals on ArrayIndexNode doesn't add up");

            // Before propagation the node may carry more dimensions than are valid; after
            // propagation the two counts must be equal.
            if (ValidateTypePropagation)
            {
                //Check the number of dimensions
                Test(arrayIndexNode.NumberOfValidDimensions, arrayIndexNode.NumberOfDimensions,
                    "Number of dimensions is inappropriate");
            }
            else
            {
                //Check the number of dimensions
                TestTrue(arrayIndexNode.NumberOfDimensions >= arrayIndexNode.NumberOfValidDimensions,
                    "Number of dimensions is inappropriate");
            }

            //Check the index terminals
            for (int chunk = 0; chunk < arrayIndexNode.NumberOfChunks; chunk++)
            {
                // Each index terminal, chunks times dimensions in all, must be an Int32 input
                // owned by this node.
                for (int dim = 0; dim < arrayIndexNode.NumberOfDimensions; dim++)
                {
                    this.TestTerminal(arrayIndexNode.GetIndexTerminal(chunk, dim), arrayIndexNode,
                        Direction.Input, BuiltinDataType.Int32);
                }
            }
        }

        /// <summary>
        /// Visits the border node.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        protected override void VisitBorderNode(BorderNode borderNode)
        {
            // Runs before the count checks, so whatever the base visit does happens even when a
            // check below throws.
            base.VisitBorderNode(borderNode);

            // NoDirection is rejected only after propagation; before it a border node's direction
            // is not checked here.
            if (ValidateTypePropagation)
            {
                // Only this pass reads the direction, so it is fetched inside the branch.
                Direction direction = borderNode.Direction;
                TestTrue(direction != Direction.NoDirection, "BorderNode Direction");
            }

            // The terminal count must equal the outer terminals plus the inner terminals per
            // diagram times the diagram count; a tunnel with one outer and one inner terminal on a
            // three-diagram structure needs 1 + 1 * 3 = 4.
            Test(borderNode.Terminals.Count, 
                 borderNode.GetNumberOfOuterTerminals() +
                 borderNode.GetNumberOfInnerTerminalsPerDiagram() * borderNode.ParentStructure.Diagrams.Count,
                "BorderNode Terminal Count");

            // Each terminal is tied to either the parent structure or one of its diagrams, and
            // that node must list it among its own terminals.
            foreach (Terminal terminal in borderNode.Terminals)
            {
                // The border node decides per terminal which node the terminal sits on.
                Node associatedNode = borderNode.GetAssociatedStructureOrDiagram(terminal);
                TestTrue(associatedNode.Terminals.Contains(terminal), "BorderNode Structure/Diagram Association");

                // Starts by checking the structure itself, then falls back to a linear scan of the
                // structure's diagrams.
                bool sameAsStructure = associatedNode == borderNode.ParentStructure;
                if (!sameAsStructure)
                {
                    // Stops at the first matching diagram, since one match is enough.
                    foreach (Diagram diagram in borderNode.ParentStructure.Diagrams)
                    {
                        if (associatedNode == diagram)
                        {
                            sameAsStructure = true;
                            break;
                        }
                    }
                }
                // Fails when the associated node is some other structure or diagram, even if that
                // node lists the terminal.
                TestTrue(sameAsStructure, "BorderNode Terminal on unexpected Structure/Diagram");
            }
        }

        /// <summary>
        /// Visits the build array node.
        /// </summary>
        /// <param name="buildArrayNode">The build array node.</param>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            // The runtime type must be exactly BuildArrayNode; any subclass fails here.
            Test(typeof(BuildArrayNode), buildArrayNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitBuildArrayNode(buildArrayNode);

            // At least one input is also needed by the rank loop below, which relies on min
            // starting at int.MaxValue being overwritten.
            TestTrue(buildArrayNode.NumberOfInputs > 0, "Number of Inputs on BuildArrayNode");

            // Output and input typing rules are only meaningful once types have been propagated.
            if (ValidateTypePropagation)
            {
                Terminal outTerminal = buildArrayNode.ArrayOutTerminal;
                IDataType outType = outTerminal.DataType;
                // The output must be an array; its element type is the reference that every input
                // is matched against.
                TestTrue(outType.IsArray, "Array Out terminal should be an array type");

                IDataType outElementType = outType.GetElementType();

                // Start values that the first input always replaces, so min and max end as the
                // lowest and highest input rank.
                int minInputDimensions = int.MaxValue;
                int maxInputDimensions = 0;
                // Scalars count as rank 0 and arrays as their rank; an array input passes if its
                // element type equals the output's element type or if the array type itself equals
                // that element type.
                for (int i = 0; i < buildArrayNode.NumberOfInputs; i++)
                {
                    Terminal inputTerminal = buildArrayNode.GetInputTerminal(i);
                    IDataType inputType = inputTerminal.DataType;
                    int dimensions = 0;
                    if (inputType.IsArray)
                    {
                        dimensions = inputType.GetArrayRank();
                        IDataType inputElementType = inputType.GetElementType();
                        TestTrue(inputElementType == outElementType || inputType == outElementType,
                            "Type of input to BuildArrayNode should be same as output element type");
                    }
                    else
                    {
                        // A scalar input must be exactly the output element type.
                        Test(outElementType, inputType,
                            "Type of input to Build Array Node should be same as output element type");
                    }
                    minInputDimensions = Math.Min(minInputDimensions, dimensions);
                    maxInputDimensions = Math.Max(maxInputDimensions, dimensions);
                }
                // Input ranks may differ by at most one; inputs of rank 0 and 2 together fail.
                TestTrue(maxInputDimensions - minInputDimensions <= 1,
                    "Dimensions of Build Array Node are not compatible");

                //Adds an extra dimension if we aren't concatenating
                bool doesConcatenate = buildArrayNode.ConcatenateInputs;
                // When concatenating, the output rank equals the highest input rank; a scalar and
                // a 1D array give a 1D output.
                int expectedMaxDimensions = maxInputDimensions;
                if (!doesConcatenate)
                {
                    // Without concatenation all inputs share one rank and each becomes one slice,
                    // so two 1D inputs must give a 2D output.
                    Test(maxInputDimensions, minInputDimensions,
                        "When elements are not concatenated, all dimensions must be the same");
                    expectedMaxDimensions++;
                }

                // The output rank is compared against the expected rank worked out above.
                int actualOutputDimensions = outType.GetArrayRank();
                Test(expectedMaxDimensions, actualOutputDimensions,
                    "Output dimension of Build Array Node is not what is expected");
            }
        }

        /// <summary>
        /// Visits the case selector. Currently there are no sanity tests
        /// that are only applicable to case selectors.
        /// </summary>
        /// <param name="caseSelector">The case selector.</param>
        protected override void VisitCaseSelector(CaseSelector caseSelector)
        {
            // Adds no checks of its own; the selector reaches this method through the
            // AcceptVisitor call in VisitCaseStructure.
            base.VisitCaseSelector(caseSelector);
        }

        /// <summary>
        /// Visits the case structure.
        /// </summary>
        /// <param name="caseStructure">The case structure.</param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // The runtime type must be exactly CaseStructure; any subclass fails here.
            Test(typeof(CaseStructure), caseStructure.GetType(), "Unexpected Class Type");

            // The selector is visited explicitly afterwards, once the base visit has returned.
            base.VisitCaseStructure(caseStructure);

            // Dispatches the selector border node through this checker so its own visit methods
            // run.
            caseStructure.Selector.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits the constant.
        /// </summary>
        /// <param name="constant">The constant.</param>
        protected override void VisitConstant(Constant constant)
        {
            // The runtime type must be exactly Constant; any subclass fails here.
            Test(typeof(Constant), constant.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitConstant(constant);

            // A constant has no inputs and exactly one output, and the output carries the
            // constant's own type.
            Test(0, constant.Terminals.Where(Terminal.IsInput).Count(), "Zero Constant Input Data Terminals");
            Test(1, constant.Terminals.Where(Terminal.IsOutput).Count(), "One Constant Output Data Terminal");
            Test(constant.DataType, constant.OutputTerminal.DataType, "Constant Data Type Mismatch");

            // Also checks the output's ownership, direction and connection through the shared
            // terminal rules.
            TestTerminal(constant.OutputTerminal, constant, Direction.Output, constant.DataType);
        }

        /// <summary>
        /// Visits the data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // The runtime type must be exactly DataAccessor; any subclass fails here.
            Test(typeof(DataAccessor), dataAccessor.GetType(), "Unexpected Class Type");

            // After the base visit, the node must have exactly one terminal, the one exposed by
            // its Terminal property.
            base.VisitDataAccessor(dataAccessor);
            // Checked first so the index in the next line always exists.
            Test(1, dataAccessor.Terminals.Count, "One DataAccessor Data Terminal");
            // Compared with the default comparer, so the collection's only entry and the property
            // must refer to equal terminal objects.
            Test(dataAccessor.Terminals[0], dataAccessor.Terminal, "DataAccessor Terminal Mismatch");
        }

        /// <summary>
        /// Visits the diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            // The runtime type must be exactly Diagram; any subclass fails here.
            Test(typeof(Diagram), diagram.GetType(), "Unexpected Class Type");

            // The position and membership checks on the parent structure run after the base visit
            // returns.
            base.VisitDiagram(diagram);

            Structure structure = diagram.ParentStructure;
            // The diagram's Index must point back at itself in the parent's Diagrams list.
            Test(diagram, structure.Diagrams[diagram.Index],
                "Diagram index mismatch");

            // Counted rather than found, so a diagram listed twice in the same structure fails as
            // well as one listed nowhere.
            int foundDiagram = 0;
            foreach (Diagram structureDiagram in structure.Diagrams)
            {
                if (structureDiagram == diagram)
                {
                    foundDiagram++;
                }
            }
            Test(1, foundDiagram, "Diagram and Structure Association");

            // Each node must name this diagram as its parent and is then visited, which is how
            // checking descends into the diagram's contents.
            foreach (Node node in diagram.Nodes)
            {
                Test(diagram, node.ParentDiagram, "Diagram Node List");

                // Visited right after its parent check, so a node with the wrong parent fails
                // before its own contents are checked.
                node.AcceptVisitor(this);
            }

            int count = diagram.Terminals.Count;
        }

        /// <summary>
        /// Visits the for loop.
        /// </summary>
        /// <param name="forLoop">The for loop.</param>
        protected override void VisitForLoop(ForLoop forLoop)
        {
            // The runtime type must be exactly ForLoop; any subclass fails here.
            Test(typeof(ForLoop), forLoop.GetType(), "Unexpected Class Type");

            // The LoopMax checks follow the base visit.
            base.VisitForLoop(forLoop);

            // Both values are compared as Structure; the LoopMax must belong to this loop before
            // it is visited.
            Test((Structure)forLoop, forLoop.LoopMax.ParentStructure, "ForLoop LoopMax Association");
            // Dispatches the LoopMax so VisitLoopMax runs on it.
            forLoop.LoopMax.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits the initialize array node.
        /// </summary>
        /// <param name="initializeArrayNode">The initialize array node.</param>
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            // The runtime type must be exactly InitializeArrayNode; any subclass fails here.
            Test(typeof(InitializeArrayNode), initializeArrayNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitInitializeArrayNode(initializeArrayNode);

            // At least one dimension is required in both passes.
            TestTrue(initializeArrayNode.NumberOfDimensions > 0, "Number of Inputs on InitializeArrayNode");

            // Only after propagation are the element and output types compared.
            if (ValidateTypePropagation)
            {
                Terminal elementTerminal = initializeArrayNode.ElementTerminal;
                IDataType elementType = elementTerminal.DataType;

                Terminal outArrayTerminal = initializeArrayNode.ArrayOutTerminal;
                IDataType outArrayType = outArrayTerminal.DataType;
                IDataType outElementType = outArrayType.GetElementType();

                // The element input's type must equal the output array's element type.
                Test(outElementType, elementType,
                    "Type of element of input to InitializeArrayNode should be same as output element type");

                int outDimension = outArrayType.GetArrayRank();
                int numberOfDimensions = initializeArrayNode.NumberOfDimensions; 
                // The output rank must equal the configured dimension count; three dimensions
                // require a 3D output.
                Test(numberOfDimensions, outDimension, "InitializeArrayNode output dimensions don't match inputs");
            }
        }

        /// <summary>
        /// Visits the insert into array node.
        /// </summary>
        /// <param name="insertIntoArrayNode">The insert into array node.</param>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            // The runtime type must be exactly InsertIntoArrayNode; any subclass fails here.
            Test(typeof(InsertIntoArrayNode), insertIntoArrayNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitInsertIntoArrayNode(insertIntoArrayNode);

            // At least one element input is required in both passes.
            Test(insertIntoArrayNode.NumberOfElements > 0, true, "Number of Inputs on InsertIntoArrayNode");

            // Array typing and index terminals are checked only after propagation.
            if (ValidateTypePropagation)
            {
                Terminal inArrayTerminal = insertIntoArrayNode.ArrayInTerminal;
                IDataType inArrayType = inArrayTerminal.DataType;
                IDataType inElementType = inArrayType.GetElementType();

                Terminal outArrayTerminal = insertIntoArrayNode.ArrayOutTerminal;
                IDataType outArrayType = outArrayTerminal.DataType;
                IDataType outElementType = outArrayType.GetElementType();

                int inDimension = inArrayType.GetArrayRank();
                // The input must be an array of rank one or more.
                TestTrue(inDimension != 0, "InsertIntoArrayNode input size is zero");
                int outDimension = outArrayType.GetArrayRank();
                int numberOfDimensions = insertIntoArrayNode.NumberOfDimensions; 
                // The output rank must equal the node's dimension count.
                Test(numberOfDimensions, outDimension, "InsertIntoArrayNode output does not match input dimensions");

                // Input and output arrays must share the same element type.
                Test(outElementType, inElementType, "Type of element of input to InsertIntoArrayNode should be same as output element type");

                IDataType expectedIndexType = BuiltinDataType.Int32;
                // One index terminal per dimension, each an Int32 input owned by this node.
                for (int i = 0; i < insertIntoArrayNode.NumberOfDimensions; i++)
                {
                    this.TestTerminal(insertIntoArrayNode.GetIndexTerminal(i), insertIntoArrayNode, Direction.Input, expectedIndexType);
                }
            }
        }

        /// <summary>
        /// Visits the interleave array node.
        /// </summary>
        /// <param name="interleaveArrayNode">The interleave array node.</param>
        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            // The runtime type must be exactly InterleaveArrayNode; any subclass fails here.
            Test(typeof(InterleaveArrayNode), interleaveArrayNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitInterleaveArrayNode(interleaveArrayNode);

            // At least one input is required in both passes.
            TestTrue(interleaveArrayNode.NumberOfInputs > 0, "Number of Inputs on InterleaveArrayNode");

            // Output and input typing rules run only after propagation.
            if (ValidateTypePropagation)
            {
                Terminal outTerminal = interleaveArrayNode.ArrayOutTerminal;
                IDataType outType = outTerminal.DataType;
                TestTrue(outType.IsArray, "Array Out terminal should be an array type");
                // The output must be a 1D array.
                Test(1, outType.GetArrayRank(), "Output array must be 1-Dimensional");

                IDataType outElementType = outType.GetElementType();

                // Each input must be a 1D array whose element type equals the output's element
                // type.
                for (int i = 0; i < interleaveArrayNode.NumberOfInputs; i++)
                {
                    Terminal inputTerminal = interleaveArrayNode.GetInputTerminal(i);
                    IDataType inputType = inputTerminal.DataType;
                    TestTrue(inputType.IsArray, "Input terminal must be an array");
                    int inputDimensions = inputType.GetArrayRank();
                    Test(1, inputDimensions, "Input terminal must be one dimensional");
                    IDataType inputElementType = inputType.GetElementType();

                    Test(inputElementType, outElementType,
                        "Type of element of input to InterleaveArrayNode should be same as output element type");
                }
            }
        }

        /// <summary>
        /// Visits the loop.
        /// </summary>
        /// <param name="loop">The loop.</param>
        protected override void VisitLoop(Loop loop)
        {
            // The base visit runs first, then one diagram is required before the loop's own border
            // nodes are visited.
            base.VisitLoop(loop);

            // A loop has exactly one diagram, which the loop index and condition checks rely on.
            Test(1, loop.Diagrams.Count, "One Loop Diagram");

            // The loop index must be owned by this loop before it is visited.
            Test((Structure)loop, loop.LoopIndex.ParentStructure, "Loop LoopIndex Association");
            loop.LoopIndex.AcceptVisitor(this);

            // The loop condition must likewise be owned by this loop before it is visited.
            Test((Structure)loop, loop.LoopCondition.ParentStructure, "Loop LoopCondition Association");
            loop.LoopCondition.AcceptVisitor(this);
        }

        /// <summary>
        /// Visits the loop condition.
        /// </summary>
        /// <param name="loopCondition">The loop condition.</param>
        protected override void VisitLoopCondition(LoopCondition loopCondition)
        {
            // The runtime type must be exactly LoopCondition; any subclass fails here.
            Test(typeof(LoopCondition), loopCondition.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitLoopCondition(loopCondition);

            // The border node's direction is Output while its single terminal is an Input, the
            // reverse of LoopIndex.
            Test(Direction.Output, loopCondition.Direction, "Loop Condition Direction");
            // Exactly one terminal, read by index on the next line.
            Test(1, loopCondition.Terminals.Count, "Loop Condition Terminal Count");

            Terminal terminal = loopCondition.Terminals[0];
            // The data type is passed as null because the Boolean requirement is checked
            // separately below.
            this.TestTerminal(terminal, loopCondition, Direction.Input, null);
            // The terminal must carry the Boolean type in both passes.
            TestTrue(terminal.DataType == BuiltinDataType.Boolean, "Loop Condition Data Type");

            LoopConditionType conditionType = loopCondition.Condition;
            // Only the two listed condition values are accepted.
            TestTrue(conditionType == LoopConditionType.StopIfTrue ||
                     conditionType == LoopConditionType.ContinueIfTrue,
                     "Loop Condition Condition");
        }

        /// <summary>
        /// Visits the loop index.
        /// </summary>
        /// <param name="loopIndex">Index of the loop.</param>
        protected override void VisitLoopIndex(LoopIndex loopIndex)
        {
            // The runtime type must be exactly LoopIndex; any subclass fails here.
            Test(typeof(LoopIndex), loopIndex.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitLoopIndex(loopIndex);

            // The border node's direction is Input while its single terminal is an Output.
            Test(Direction.Input, loopIndex.Direction, "Loop Index Direction");
            Test(1, loopIndex.Terminals.Count, "Loop Index Terminal Count");

            // Ownership and direction are checked, but the data type is left free.
            this.TestTerminal(loopIndex.Terminals[0], loopIndex, Direction.Output, null); //Everything else is variable
        }

        /// <summary>
        /// Visits the loop max.
        /// </summary>
        /// <param name="loopMax">The loop max.</param>
        protected override void VisitLoopMax(LoopMax loopMax)
        {
            // The runtime type must be exactly LoopMax; any subclass fails here.
            Test(typeof(LoopMax), loopMax.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitLoopMax(loopMax);

            Test(Direction.Input, loopMax.Direction, "Loop Max Direction");
            // Two terminals: the outer one, and the inner one on the loop's single diagram.
            Test(2, loopMax.Terminals.Count, "Loop Max Terminal Count");

            // The outer terminal receives the count as an Int32 input.
            this.TestTerminal(loopMax.GetOuterTerminal(0), loopMax, Direction.Input, BuiltinDataType.Int32);
            // The inner terminal on diagram 0 delivers the count to the loop body as an Int32
            // output.
            this.TestTerminal(loopMax.GetInnerTerminal(0, 0), loopMax, Direction.Output, BuiltinDataType.Int32);
        }

        /// <summary>
        /// Visits the node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
            // Node kind decides which of the checks below apply; the casts yield null for other
            // kinds.
            VirtualInstrument virtualInstrument = node as VirtualInstrument;
            BorderNode borderNode = node as BorderNode;
            Diagram diagram = node as Diagram;

            // The VI is the root, so it is skipped; every other node must share its parent's VI.
            if (virtualInstrument == null)
            {
                Test(node.ParentNode.VI, node.VI, "VI Association");
            }

            // Connected terminals must sit in the same diagram, so a connection never crosses
            // diagram boundaries.
            foreach (Terminal terminal in node.Terminals)
            {
                Terminal connectedTerminal = terminal.ConnectedTerminal;
                if (connectedTerminal != null)
                {
                    Test(connectedTerminal.ParentDiagram, terminal.ParentDiagram, "Connected Terminal Diagram");
                }
            }
            
            // Border nodes, the VI and diagrams are left out because they are not members of a
            // diagram's node list.
            if (borderNode == null &&
                virtualInstrument == null &&
                diagram == null)
            {
                TestTrue(node.ParentDiagram.Nodes.Contains(node), "Diagram Node List");
            }

            // Structures and diagrams are excluded from the index check because their terminals
            // are gathered from border nodes.
            Structure structure = node as Structure;
            if (diagram == null &&
                structure == null) //Don't index diagrams or structures
            {
                // Each terminal's Index must equal its position in Terminals; the first is 0, the
                // second 1, and so on.
                int terminalIndex = 0;
                foreach (Terminal terminal in node.Terminals)
                {
                    Test(terminalIndex, terminal.Index, "Terminal Index Mismatch");

                    terminalIndex++;
                }
            }

            // A terminal reached through a node may belong to a border node; a structure or
            // diagram may hold only such terminals, never ones it owns directly.
            foreach (Terminal terminal in
                     node.Terminals.Where(Terminal.IsInput))
            {
                BorderNode borderNodeParent = terminal.ParentNode as BorderNode;
                if (borderNodeParent == null)
                {
                    TestTrue(structure == null, "Structures Should Not Own Data Terminals");
                    TestTrue(diagram == null, "Diagrams Should Not Own Data Terminals");

                    // Directly owned input terminals are checked against this node as their
                    // parent.
                    this.TestTerminal(terminal, node, Direction.Input, null);
                }
                else
                {
                    // For a structure, the border node must belong to this structure.
                    if (structure != null)
                    {
                        Test((Node)borderNodeParent.ParentStructure, node,
                            "Border Node Ownership");
                    }
                    else if (diagram != null)
                    {
                        // For a diagram, the border node's structure must have this diagram at the
                        // diagram's own index.
                        Test(borderNodeParent.ParentStructure.Diagrams[diagram.Index], diagram);
                    }
                        
                    // The border node, not this node, is the expected parent of the terminal.
                    this.TestTerminal(terminal, borderNodeParent, Direction.Input, null);
                }
            }
            // Output terminals follow the same ownership rules as the inputs above.
            foreach (Terminal terminal in
                node.Terminals.Where(Terminal.IsOutput))
            {
                BorderNode borderNodeParent = terminal.ParentNode as BorderNode;
                if (borderNodeParent == null)
                {
                    TestTrue(structure == null, "Structures Should Not Own Data Terminals");
                    TestTrue(diagram == null, "Diagrams Should Not Own Data Terminals");

                    this.TestTerminal(terminal, node, Direction.Output, null);
                }
                else
                {
                    if (structure != null)
                    {
                        Test((Node)borderNodeParent.ParentStructure, node,
                            "Border Node Ownership");
                    }
                    else if (diagram != null)
                    {
                        Test(borderNodeParent.ParentStructure.Diagrams[diagram.Index], diagram);
                    }
                        
                    this.TestTerminal(terminal, borderNodeParent, Direction.Output, null);
                }
            }

            // After propagation every terminal must be input or output; with 4 terminals, 2 inputs
            // and 1 output, 4 does not equal 3 and the check fails.
            if (ValidateTypePropagation)
            {
                Test(node.Terminals.Count,
                    node.Terminals.Where(Terminal.IsInput).Count() +
                    node.Terminals.Where(Terminal.IsOutput).Count(),
                    "Node Number of Terminals");
            }
        }

        /// <summary>
        /// Visits the primitive.
        /// </summary>
        /// <param name="primitive">The primitive.</param>
        protected override void VisitPrimitive(Primitive primitive)
        {
            // Only subclasses are accepted; an instance of Primitive itself fails here.
            TestTrue(primitive.GetType() != typeof(Primitive), "Unexpected Class Type - Cannot directly instantiate first primitive");

            // Node-specific rules follow only after the base visit returns.
            base.VisitPrimitive(primitive);

            int actualInputs = primitive.Terminals.Count(Terminal.IsInput);
            int actualOutputs = primitive.Terminals.Count(Terminal.IsOutput);
            // Per-type data looked up for this primitive gives the expected input and output
            // counts.
            TypeSpecificPrimitiveData typeSpecificPrimitiveData = Primitive.GetTypeSpecificPrimitiveData(primitive);

            // Missing data fails here, before the counts below are read from it.
            Test(typeSpecificPrimitiveData != null, true, "Unexpected primitive");

            // The actual input and output counts must match the per-type data exactly.
            Test(typeSpecificPrimitiveData.NumInputTerminals, actualInputs,
                 "Unexpected number of input Terminals");
            Test(typeSpecificPrimitiveData.NumOutputTerminals, actualOutputs,
                 "Unexpected number of output Terminals");
        }

        /// <summary>
        /// Visits the replace array subset node.
        /// </summary>
        /// <param name="replaceArraySubsetNode">The replace array subset node.</param>
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            // The runtime type must be exactly ReplaceArraySubsetNode; any subclass fails here.
            Test(typeof(ReplaceArraySubsetNode), replaceArraySubsetNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitReplaceArraySubsetNode(replaceArraySubsetNode);

            // At least one dimension and at least one chunk are required in both passes.
            TestTrue(replaceArraySubsetNode.NumberOfDimensions > 0, "Number of Inputs on ReplaceArraySubsetNode");
            TestTrue(replaceArraySubsetNode.NumberOfChunks > 0, "Number of Chunks on ReplaceArraySubsetNode");

            // Array typing and index terminals are checked only after propagation.
            if (ValidateTypePropagation)
            {
                Terminal inArrayTerminal = replaceArraySubsetNode.ArrayInTerminal;
                IDataType inArrayType = inArrayTerminal.DataType;
                IDataType inElementType = inArrayType.GetElementType();

                Terminal outArrayTerminal = replaceArraySubsetNode.ArrayOutTerminal;
                IDataType outArrayType = outArrayTerminal.DataType;
                IDataType outElementType = outArrayType.GetElementType();

                int inDimension = inArrayType.GetArrayRank();
                // The input must be an array of rank one or more.
                TestTrue(inDimension != 0, "ReplaceArraySubsetNode input size is zero");
                int outDimension = outArrayType.GetArrayRank();
                int numberOfDimensions = replaceArraySubsetNode.NumberOfDimensions; 
                // The output rank must equal the node's dimension count.
                Test(numberOfDimensions, outDimension, "ReplaceArraySubsetNode output does not match input dimensions");

                // Input and output arrays must share the same element type.
                Test(outElementType, inElementType, "Type of element of input to ReplaceArraySubsetNode should be same as output element type");

                IDataType expectedIndexType = BuiltinDataType.Int32;
                // Index terminals run chunks times dimensions, each an Int32 input; 2 chunks over
                // 2 dimensions give four terminals to check.
                for (int chunk = 0; chunk < replaceArraySubsetNode.NumberOfChunks; chunk++)
                {
                    for (int i = 0; i < replaceArraySubsetNode.NumberOfDimensions; i++)
                    {
                        this.TestTerminal(replaceArraySubsetNode.GetIndexTerminal(chunk, i), replaceArraySubsetNode,
                            Direction.Input, expectedIndexType);
                    }
                }
            }
        }

        /// <summary>
        /// Visits the reshape array node.
        /// </summary>
        /// <param name="reshapeArrayNode">The reshape array node.</param>
        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            // The runtime type must be exactly ReshapeArrayNode; any subclass fails here.
            Test(typeof(ReshapeArrayNode), reshapeArrayNode.GetType(), "Unexpected Class Type");

            // Node-specific rules follow only after the base visit returns.
            base.VisitReshapeArrayNode(reshapeArrayNode);

            // At least one output dimension is required in both passes.
            TestTrue(reshapeArrayNode.NumberOfDimensions > 0, "Number of Inputs on ReshapeArrayNode");

            // Array typing rules run only after propagation.
            if (ValidateTypePropagation)
            {
                Terminal inArrayTerminal = reshapeArrayNode.ArrayInTerminal;
                IDataType inArrayType = inArrayTerminal.DataType;
                IDataType inElementType = inArrayType.GetElementType();

                Terminal outArrayTerminal = reshapeArrayNode.ArrayOutTerminal;
                IDataType outArrayType = outArrayTerminal.DataType;
                IDataType outElementType = outArrayType.GetElementType();

                int inDimension = inArrayType.GetArrayRank();
                // The input must be an array of rank one or more.
                TestTrue(inDimension != 0, "ReshapeArrayNode input size is zero");
                int outDimension = outArrayType.GetArrayRank();
                int numberOfDimensions = reshapeArrayNode.NumberOfDimensions; 
                // The output rank must equal the node's dimension count, whatever the input rank.
                Test(numberOfDimensions, outDimension, "ReshapeArrayNode output does not match input dimensions");

                // Reshaping keeps the element type, so input and output element types must match.
                Test(outElementType, inElementType, "Type of element of input to ReshapeArrayNode should be same as output element type");
            }
        }

        /// <summary>
        /// Visits the structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            // Counts are read after the base visit and before any child is visited.
            base.VisitStructure(structure);

            int borderNodes = structure.BorderNodes.Count;
            int tunnels = structure.Tunnels.Count;

            // Tunnels that are neither input nor output are tolerated before propagation; after
            // it, every tunnel must be one or the other.
            int inputTunnels = structure.Tunnels.Count(BorderNode.IsInput);
            int outputTunnels = structure.Tunnels.Count(BorderNode.IsOutput);
            if (ValidateTypePropagation)
            {
                Test(inputTunnels + outputTunnels, tunnels, "Structure Number of Tunnels");
            }
            // Tunnels are a kind of border node, so there cannot be more tunnels than border
            // nodes; membership is confirmed per tunnel at the end.
            TestTrue(borderNodes >= tunnels, "Structure Number of BorderNodes");

            int diagrams = structure.Diagrams.Count;
            // Every structure needs at least one diagram.
            TestTrue(diagrams > 0, "StructureNumberOfDiagrams");

            // Border nodes are visited before diagrams, each after confirming it belongs to this
            // structure.
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                Test(structure, borderNode.ParentStructure,
                    "Structure and Border Node Association");
                borderNode.AcceptVisitor(this);
            }

            // The diagram is visited before its parent is checked, so a fault inside the diagram
            // is reported before a wrong association.
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
                Test(structure, diagram.ParentStructure,
                    "Structure and Diagram Association");
            }

            // Each tunnel must name this structure and also appear in its BorderNodes list, a
            // linear search per tunnel.
            foreach (Tunnel tunnel in structure.Tunnels)
            {
                Test(structure, tunnel.ParentStructure,
                    "Structure and Tunnel Association");
                TestTrue(structure.BorderNodes.Contains(tunnel),
                    "Tunnels are Subset of BorderNodes");
            }
        }

        /// <summary>
        /// Visits the tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        protected override void VisitTunnel(Tunnel tunnel)
        {
            // The runtime type must be exactly Tunnel; any subclass fails here.
            Test(typeof(Tunnel), tunnel.GetType(), "Unexpected Class Type");

            // Tunnel-specific checks follow the base visit.
            base.VisitTunnel(tunnel);

            // Exactly one outer terminal, so index 0 is the only outer terminal read below.
            Test(1, tunnel.GetNumberOfOuterTerminals(), "Tunnels should only have one outer terminal");

            // Connection and type rules on tunnels apply only after propagation.
            if (ValidateTypePropagation)
            {
                // An input tunnel must have something wired to its outer terminal; output tunnels
                // may be left unconnected.
                TestTrue(!BorderNode.IsInput(tunnel) || tunnel.GetOuterTerminal(0).ConnectedTerminal != null,
                    "Input tunnels should always be connected on the outside");

                // Outside loops a tunnel must not index, so each diagram's inner terminal carries
                // the outer type unchanged.
                if (!(tunnel.ParentStructure is Loop)) //Check that indexing tunnel property is still correct for non-loops
                {
                    TestTrue(tunnel.IndexingMode != TunnelIndexingMode.Indexing, "Autoindexing mismatch");
                    for (int i = 0; i < tunnel.ParentStructure.Diagrams.Count; i++)
                    {
                        Test(tunnel.GetOuterTerminal(0).DataType,
                             tunnel.GetInnerTerminal(i, 0).DataType, "Tunnel type mismatch");
                    }
                }
            }

            Terminal outerTerminal = tunnel.GetOuterTerminal(0);
            IDataType outerType = outerTerminal.DataType;
            // The terminal's own type is passed as the expected type, so TestTerminal's type
            // comparison holds by construction; the typing rules come from the checks here.
            this.TestTerminal(outerTerminal, tunnel, tunnel.Direction, outerType);

            // Inner terminals face the opposite way: an input tunnel's inner terminals are outputs
            // into each diagram.
            Direction innerDirection = Terminal.InvertDirection(tunnel.Direction);
            for (int diagramIndex = 0, numDiagrams = tunnel.ParentStructure.Diagrams.Count;
                diagramIndex < numDiagrams;
                diagramIndex++)
            {
                // One inner terminal per diagram of the parent structure, each checked against the
                // tunnel as parent.
                Terminal innerTerminal = tunnel.GetInnerTerminal(diagramIndex, 0);
                IDataType innerType = innerTerminal.DataType;
                this.TestTerminal(innerTerminal, tunnel, innerDirection, innerType);
                // After propagation, differing outer and inner types are allowed only as indexing,
                // so the outer type must be an array.
                if (ValidateTypePropagation && outerType != innerType)
                {
                    TestTrue(outerType.IsArray, "Indexing Tunnel Must Take Array");
                    int outerDimension = outerType.GetArrayRank();
                    // Indexing a multi-dimensional array gives a subarray one rank lower; a 2D
                    // outer array needs a 1D inner array.
                    if (outerDimension > 1)
                    {
                        TestTrue(innerType.IsArray,
                                 "Indexing first multi-dimension Array should result in an array or subarray");
                        int innerDimension = innerType.GetArrayRank();
                        Test(outerDimension, innerDimension + 1,
                             "Indexing first multi-dimension Array should result in 1 less dimension");
                    }
                    else
                    {
                        // Indexing a 1D array gives its element, so a 1D array of Double needs a
                        // Double inner terminal.
                        IDataType outerElementType = outerType.GetElementType();
                        TestTrue(outerElementType == innerType, "Element 1-Dimension Array Mismatch");
                    }
                }
            }
        }

        /// <summary>
        /// Visits the virtual instrument.
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument.</param>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {
            // The runtime type must be exactly VirtualInstrument; any subclass fails here.
            Test(typeof(VirtualInstrument), virtualInstrument.GetType(), "Unexpected Class Type");

            // The root checks follow the base visit.
            base.VisitVirtualInstrument(virtualInstrument);

            // The root has exactly one diagram and owns no terminals.
            Test(1, virtualInstrument.Diagrams.Count, "One Virtual Instrument Diagram");
            Test(0, virtualInstrument.Terminals.Count, "Zero Virtual Instrument Terminals");

            // Calls VisitDiagram directly rather than dispatching, which starts the descent into
            // the whole graph.
            VisitDiagram(virtualInstrument.Diagrams[0]);
        }

        /// <summary>
        /// Visits the while loop.
        /// </summary>
        /// <param name="whileLoop">The while loop.</param>
        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            // Only the exact type is tested here; the loop's border nodes are checked in
            // VisitLoop.
            Test(typeof(WhileLoop), whileLoop.GetType(), "Unexpected Class Type");

            base.VisitWhileLoop(whileLoop);
        }

        /// <summary>
        /// Visits the wire.
        /// </summary>
        /// <param name="wire">The wire.</param>
        protected override void VisitWire(Wire wire)
        {
            // The runtime type must be exactly Wire; any subclass fails here.
            Test(typeof(Wire), wire.GetType(), "Unexpected Class Type");

            // Wire-specific checks follow the base visit.
            base.VisitWire(wire);

            // A wire with no terminals fails in both passes.
            TestTrue(wire.Terminals.Count > 0, "All Wires must have at least one Data Terminal");

            // After propagation a wire has exactly one source, its single input terminal, and one
            // or more output terminals.
            if (ValidateTypePropagation)
            {
                Test(1, wire.Terminals.Where(Terminal.IsInput).Count(), "All Wires must have exactly one input Terminal");
                TestTrue(wire.Terminals.Where(Terminal.IsOutput).Count() > 0, "All Wires must have at least one output Terminal");
            }

            // Each terminal's connection, where present, must lead to a node that is not a Wire.
            foreach (Terminal terminal in wire.Terminals)
            {
                Terminal connectedTerminal = terminal.ConnectedTerminal;

                if (connectedTerminal != null)
                {
                    TestTrue(!(connectedTerminal.ParentNode is Wire),
                        "Wire should not be directly connected to another Wire");
                }

                // After propagation every wire terminal must be connected; before it, dangling
                // wire ends are allowed.
                if (ValidateTypePropagation)
                {
                    TestTrue(connectedTerminal != null,
                        "All Terminals on first Wire must be connected");
                }
            }
        }
        #endregion
    }
}
