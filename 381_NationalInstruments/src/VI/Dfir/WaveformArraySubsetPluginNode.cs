using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// ArraySubset node for waveforms
    /// </summary>
    internal class WaveformArraySubsetPluginNode: PluginNode, IOverloadGroup
    {
        /// <summary>
        /// Terminal names double as the keys for AssociateTerminalByName and
        /// GetSideIndexFromTerminal, so renaming one breaks both lookups.
        /// </summary>
        public const string WaveformTerminalId = "waveform";
        public const string IndexTerminalId = "index";
        public const string LengthTerminalId = "length";
        public const string SubarrayTerminalId = "waveform_subset";


        /// <summary>
        /// The terminal indexer follows the order of _sourceInfo: waveform, subset, index, length.
        /// Reordering that list silently remaps these four properties.
        /// </summary>
        public Terminal ArrayTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal SubarrayTerminal
        {
            get { return Terminals[1]; }
        }

        public Terminal IndexTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal LengthTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Entry order sets the terminal indices used above, while SideIndex alone sets where each
        /// terminal is drawn, so the output can sit second in the list yet first on the right side.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _sourceInfo = new List<CommonPluginNodeTerminalInfo>
        {
            // left side inputs 
             new CommonPluginNodeTerminalInfo
             {
                 Name = WaveformTerminalId,
                 Direction = Direction.Input,
                 DataType = PFTypes.DoubleAnalogWaveform,
                 SideIndex = new SideIndex(TerminalSide.Left, 0)
             },

            // right side outputs
             new CommonPluginNodeTerminalInfo
             {
                 Name = SubarrayTerminalId,
                 Direction = Direction.Output,
                 DataType = PFTypes.DoubleAnalogWaveform,
                 SideIndex = new SideIndex(TerminalSide.Right, 0)
             },
            
            new CommonPluginNodeTerminalInfo
             {
                 Name = IndexTerminalId,
                 Direction = Direction.Input,
                 DataType = PFTypes.Int32,
                 SideIndex = new SideIndex(TerminalSide.Left, 1)
             },

             new CommonPluginNodeTerminalInfo
             {
                 Name = LengthTerminalId,
                 Direction = Direction.Input,
                 DataType = PFTypes.Int32,
                 SideIndex = new SideIndex(TerminalSide.Left, 2)
             }
        };

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        private WaveformArraySubsetPluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
            base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; it carries the terminals of the node being copied
        /// instead of rebuilding them from _sourceInfo.
        /// </summary>
        private WaveformArraySubsetPluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        /// <summary>
        /// Create method which gets called by the block diagram.
        /// </summary>
        /// <param name="diagram"></param>
        /// <returns></returns>
        public static WaveformArraySubsetPluginNode Create(Diagram diagram)
        {
            // Use the Plugin code to give the generic outline for the node
            PluginNodeTerminalInfo terminalInfo = new PluginNodeTerminalInfo(_sourceInfo);

            // Create the node
            return new WaveformArraySubsetPluginNode(diagram, terminalInfo);
        }

        /// <summary>
        /// Helps to duplicate instances of this node
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new WaveformArraySubsetPluginNode(newParentNode, this, copyInfo);

        /// <summary>
        /// Propagate the data types through this node according to the input data.
        /// Do NOT modify TopLevel terminals here.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // by testing that the terminal is connected before continuing, we ensure that we will have concrete data types
            // for an intermediate representation of this node - as long as all branches that reach this node involve concrete data types
            SemanticAnalysisTools.TestRequiredTerminalConnected(ArrayTerminal);
            
            // Pull the types of inputs, propagating those through this node.
            SemanticAnalysisTools.PullInputTypes(node);

            // Waveform array subset is only defined for analog waveforms; default to an analog waveform of doubles.
            if (!(ArrayTerminal.DataType.IsAnalogWaveform()))
            {
                // An unconnected or non-waveform input is coerced to a double analog waveform, so
                // the output type below is always an analog waveform.
                ArrayTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }

            // Set the data type of our index and length input terminals.
            IndexTerminal.DataType = PFTypes.Int32;
            // Index and length are fixed to Int32 whatever is wired, matching the Int32 tunnel
            // built in ScriptAdjustedTime.
            LengthTerminal.DataType = PFTypes.Int32;

            // Output has the same type as the input waveform.
            SubarrayTerminal.DataType = ArrayTerminal.DataType;
            
            // All work here is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Tell DFIR how we have to decompose this plugin node.
        /// </summary>
        /// <param name="targetInfo"></param>
        /// <returns></returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) => DecomposeStrategy.AfterTypePropagation;

        /// <summary>
        /// Decompose this node to primitives so that the node can be used in any execution system.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="targetInfo"></param>
        /// <returns></returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // check if we even have to decompose this terminal (subarray output terminal may not be connected)
            if (!SubarrayTerminal.IsConnected)
            {
                // With the output unwired no primitives are scripted, and the inputs are left
                // unassociated.
                return AsyncHelpers.CompletedTask;
            }

            // input is an analog waveform of double elements.

            // decompose the input to double values

            // create the GET node for the analog waveform input
            var analogWaveformProperties = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            // The instance type is taken from the wired waveform, not fixed by the
            // DoubleAnalogWaveform passed to Create.
            analogWaveformProperties.PullInstanceTypeFromConnectedTerminal = true;

            // retrieve Y signal property
            analogWaveformProperties.AddPropertyItem(fieldAccessPolicy: NIFieldAccessPolicies.Get, propertyItemType: PFTypes.DoubleArray1D, relativeNamePath: new string[] { "Y" });

            // retrieve dt
            analogWaveformProperties.AddPropertyItem(fieldAccessPolicy: NIFieldAccessPolicies.Get, propertyItemType: PFTypes.Double, relativeNamePath: new string[] { "dt" });

            // retrieve t0
            analogWaveformProperties.AddPropertyItem(fieldAccessPolicy: NIFieldAccessPolicies.Get, propertyItemType: PFTypes.Timestamp, relativeNamePath: new string[] { "t0" });

            // get the components from the analog waveform
            var wf_in = analogWaveformProperties.InstanceOutTerminal;
            // PropertyItems follows the order of the AddPropertyItem calls: 0 is Y, 1 is dt, 2 is
            // t0. Adding an item ahead of these shifts the indices.
            var wf_in_Y = analogWaveformProperties.PropertyItems[0].Terminal;   // equals TerminalType.Output (get)
            var wf_in_dt = analogWaveformProperties.PropertyItems[1].Terminal;  // equals TerminalType.Output (get)
            var wf_in_t0 = analogWaveformProperties.PropertyItems[2].Terminal;  // equals TerminalType.Output (get)

            // The node's waveform input is bound to the getter's instance input by terminal name.
            terminalAssociator.AssociateTerminalByName(ArrayTerminal.Name, analogWaveformProperties.InstanceInTerminal);

            // shift t0 by index * dt; a negative index leaves t0 unchanged, mimicking the coercion of the index to 0 in the built-in array subset
            ScriptAdjustedTime(diagram, terminalAssociator, wf_in_dt, wf_in_t0, out Terminal adjustedT0);

            // create ArraySubset node for Y waveform
            var arraySubset = ArraySubsetNode.Create(diagram, dimensions: 1);

            // wire intermediate output terminals
            WiringHelpers.WireTogether(wf_in_Y, arraySubset.ArrayInTerminal, SourceModelIdSource.PluginNode);  // Y signal only

            // The index input is associated here and twice more in ScriptAdjustedTime, so one wire
            // feeds the subset, the case tunnel and the sign test.
            terminalAssociator.AssociateTerminalByName(IndexTerminal.Name, arraySubset.GetIndexTerminal(0));
            // The length input goes only to the subset node and has no effect on t0.
            terminalAssociator.AssociateTerminalByName(LengthTerminal.Name, arraySubset.GetLengthTerminal(0));

            // build waveform (copy dt, adjusted t0, array subset result)
            var waveformBuilderNode = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            // The builder starts from the whole input instance and overwrites only Y and t0, so dt
            // and any other attributes pass through unchanged.
            waveformBuilderNode.PullInstanceTypeFromConnectedTerminal = true;

            // add underlying Y property item
            // set Y (the number of points follows from the Y array size)
            waveformBuilderNode.AddPropertyItem(fieldAccessPolicy: NIFieldAccessPolicies.Set, propertyItemType: PFTypes.DoubleArray1D, relativeNamePath: new string[] { "Y" });

            // add underlying start time property item
            // set t0 = t0in + (as required)
            waveformBuilderNode.AddPropertyItem(fieldAccessPolicy: NIFieldAccessPolicies.Set, propertyItemType: PFTypes.Timestamp, relativeNamePath: new string[] { "t0" });

            // copy dt exactly from input waveform
            WiringHelpers.WireTogether(wf_in, waveformBuilderNode.InstanceInTerminal, SourceModelIdSource.PluginNode);

            // cache put terminals for convenience
            var wf_out_Y = waveformBuilderNode.PropertyItems[0].Terminal;   // PropertyType.Input (set)
            // Item 0 sets Y and item 1 sets t0, in the order they were added above.
            var wf_out_t0 = waveformBuilderNode.PropertyItems[1].Terminal;  // PropertyType.Input (set)

            // get output Y signal from array subset node
            var arraySubset_out = arraySubset.ArrayOutTerminal;

            // connect resultant arraysubset to the output waveform Y property set
            WiringHelpers.WireTogether(wf_out_Y, arraySubset_out, SourceModelIdSource.PluginNode);

            // connect the shifted time info
            WiringHelpers.WireTogether(wf_out_t0, adjustedT0, SourceModelIdSource.PluginNode);

            // make sure that our output terminal gets attached to the instance output terminal of the build waveform node
            terminalAssociator.AssociateTerminalByName(SubarrayTerminal.Name, waveformBuilderNode.InstanceOutTerminal);

            // Decomposition only scripts diagram nodes, so there is nothing to await.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Produces the terminal carrying the output t0, which is t0 + index * dt when index &gt;=
        /// 0 and the input t0 otherwise. Example: t0 = 10 s, dt = 0.001 s, index = 250 gives t0 =
        /// 10.25 s.
        /// </summary>
        private void ScriptAdjustedTime(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal dtTerminalIn, Terminal startTimeTerminalIn, out Terminal adjustedT0Terminal)
        {
            // If our IndexTerminal is not connected, then we can do nothing more here, so return as-is.
            if(!IndexTerminal.IsConnected)
            {
                // With no index wired the subset starts at element 0, so t0 needs no shift.
                adjustedT0Terminal = startTimeTerminalIn;
                return;
            }

            // Boolean case structure switching on the sign of the index; CreateDiagram adds the
            // second case.
            var caseStructure = CaseStructure.Create(diagram);
            caseStructure.CreateDiagram();

            // the first diagram handles the case when index is less than 0 (t0 passes through unchanged)
            Diagram greaterThan0Diagram = caseStructure.Diagrams[0];

            // the second diagram handles the case when index is greater than or equal to 0 (t0 is shifted)
            Diagram lessThan0Diagram = caseStructure.Diagrams[1];

            // select the first diagram when index is less than 0. 
            caseStructure.Selector.SetDataType(PFTypes.Boolean);
            // True, meaning index < 0, selects Diagrams[0], the pass-through case, despite the
            // variable names suggesting the opposite.
            caseStructure.Selector.CreateRange(greaterThan0Diagram.Index, DataRange.CreateSingleValueRange(true));

            // select the second diagram when index is greater than or equal to 0. 
            caseStructure.Selector.CreateRange(lessThan0Diagram.Index, DataRange.CreateSingleValueRange(false));

            // Create the input tunnels of the case structure.
            var indexInTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Int32, PFTypes.Int32);
            // dt and t0 are tunnelled in so the multiply and add can use them inside the shifting
            // case.
            var dtInTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Double, PFTypes.Double);
            var t0InTunnel = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, PFTypes.Timestamp, PFTypes.Timestamp); ;
            // Create a tunnel of the case structure for the parameter going out.
            var t0Out = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, PFTypes.Timestamp, PFTypes.Timestamp); ;

            // The index input feeds the outer terminal of the index tunnel.
            terminalAssociator.AssociateTerminalByName(IndexTerminal.Name, indexInTunnel.OuterTerminal);

            // Getter outputs feed the outer side of the tunnels; every case sees the same values.
            WiringHelpers.WireTogether(dtTerminalIn, dtInTunnel.OuterTerminal, SourceModelIdSource.PluginNode);
            WiringHelpers.WireTogether(startTimeTerminalIn, t0InTunnel.OuterTerminal, SourceModelIdSource.PluginNode);

            // Is (index < 0)? drives the case selector
            var isLessThan0Prim = IsLessThan0Primitive.Create(diagram);

            // Wire the index input to the primitive and its result to the selector.
            terminalAssociator.AssociateTerminalByName(IndexTerminal.Name, isLessThan0Prim.XTerminal);
            // The selector is true exactly when index < 0, which drives the pass-through case.
            WiringHelpers.WireTogether(isLessThan0Prim.IsXLessThan0Terminal, caseStructure.Selector.OuterTerminal, SourceModelIdSource.PluginNode);

            // pass t0 through unchanged when index is less than 0.
            WiringHelpers.WireTogether(t0InTunnel.GetInnerTerminal(greaterThan0Diagram.Index), t0Out.GetInnerTerminal(greaterThan0Diagram.Index), SourceModelIdSource.NoSourceModelId);

            // Multiply the index with the dt value.
            var multiplyPrim = MultiplyPrimitive.Create(lessThan0Diagram);
            // Computes index * dt as the time offset; index 0 gives an offset of 0, so t0 is
            // unchanged.
            WiringHelpers.WireTogether(multiplyPrim.XTerminal, indexInTunnel.GetInnerTerminal(lessThan0Diagram.Index), SourceModelIdSource.PluginNode);
            WiringHelpers.WireTogether(multiplyPrim.YTerminal, dtInTunnel.GetInnerTerminal(lessThan0Diagram.Index), SourceModelIdSource.PluginNode);

            // Add the time offset to t0.
            var addPrim = TimestampAddPrimitive.Create(lessThan0Diagram);
            WiringHelpers.WireTogether(addPrim.XTerminal, t0InTunnel.GetInnerTerminal(lessThan0Diagram.Index), SourceModelIdSource.PluginNode);
            WiringHelpers.WireTogether(addPrim.YTerminal, multiplyPrim.XTimesYTerminal, SourceModelIdSource.PluginNode);
            WiringHelpers.WireTogether(addPrim.XplusYTerminal, t0Out.GetInnerTerminal(lessThan0Diagram.Index), SourceModelIdSource.PluginNode);
            // Explicit types make the add treat X as a Timestamp and Y as a Double offset in
            // seconds.
            addPrim.XTerminal.DataType = PFTypes.Timestamp;
            addPrim.YTerminal.DataType = PFTypes.Double;
            addPrim.XplusYTerminal.DataType = PFTypes.Timestamp;

            // The outer terminal of the output tunnel carries the adjusted t0.
            adjustedT0Terminal = t0Out.OuterTerminal;
        }

        #region IOverloadGroup
        /// <summary>
        /// Grouped with the built-in array subset so this node serves as its waveform overload.
        /// </summary>
        public string OverloadGroup { get { return "NI:ArraySubset"; } }
        public string OverloadGroupSubId { get { return typeof(WaveformArraySubsetPluginNode).ToString(); } }
        public Node OriginalNode { get; set; }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Throws if the terminal's name is not one of the four in _sourceInfo.
            return _sourceInfo.First(info => info.Name == terminal.Name).SideIndex;
        }
        #endregion
    }
}
