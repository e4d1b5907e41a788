using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Represents a Call Python Function node that supports running Python scripts.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "This is the central node plugin class, it does what a node plugin needs to.")]
    public sealed class CallPythonFunctionNode : PluginNode
    {
        /// <summary>
        /// The eight fixed terminals occupy indices 0 to 7 in the order built by
        /// CreatePluginNodeInfo, and parameter pairs start at index 8; the index getters below
        /// depend on that order.
        /// </summary>
        private const int FixedTerminalCount = 8;
        /// <summary>
        /// Each parameter adds an input then an output terminal, so parameter n (from zero) has its
        /// input at 8 + 2n and its output at 9 + 2n, for example parameter 2 at indices 12 and 13.
        /// </summary>
        private const int NumberOfTerminalsPerParameter = 2;

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires in the full module path of the Python script to run.
        /// </summary>
        public Terminal ModulePathInTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires in a Python session.
        /// </summary>
        public Terminal SessionInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires out a Python session.
        /// </summary>
        public Terminal SessionOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires in the name of the function to run.
        /// </summary>
        public Terminal FunctionNameInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Gets the error in terminal on the Call Python Function node where the user wires in an error cluster.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Gets the error out terminal on the Call Python Function node where the user wires out an error cluster.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires in the scalar type of the return value terminal.
        /// </summary>
        public Terminal ReturnTypeInTerminal
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// Gets the terminal on the Call Python Function node where the user wires out the return value terminal.
        /// </summary>
        public Terminal ReturnValueOutTerminal
        {
            get { return Terminals[7]; }
        }

        /// <summary>
        /// Gets the information that tells whether or not the given terminal should use a NumPy marshal attribute.
        /// </summary>
        private IReadOnlyList<int> NumPyArrayConfiguredTerminalIndices { get; }

        #region Construction, Creation, and Copying

        /// <summary>
        /// Initializes a new instance of the CallPythonFunctionNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <param name="numberOfParameters">The number of parameter terminals.</param>
        /// <param name="numPyArrayConfiguredTerminalIndices">Information that tells whether or not the given input terminal should use a NumPy marshal attribute.</param>
        private CallPythonFunctionNode(
            Diagram parentDiagram,
            int numberOfParameters,
            IEnumerable<int> numPyArrayConfiguredTerminalIndices)
            : base(parentDiagram, CallPythonFunctionNode.CreatePluginNodeInfo(numberOfParameters))
        {
            // The indices are copied into a read-only list so later changes to the caller's
            // sequence do not affect this node; an empty sequence means no parameter marshals to
            // NumPy.
            NumPyArrayConfiguredTerminalIndices = numPyArrayConfiguredTerminalIndices.ToList().AsReadOnly();
        }

        /// <summary>
        /// Initializes a new instance of the CallPythonFunctionNode class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that will be this node's parent.</param>
        /// <param name="nodeToCopy">CallPythonFunctionNode to copy from.</param>
        /// <param name="copyInfo">NodeCopyInfo to use when copying.</param>
        private CallPythonFunctionNode(
            Diagram newParentDiagram,
            CallPythonFunctionNode nodeToCopy,
            NodeCopyInfo copyInfo)
             : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copy shares the same read-only list, which never changes after construction.
            NumPyArrayConfiguredTerminalIndices = nodeToCopy.NumPyArrayConfiguredTerminalIndices;
        }

        /// <summary>
        /// Creates a copy of this node within a copiedDfir.
        /// </summary>
        /// <param name="newParentNode">some diagram within a copyied DFIR tree.</param>
        /// <param name="copyInfo">contains information relating the input DFIR tree to the new copied DFIR tree.</param>
        /// <returns>A copy of this Node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CallPythonFunctionNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new CallPythonFunctionNode.
        /// </summary>
        /// <param name="parentDiagram">Parent diagram of the new node.</param>
        /// <param name="numberOfInputs">The number of parameter terminals</param>
        /// <param name="numPyArrayConfiguredTerminalIndices">Information that tells whether or not the given input terminal should use a NumPy marshal attribute.</param>
        /// <returns>A new CallPythonFunctionNode</returns>
        public static CallPythonFunctionNode Create(
            Diagram parentDiagram,
            int numberOfInputs,
            IEnumerable<int> numPyArrayConfiguredTerminalIndices)
        {
            return new CallPythonFunctionNode(parentDiagram, numberOfInputs, numPyArrayConfiguredTerminalIndices);
        }

        #endregion Construction, Creation, and Copying

        /// <summary>
        /// Request the node to determine the decomposition strategy for this node.
        /// </summary>
        /// <param name="targetInfo">The target for which compilation is being performed.</param>
        /// <returns>The decomposition strategy for this node.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.WhenActionStarted;
        }

        /// <summary>
        /// Decompose the node to a list of equivalent non-coarse grained nodes
        /// </summary>
        /// <param name="diagram">Diagram to insert the new (replacement) node graph before initial node.</param>
        /// <param name="terminalAssociator">The terminal message dispatcher to setup various stuff.</param>
        /// <param name="targetInfo">The target for which compilation is being performed.</param>
        /// <param name="cancellationToken">Cancellation indication for asynchronous operations.</param>
        public override async Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // DecomposeWhen reports WhenActionStarted, but this node is handled by the native
            // target visitor, so reaching decomposition is treated as an error.
            throw new NotSupportedException("CallPythonFunctionNode does not decompose.");
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Only native target visitors know this node type; any other visitor sees it as a
            // generic plugin node.
            if (visitor is INodeVisitorNativeTargetExtensions visitorExtensions)
            {
                visitorExtensions.VisitCallPythonFunctionNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Implements the type propagation rule for a Call Python Function node.
        /// </summary>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // An unwired return type falls back to Int32, and the return value always mirrors the
            // return type terminal.
            SetDataTypeOnParameterTerminals(ReturnTypeInTerminal, ReturnValueOutTerminal, SolvaNia.Int32, typePropagationAccessor);

            // Stepping by two assumes the parameter terminals come in complete input/output pairs
            // after the fixed block, so Terminals.Count - 8 is even.
            int loopTerminalPair = FixedTerminalCount;
            while (loopTerminalPair < Terminals.Count)
            {
                Terminal inputTerminal = Terminals[loopTerminalPair];
                Terminal outputTerminal = Terminals[loopTerminalPair + 1];
                SetDataTypeOnParameterTerminals(inputTerminal, outputTerminal, SolvaNia.Void, typePropagationAccessor);
                // This runs after the input type is resolved, because the NumPy check depends on
                // the propagated data type.
                SetNumPyMarshalAttributeIfApplicable(inputTerminal, outputTerminal, loopTerminalPair);
                loopTerminalPair += NumberOfTerminalsPerParameter;
            }
        }

        /// <summary>
        /// Determines whether or not a given input terminal is configured
        /// to marshal to a NumPy array rather than a Python tuple.
        /// </summary>
        /// <param name="terminal">The terminal whose configuration shall be determined.</param>
        /// <returns>A bool determining whether or not the given input terminal
        /// is configured to marshal to a NumPy array rather than a Python tuple.</returns>
        public bool IsTerminalConfiguredToMarshalToNumPyArray(Terminal terminal)
        {
            // The attribute is sparse, so a terminal never marked reads as false.
            return DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_isNumPyTerminal).GetAttribute(terminal);
        }

        private void SetDataTypeOnParameterTerminals(
            Terminal inputTerminal,
            Terminal outputTerminal,
            ValriTor defaultType,
            ITypePropagationAccessor typePropagationAccessor)
        {
            // An unwired parameter becomes Void (and an unwired return type Int32) instead of
            // being checked against the supported types.
            if (!inputTerminal.IsConnected)
            {
                inputTerminal.DataType = defaultType;
            }
            else
            {
                SemanticAnalysisTools.PullInputType(inputTerminal);
                UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, inputTerminal,
                    defaultType, _typesStrategyForPythonNodeSupportedTypes);
            }

            // The output always takes the input's resolved type, so a parameter passes through
            // unchanged in type.
            outputTerminal.DataType = inputTerminal.DataType;
        }

        private void SetNumPyMarshalAttributeIfApplicable(Terminal inputTerminal, Terminal outputTerminal, int inputTerminalIndex)
        {
            // The index must be configured and the resolved type must support NumPy; a configured
            // terminal whose type does not qualify stays marshalled as a tuple.
            if (NumPyArrayConfiguredTerminalIndices.Contains(inputTerminalIndex)
                && inputTerminal.DataType.IsSupportedNumPyArrayDataType())
            {
                SetTerminalAsConfiguredToMarshalToNumPy(inputTerminal);
                // Both terminals of the pair are marked so input and output marshal the same way.
                SetTerminalAsConfiguredToMarshalToNumPy(outputTerminal);
            }
        }

        private void SetTerminalAsConfiguredToMarshalToNumPy(Terminal terminal)
        {
            DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_isNumPyTerminal).SetAttribute(terminal, true);
        }

        /// <summary>
        /// Create the PluginNodeInfo for the CallPythonFunctionNode.
        /// </summary>
        /// <param name="numberOfParameters">The number of parameter terminals.</param>
        /// <returns>PluginNodeTerminalInfo for the CallPythonFunctionNode.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreatePluginNodeInfo(int numberOfParameters)
        {
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.Path, Direction = Direction.Input, Name = "path", Usage = TerminalUsage.Optional },
                new CommonPluginNodeTerminalInfo { DataType = PythonTypes.PythonSessionReference, Direction = Direction.Input, Name = "session in", Usage = TerminalUsage.Optional},
                new CommonPluginNodeTerminalInfo { DataType = PythonTypes.PythonSessionReference, Direction = Direction.Output, Name = "session out", Usage = TerminalUsage.Polymorphic},
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.String, Direction = Direction.Input, Name = "function", Usage = TerminalUsage.Optional },
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.Error, Direction = Direction.Input, Name = "error in", Usage = TerminalUsage.Polymorphic },
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.Error, Direction = Direction.Output, Name = "error out", Usage = TerminalUsage.Polymorphic },
                new CommonPluginNodeTerminalInfo { DataType = _defaultDataTypeForReturnTypeTerminal, Direction = Direction.Input, Name = "return type" },
                new CommonPluginNodeTerminalInfo { DataType = _defaultDataTypeForReturnTypeTerminal, Direction = Direction.Output, Name = "return value" },
            };

            // Parameter chunks are appended in order after the fixed terminals, which gives the 8
            // + 2n index layout used during type propagation.
            for (int terminalOnHorizontalChunk = 0; terminalOnHorizontalChunk < numberOfParameters; terminalOnHorizontalChunk++)
            {
                List<CommonPluginNodeTerminalInfo> pluginNodeTerminalInfo = CallPythonFunctionNode.CreateTerminalInfoForVerticalChunk(terminalOnHorizontalChunk);
                terminalInfos.AddRange(pluginNodeTerminalInfo);
            }

            return terminalInfos;
        }

        /// <summary>
        /// Creates the PluginNodeTerminalInfo for a given vertical chunk, which is the
        /// two adjacent terminals that represent an input and its corresponding output.
        /// </summary>
        /// <param name="chunkIndex">Vertical (i.e. y) index of the terminals to
        /// create info for, starting at zero</param>
        /// <returns>A list of CommonPluginNodeTerminalInfos for each terminal within the requested
        /// chunk.</returns>
        public static List<CommonPluginNodeTerminalInfo> CreateTerminalInfoForVerticalChunk(int chunkIndex)
        {
            return new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.Void, Direction = Direction.Input, Name = "input parameter" + (chunkIndex + 1).ToString() },
                new CommonPluginNodeTerminalInfo { DataType = SolvaNia.Void, Direction = Direction.Output, Name = "output parameter" + (chunkIndex + 1).ToString() },
            };
        }

        private static readonly ValriTor _defaultDataTypeForReturnTypeTerminal = SolvaNia.Int32;
        /// <summary>
        /// A named attribute on the DfirRoot lets the marking be found from any terminal in the
        /// same tree.
        /// </summary>
        private static readonly AttributeDescriptor _isNumPyTerminal = new AttributeDescriptor("NI.NativeTarget.Compiler.Python.IsNumPyTerminal", true);

        //
        // Unary type verification and strategies are used here to set the data types
        // for our polymorphic terminals.
        //
        private static readonly UnaryTypeVerifier _scalarTypeVerifierForPythonNodeSupportedTypes =
            (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);
                // Numeric types are accepted except extended, fixed point and complex; strings and
                // booleans are always accepted. Because && binds tighter than ||, the three
                // exclusions apply only to the numeric branch.
                if (type.IsNumeric()
                        && !type.IsExtended()
                        && !type.IsAnyFixedPoint()
                        && !type.IsComplex()
                    || type.IsString()
                    || type.IsBoolean())
                {
                    result.ValidityFlags = UnaryTypeValidityFlags.Valid;
                }
                else
                {
                    // An unsupported type sets an error message on the input terminal and leaves
                    // the result flagged as InvalidDataType.
                    DfirMessageHelper.SetDfirMessage(inputTerminal, TerminalUserMessages.CreateUnsupportedTypeOnPolymorphicTerminalErrorMessage());
                }
                return result;
            };

        private static readonly UnaryTypesStrategy _typesStrategyForPythonNodeSupportedTypes =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(_scalarTypeVerifierForPythonNodeSupportedTypes));
    }
}
