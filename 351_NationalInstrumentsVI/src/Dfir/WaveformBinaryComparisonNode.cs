using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///  Extended from: WaveformBinaryNode to modify Decompose code for Comparison Nodes
    /// </summary>
    public abstract class WaveformBinaryComparisonNode : PluginNode
    {
        /// <summary>
        /// This is the output identifier given by the subclass; decomposition binds the scripted
        /// result to it.
        /// </summary>
        private readonly string _outputTerminalIdentifier;

        /// <summary>
        /// When true, the node compares whole signals and gives one Boolean; when false, it
        /// compares element by element and gives a Boolean array.
        /// </summary>
        private bool _compareAggregates;

        #region Constants
        /// <summary>
        /// Terminal identifier for x terminals.
        /// </summary>
        protected const string XTerminalIdentifier = "x";

        /// <summary>
        /// Terminal identifier for y terminals.
        /// </summary>
        protected const string YTerminalIdentifier = "y";
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformBinaryComparisonNode"/> class.
        /// </summary>
        protected WaveformBinaryComparisonNode(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminals, string outputTerminalIdentifier)
            : base(diagram, terminals)
        {
            _outputTerminalIdentifier = outputTerminalIdentifier;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        protected WaveformBinaryComparisonNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string outputTerminalIdentifier) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            _outputTerminalIdentifier = outputTerminalIdentifier;
        }

        /// <summary>
        /// Initialize Terminal Data, Creates a replica of Binary Operation terminals without conditional constant =False terminal
        /// </summary>
        /// <param name="outputTerminalIdentifier"></param>
        /// <param name="terminalData"></param>
        protected static void InitializeTerminalData(string outputTerminalIdentifier, out IReadOnlyList<CommonPluginNodeTerminalInfo> terminalData)
        {
            // Order matters: output, then y, then x. The Terminals[0..2] properties depend on
            // these positions.
            terminalData = new[]
            {
                new CommonPluginNodeTerminalInfo {Name = outputTerminalIdentifier, Direction = Direction.Output, DataType = SolvaNia.Boolean},
                new CommonPluginNodeTerminalInfo {Name = YTerminalIdentifier, Direction = Direction.Input, DataType = SolvaNia.Double},
                new CommonPluginNodeTerminalInfo {Name = XTerminalIdentifier, Direction = Direction.Input, DataType = SolvaNia.DoubleAnalogWaveform}
            };
        }

        /// <summary>
        /// Gets the Output terminal.
        /// </summary>
        public Terminal OutputTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the Y Terminal.
        /// </summary>
        public Terminal YTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the X Terminal.
        /// </summary>
        public Terminal XTerminal
        {
            get { return Terminals[2]; }
        }
        /// <summary>
        /// Gets or Sets the Compare Aggregates property.
        /// </summary>
        public bool CompareAggregates
        {
            get { return _compareAggregates; }
            set
            {
                // Change notification fires only on a real change. Decomposition relies on this
                // when it toggles the value for a moment and then restores it.
                if (_compareAggregates != value)
                {
                    _compareAggregates = value;
                    NotifyPropertyChange("CompareAggregates");
                }
            }
        }

        /// <summary>
        /// Should we decompose now, or later?
        /// </summary>
        /// <param name="targetInfo"></param>
        /// <returns></returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.Early;
        }

        /// <summary>
        /// Gets a bool indicating whether the equality comparison are of the same data types
        /// </summary>
        protected bool AreEqualityInputTerminalsSameDataType { get; set; }

        /// <summary>
        /// Allow the plugin to pull its input terminal types to typeguess its (potentially polymorphic) output terminal type.
        /// <param name="typePropagationAccessor">The accessor to the project type propagation helper.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// </summary>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SemanticAnalysisTools.PullInputTypes(this); // set the input type from the connections

            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);

            Predicate<ValriTor> isNumericType = IsRealNumeric;
            Predicate<ValriTor> isAnalogWaveform = IsRealAnalogWaveform;
            // Equality nodes accept complex numerics and waveforms; the other comparisons accept
            // only real ones.
            var isEquality = this is WaveformEqualityNode; //If Equal/NotEqual (Waveforms can allow a variety of complex types to be compared
            if (isEquality)
            {
                isNumericType = ValriTorExtensions.IsNumeric;
                isAnalogWaveform = ValriTorExtensions.IsAnalogWaveform;
            }

            if (!XTerminal.IsConnected && YTerminal.IsConnected && isAnalogWaveform(YTerminal.DataType))
            {
                // A waveform wired only to y with x unwired makes x a double scalar, for a
                // comparison against a number.
                XTerminal.DataType = SolvaNia.Double; // Eg 'Signal' < 200, 'Signal' >= 200, etc.
            }
            else if (!XTerminal.IsConnected)
            {
                XTerminal.DataType = SolvaNia.DoubleAnalogWaveform; // Eg 'Signal' == A || 'Signal == null || ! 'Signal'
            }

            // For equality, y must match x's type; every other comparison expects a double y.
            ValriTor expectedYType = isEquality ? XTerminal.DataType : SolvaNia.Double;
            if (!YTerminal.IsConnected)
            {
                YTerminal.DataType = expectedYType; // Eg A < 123, B == 'Signal', 456 >= 200, etc.
            }

            ValriTor onitxTypeToApply;
            if (CompareAggregates) // compare aggregates
            {
                onitxTypeToApply = SolvaNia.Boolean; // '==' '!=' autoconversion between waveform and array
            }
            else if (this is WaveformEqualityNode) // Equality & NotEqual
            {
                // Element-wise equality gives Booleans of the same array rank as x. A scalar
                // waveform x compares its samples, which gives a 1D Boolean array.
                onitxTypeToApply = SolvaNia.Boolean.MakeArray(Math.Max(1, XTerminal.DataType.GetRankIfArray()));
            }
            else // all other comparison nodes and not compare aggregates.
            {
                onitxTypeToApply = SolvaNia.BooleanArray1D;
            }


            if (!XTerminal.IsConnected && !YTerminal.IsConnected)  // two "disconnected wires" --- neither defined
            {
                OutputTerminal.DataType = onitxTypeToApply;
                return AsyncHelpers.CompletedTask;
            }

            // Both inputs are waveforms, or neither is. Either way x is pushed to a waveform and y
            // to the expected type, so the node keeps one waveform operand.
            if ((isAnalogWaveform(XTerminal.DataType) && isAnalogWaveform(YTerminal.DataType)) ||
                 (!isAnalogWaveform(XTerminal.DataType) && !isAnalogWaveform(YTerminal.DataType))) // both are analog waveform || both are not analog waveform
            {
                if (isEquality)
                {

                    // For equality, an array of waveforms still counts as a waveform here, so only
                    // its element type is tested.
                    if (!isAnalogWaveform(XTerminal.DataType.GetElementTypeIfArray()))
                    {
                        XTerminal.DataType = SolvaNia.DoubleAnalogWaveform; // user might be trying to autoconvert real to complex
                    }
                }
                else if (!isAnalogWaveform(XTerminal.DataType))
                {
                    XTerminal.DataType = SolvaNia.DoubleAnalogWaveform; // user might be trying to autoconvert real to complex
                }
                YTerminal.DataType = expectedYType; // user might be trying to enforce complex context on wireOnly=98
                OutputTerminal.DataType = onitxTypeToApply; // dynamic data type for output terminal
            }
            else // One is an analog waveform and is the other is not.
            {
                // An x that is an array of waveforms is collapsed to a double scalar, so that y
                // supplies the waveform side.
                if (XTerminal.DataType.IsArrayOfTypeAnyDimensions(isAnalogWaveform))
                {
                    // Array of Waveforms, clear the Waveform rank.
                    XTerminal.DataType = SolvaNia.Double;
                }

                // The non-waveform input sets the output shape: a numeric scalar or 1D array gives
                // a Boolean array, and anything else falls back to the default.
                Terminal determinantTerminal = !isAnalogWaveform(XTerminal.DataType) ? XTerminal : YTerminal;
                if (CompareAggregates)
                {
                    if (!isNumericType(determinantTerminal.DataType))
                    {
                        // If the data type is a waveform, the result is an array of boolean - so if the other terminal is scalar, make it an array of that scalar type.
                        YTerminal.DataType = expectedYType;
                    }

                    OutputTerminal.DataType = SolvaNia.Boolean;
                }
                else if (isNumericType(determinantTerminal.DataType) || determinantTerminal.DataType.IsArrayOfType(isNumericType, 1))
                {
                    OutputTerminal.DataType = SolvaNia.BooleanArray1D;
                }
                else
                {
                    // If the data type is a waveform, the result is an array of boolean - so if the other terminal is scalar, make it an array of that scalar type.
                    YTerminal.DataType = expectedYType;
                    OutputTerminal.DataType = onitxTypeToApply; // dynamic data type for output terminal
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Used for non-equality comparisons, which reject complex numerics.
        /// </summary>
        private static bool IsRealNumeric(ValriTor type)
        {
            return type.IsNumeric() && !type.IsComplex();
        }

        private static bool IsRealAnalogWaveform(ValriTor type)
        {
            return type.IsAnalogWaveform() && !type.IsComplexAnalogWaveform();
        }

        /// <summary>
        /// Called once during decomposition to give the plugin a chance to decompose into fundamental constructs.  Return true to
        /// be decomposed into other plugins and fundamental constructs.  (This method will be called once for each connected output
        /// terminal.
        /// 
        /// The passed Diagram is a workspace diagram onto which the decomposer wants you to build your decomposition.  It will
        /// subsequently be merged into the actual user diagram containing this node.
        /// </summary>
        /// <param name="diagram">A diagram onto which the decomposer wants you to build you decomposed dataflow.</param>
        /// <param name="terminalAssociator">An interface you can use to associate outer terminals with your new decomposed constructs.</param>
        /// <param name="targetInfo">Provides info about the active compile target</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // An unwired output means no decomposed code is produced.
            if (!OutputTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Work around to always decompose like no compare aggregates
            bool storeCompareAggregates = false;
            // When a scalar is involved, the primitive is scripted as if aggregates were off. The
            // flag is switched off only for the ScriptPrimitiveCode call, which can read it.
            if (PFTypes.IsScalar(XTerminal.DataType) || PFTypes.IsScalar(YTerminal.DataType))
            {
                if (CompareAggregates)
                {
                    // Setting the property raises a change notification; the matching restore
                    // below raises a second one.
                    CompareAggregates = false;
                    storeCompareAggregates = true;
                }
            }

            // The decomposed code contains an xy binary with analog waveform inputs in all cases
            ScriptPrimitiveCode(diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal, out Terminal primitiveOutputTerminal);

            // The flag is restored straight after scripting so the user's setting survives. Code
            // below this point sees the original value.
            if (storeCompareAggregates)
            {
                // Restore the original setting so the UI shows it properly
                CompareAggregates = true;
            }

            //Optimization: Rather than Property node the waveform to the analog type just go directly from Real events to analog waveform
            //By binding Real --> AnalogWaveform
            if (AreEqualityInputTerminalsSameDataType)
            {
                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, primitiveXTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, primitiveYTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(_outputTerminalIdentifier, primitiveOutputTerminal);
                return AsyncHelpers.CompletedTask;
            }

            PropertyNode analogWaveformDestructuringProperty = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            analogWaveformDestructuringProperty.PullInstanceTypeFromConnectedTerminal = true;
            analogWaveformDestructuringProperty.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, SolvaNia.DoubleArray1D, "Y");
            var analogWaveformDataBuffer = analogWaveformDestructuringProperty.PropertyItems[0].Terminal;
            Terminal ouputBooleanTerminal = primitiveOutputTerminal;

            // If the user has wired the analog waveform to X, just attach the property node to the primitive code's X terminal
            if (XTerminal.DataType.IsAnalogWaveform())
            {
                // Only the Y samples of the waveform reach the primitive; dt and t0 take no part
                // in the comparison.
                WiringHelpers.WireTogether(analogWaveformDataBuffer, primitiveXTerminal);

                if (CompareAggregates)
                {
                    // Hack: Insert a boolean half adder to simulate an And where the primitive doesn't have an And overload
                    AndArrayElementsPrimitive andPrimitive = AndArrayElementsPrimitive.Create(diagram);
                    // An aggregate comparison reduces the element-wise Booleans to one value that
                    // is true only when every element matches.
                    WiringHelpers.WireTogether(primitiveOutputTerminal, andPrimitive.InputTerminal);
                    ouputBooleanTerminal = andPrimitive.OutputTerminal;
                }

                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, analogWaveformDestructuringProperty.InstanceInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, primitiveYTerminal);
            }
            else // If the user has wired the analog waveform to Y, just attach the property node to the primitive code's Y terminal
            {
                WiringHelpers.WireTogether(analogWaveformDataBuffer, primitiveYTerminal);

                if (CompareAggregates)
                {
                    // Hack: Insert a boolean half adder to simulate an And where the primitive doesn't have an And overload
                    AndArrayElementsPrimitive andPrimitive = AndArrayElementsPrimitive.Create(diagram);
                    WiringHelpers.WireTogether(primitiveOutputTerminal, andPrimitive.InputTerminal);
                    ouputBooleanTerminal = andPrimitive.OutputTerminal;
                }

                terminalAssociator.AssociateTerminalByIdentifier(XTerminalIdentifier, primitiveXTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, analogWaveformDestructuringProperty.InstanceInTerminal);
            }

            // The output gets either the raw primitive result or the reduced aggregate result.
            terminalAssociator.AssociateTerminalByIdentifier(_outputTerminalIdentifier, ouputBooleanTerminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Require all subclasses to Script the necessary primitive code
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="primitiveXTerminal"></param>
        /// <param name="primitiveYTerminal"></param>
        /// <param name="primitiveOutputTerminal"></param>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, out Terminal primitiveXTerminal, out Terminal primitiveYTerminal, out Terminal primitiveOutputTerminal);
    }
}
