using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the maximum and minimum of a waveform and a value.
    /// </summary>
    /// <remarks>
    /// This node expects a non-complex analog waveform on one input and a number or 1D numeric array on the other.
    /// The node decomposes into 3 parts:
    /// 1. Property Node: Get the Y element of the input waveform.
    /// 2. Math: MaxAndMinPrimitive
    /// 3. Property Nodes: Set the Y element of the max and min waveforms.
    /// </remarks>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/*" />
    public sealed class WaveformMaxAndMinNode : PluginNode, IOverloadGroup
    {
        /// <summary>
        /// Constant for User representation of min(x,y) terminal.
        /// </summary>
        private const string MinValueTerminalIdentifier = "min(x,y)";
        /// <summary>
        /// Constant for User representation of the max(x,y) terminal.
        /// </summary>
        private const string MaxValueTerminalIdentifier = "max(x,y)";
        /// <summary>
        /// Constant for User representation of the y terminal.
        /// </summary>
        private const string YTerminalIdentifier = "y";
        /// <summary>
        /// Constant for User representation of the x terminal.
        /// </summary>
        private const string XTerminalIdentifier = "x";

        /// <summary>
        /// Gets the min(x,y) terminal.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='MinValueTerminal']/*" />
        public Terminal MinValueTerminal => Terminals[0];

        /// <summary>
        /// Gets the max(x,y) terminal.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='MaxValueTerminal']/*" />
        public Terminal MaxValueTerminal => Terminals[1];

        /// <summary>
        /// Gets the y terminal.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='YTerminal']/*" />
        public Terminal YTerminal => Terminals[2];

        /// <summary>
        /// Gets the x terminal.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='XTerminal']/*" />
        public Terminal XTerminal => Terminals[3];

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        private WaveformMaxAndMinNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        private WaveformMaxAndMinNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates an instance of the WaveformMaxAndMinNode.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>The created node.</returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='Create']/*" />
        public static WaveformMaxAndMinNode Create(Diagram diagram)
        {
            // The array order fixes terminal indices: min(x,y) is 0, max(x,y) is 1, y is 2 and x
            // is 3, which the terminal properties above read by position, so reordering entries
            // here silently remaps every property.
            var terminalInfo = new[]
            {
                 new CommonPluginNodeTerminalInfo
                 {
                    // Terminal names double as identifiers used by the terminal associator during
                    // decomposition, so renaming them changes what the decomposition maps to.
                    Name = MinValueTerminalIdentifier,
                    Direction = Direction.Output,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Top,0),
                 },
                 new CommonPluginNodeTerminalInfo
                 {
                    Name = MaxValueTerminalIdentifier,
                    Direction = Direction.Output,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Top,1),
                 },
                 new CommonPluginNodeTerminalInfo
                 {
                    Name = YTerminalIdentifier,
                    Direction = Direction.Input,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Bottom,0),
                 },
                 new CommonPluginNodeTerminalInfo
                 {
                    Name = XTerminalIdentifier,
                    Direction = Direction.Input,
                    DataType = SolvaNia.Double,
                    SideIndex = new SideIndex(TerminalSide.Bottom,1),
                 },
            };
            // The declared types are only defaults; type propagation replaces them once wires are
            // connected.
            return new WaveformMaxAndMinNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Copies the node.
        /// </summary>
        /// <param name="newParentNode">The parent node of the copy</param>
        /// <param name="copyInfo">Information for the copied node</param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='CopyNodeInto']/*" />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
                => new WaveformMaxAndMinNode(newParentNode, this, copyInfo);

        /// <summary>
        /// Check if the given terminal type is a non-complex analog waveform.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='IsNonComplexAnalogWaveform']/*" />
        private bool IsNonComplexAnalogWaveform(Terminal terminal)
        {
            // Complex waveforms are rejected because the decomposition reads and writes Y as a
            // double array.
            var dataType = terminal.DataType;
            return dataType.IsAnalogWaveform() && !dataType.IsComplexAnalogWaveform();
        }

        /// <summary>
        /// Propagates the terminal type.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='DoTypePropagationAsync']/*" />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Both inputs are required; these calls record the requirement but do not stop
            // propagation, so the code below still handles unwired inputs.
            SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);
            SemanticAnalysisTools.PullInputTypes(this);
            // With neither input wired there is nothing to infer from, so the terminals fall back
            // to their default types.
            if (!YTerminal.IsConnected && !XTerminal.IsConnected)
            {
                this.SetTerminalTypes();
                return Core.AsyncHelpers.CompletedTask;
            }

            Terminal waveformTerminal;
            Terminal arrayTerminal;
            // Y is preferred as the waveform input; the roles swap only when Y is not a usable
            // waveform and X is a connected non-complex waveform. If neither qualifies, Y stays
            // the waveform choice and is rejected just below.
            if (YTerminal.IsConnected && IsNonComplexAnalogWaveform(YTerminal) || 
                (!XTerminal.IsConnected || !IsNonComplexAnalogWaveform(XTerminal)))
            {
                waveformTerminal = YTerminal;
                arrayTerminal = XTerminal;
            }
            else
            {
                waveformTerminal = XTerminal;
                arrayTerminal = YTerminal;
            }
            // No usable waveform on either side means the node cannot be typed, so defaults are
            // restored and propagation ends.
            if (!waveformTerminal.IsConnected || !IsNonComplexAnalogWaveform(waveformTerminal))
            {
                this.SetTerminalTypes();
                return Core.AsyncHelpers.CompletedTask;
            }

            // Captured before the array terminal's type is overwritten below, because the
            // overwrite drops the original rank.
            ValriTor arrayType = arrayTerminal.DataType;

            //get the rank before we change the type of the terminal
            //0 is the default rank, in case we are not connected
            int arrayRank = arrayTerminal.IsConnected ? arrayTerminal.DataType.GetRankIfArray() : 0;
            //if the array type is not connected we can ignore it and have the output be untyped.
            if (arrayTerminal.IsConnected)
            {
                // can only connect up number or 1D array of number types.
                if (!arrayType.GetElementTypeIfArray().IsNumeric() || arrayType.GetElementTypeIfArray().IsComplex() || arrayRank > 1)
                {
                    // Only a real number or a 1D array of real numbers is accepted; a complex
                    // element, non-numeric element or rank 2 or higher leaves the terminals at
                    // defaults.
                    this.SetTerminalTypes();
                    return Core.AsyncHelpers.CompletedTask;
                }
            }
            // Propagate the types
            arrayTerminal.DataType = waveformTerminal.DataType
                  .GetElementTypeIfArray()
                  .GetAnalogWaveformSampleType();
            // Both outputs take the waveform input's exact type, so an array of waveforms in gives
            // arrays of waveforms out.
            MinValueTerminal.DataType = waveformTerminal.DataType;
            MaxValueTerminal.DataType = waveformTerminal.DataType;
            // Rank 0 keeps the scalar sample type; rank 1 wraps it, so a double-waveform plus a 1D
            // array gives a 1D array of doubles on the value input.
            if (arrayRank == 1)
            {
                // If the array input is 1D, it stays 1D. Otherwise it is scalar
                arrayTerminal.DataType = arrayTerminal.DataType.MakeArray(arrayRank);
            }
            // An unconnected value input also ends here, typed as the waveform's sample type with
            // rank 0.
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Use the smart decompose.
        /// </summary>
        /// <param name="targetInfo"></param>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='DecomposeWhen']/*" />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
            => DecomposeStrategy.AfterSemanticAnalysis;

        /// <summary>
        /// Build waveform from the instanceInTerminal of the PropertyNode.
        /// </summary>
        private PropertyNode BuildWaveform(Diagram diagram, Terminal maxAndMinInstanceOutTerminal, PropertyNode getWaveformElement)
        {
            // Each call makes its own write node, so the max and min outputs get separate
            // waveforms built from the same source.
            PropertyNode buildWaveform = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            buildWaveform.PullInstanceTypeFromConnectedTerminal = true;
            // This would generate the property node 'Set:Y, which tells that we want to build the Y part of the Analog waveform (which is of double array type)
            // 'Set' refers to a WRITE operation
            buildWaveform.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.DoubleArray1D, "Y");
            // Index 0 is valid because exactly one property item was added just above.
            Terminal createWaveformYInTerm = buildWaveform.PropertyItems[0].Terminal;
            // Wire the MinMaxOutput to the Y terminal in the property node
            WiringHelpers.WireTogether(maxAndMinInstanceOutTerminal, createWaveformYInTerm, SourceModelIdSource.NoSourceModelId);
            // Wire the output of the get waveform node to the instance input terminal of the build waveform
            WiringHelpers.WireTogether(getWaveformElement.InstanceOutTerminal, buildWaveform.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            // Wiring the read node's instance output into this node's instance input carries the
            // source waveform's other attributes (everything but Y) into the result.
            return buildWaveform;
        }

        /// <summary>
        /// Decomposes into different primitives.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Method[@Name='DecomposeAsync']/*" />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // If neither output is wired, nothing is scripted and the inputs are left
            // unassociated.
            if (!MinValueTerminal.IsConnected && !MaxValueTerminal.IsConnected)
            {
                return Core.AsyncHelpers.CompletedTask;
            }

            Terminal waveformTerminal;
            Terminal arrayTerminal;
            // Roles are decided again from the propagated types; this relies on type propagation
            // having put the waveform on Y unless only X carries one.
            if (YTerminal.DataType.IsAnalogWaveform())
            {
                arrayTerminal = XTerminal;
                waveformTerminal = YTerminal;
            }
            else
            {
                waveformTerminal = XTerminal;
                arrayTerminal = YTerminal;
            }

            // Build Property Node with Read mode of isY
            // This would generate the property node 'Get Waveform element: Y, which tells that we want the element of the Y-part of the input waveform (which is of double array type)
            // Node written in DFIR is get:waveform Y, its representation is Get: Y.
            // 'Get' refers to a READ operation
            var readProp = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            // The instance type follows whatever waveform type is wired in instead of staying
            // fixed at double.
            readProp.PullInstanceTypeFromConnectedTerminal = true;
            readProp.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");
            // This is the Y output terminal of the read item, not the node's instance terminal.
            var getWaveformElement = readProp.PropertyItems[0].Terminal;

            // Build Property Node with Write mode of min and max waveforms
            // Wire the max and min to the X and Y properly

            // This would generate the MaxAndMin numeric primitive
            var maxAndMin = MaxAndMinPrimitive.Create(diagram);

            // Wire the get waveform element to the Y terminal of the maxAndMin
            WiringHelpers.WireTogether(getWaveformElement, maxAndMin.YTerminal, SourceModelIdSource.NoSourceModelId);
            //  Wire the minMaxInTerminal to the max as well as the min
            var buildMaxWaveform = BuildWaveform(diagram, maxAndMin.MaxValueTerminal, readProp);
            // Both builders take their instance from the same read node, so the min and max
            // waveforms share every attribute except Y.
            var buildMinWaveform = BuildWaveform(diagram, maxAndMin.MinValueTerminal, readProp);
            // Map the intended input terminals and output terminals
            terminalAssociator.AssociateTerminalByIdentifier(arrayTerminal.Identifier, maxAndMin.XTerminal);
            // The outer waveform input feeds the read node's instance input; the scalar or array
            // value goes straight into the primitive's X input.
            terminalAssociator.AssociateTerminalByIdentifier(waveformTerminal.Identifier, readProp.InstanceInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(MaxValueTerminal.Identifier, buildMaxWaveform.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(MinValueTerminal.Identifier, buildMinWaveform.InstanceOutTerminal);
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Refers to name of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='OverloadGroup']/*" />
        public string OverloadGroup => "NI:MaxAndMin";

        /// <summary>
        /// Refers to sub-overload of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='OverloadGroupSubId']/*" />
        public string OverloadGroupSubId
            => typeof(WaveformMaxAndMinNode).ToString();

        /// <summary>
        /// References to the original node.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMaxAndMinNode']/Property[@Name='OriginalNode']/*" />
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation forwards to the base lookup so overload matching sees the same
        /// terminal layout.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);
    }
}
