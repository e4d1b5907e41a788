/*
 * Replaces one node with a graph that checks each sample of an analog waveform, or of each
 * waveform in a 1D array, against a lower and an upper limit. The graph outputs the coerced
 * waveform and per-sample in-range flags. DoTypePropagationAsync derives the limit and output
 * types from whatever is wired to the waveform input. DecomposeAsync runs before semantic analysis
 * and builds the replacement from ScriptScalarDFIR: it reads the waveform's Y array, passes it
 * through an in-range-and-coerce primitive and writes the result back into Y. For an array of
 * waveforms, that scalar graph goes inside a for loop that auto-indexes the waveforms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Terminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.VI.Dfir
{
    internal sealed class WaveformInRangeAndCoerceNode : PluginNode, IHasIncludeHighProperty, IHasIncludeLowProperty, IOverloadGroup
    {
        // output
        public NationalInstruments.Dfir.Terminal IsInRangeTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Each terminal index matches the position of its entry in _terminalData: outputs at 0 and
        /// 1, inputs at 2 to 4. Reordering that table silently remaps these properties.
        /// </summary>
        public NationalInstruments.Dfir.Terminal WaveformOutTerminal { get { return Terminals[1]; } }
        // input
        public NationalInstruments.Dfir.Terminal LowerLimitTerminal { get { return Terminals[2]; } }
        public NationalInstruments.Dfir.Terminal WaveformInTerminal { get { return Terminals[3]; } }
        public NationalInstruments.Dfir.Terminal UpperLimitTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// IncludeHigh and IncludeLow are handed to the primitive in ScriptScalarDFIR and carried
        /// to copies in CopyNodeInto, so a new setting must be added in both places.
        /// </summary>
        public bool IncludeHigh { get; set; }
        public bool IncludeLow { get; set; }

        /// <summary>
        /// Used only by Create, with the static terminal table.
        /// </summary>
        private WaveformInRangeAndCoerceNode(NationalInstruments.Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// The constructor body sets nothing itself, so node-specific settings are assigned by the
        /// caller in CopyNodeInto.
        /// </summary>
        private WaveformInRangeAndCoerceNode(NationalInstruments.Dfir.Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static WaveformInRangeAndCoerceNode Create(NationalInstruments.Dfir.Diagram diagram)
        {
            // Every instance is built from the same static _terminalData list.
            return new WaveformInRangeAndCoerceNode(diagram, _terminalData);
        }

        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The initializer carries IncludeHigh and IncludeLow to the copy; without it they
            // would keep their default of false.
            return new WaveformInRangeAndCoerceNode(newParentNode, this, copyInfo)
            {
                IncludeHigh = IncludeHigh,
                IncludeLow = IncludeLow,
            };
        }

        public override Task DoTypePropagationAsync(NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Test that all required inputs are wired.
            // Without this it is possible that the primitive nodes can fail when registering data drivers for the missing inputs.
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(UpperLimitTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(LowerLimitTerminal);

            // Pulls the types of the connected sources into the input terminals, so the branches
            // below test the types actually wired.
            SemanticAnalysisTools.PullInputTypes(this);
            // Single waveform: both limits take the waveform's sample type, whatever was wired to
            // them; a double waveform gives double limits.
            if (WaveformInTerminal.DataType.IsAnalogWaveform())
            {
                UpperLimitTerminal.DataType = WaveformInTerminal.DataType.GetAnalogWaveformSampleType();
                LowerLimitTerminal.DataType = WaveformInTerminal.DataType.GetAnalogWaveformSampleType();
            }
            else if (WaveformInTerminal.DataType.IsArrayOfType(t => t.IsAnalogWaveform(), 1))
            {
                // Array of waveforms: a limit wired as a 1D numeric array stays an array, giving
                // one limit per waveform, and is auto-indexed in DecomposeAsync. Otherwise the
                // limit is a scalar. In both cases its numeric type is the element waveform's
                // sample type.
                if (UpperLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), 1))
                {
                    UpperLimitTerminal.DataType =
                        WaveformInTerminal.DataType.GetElementType().GetAnalogWaveformSampleType().MakeArray(1);
                }
                else
                {
                    UpperLimitTerminal.DataType = WaveformInTerminal.DataType.GetElementType().GetAnalogWaveformSampleType();
                }

                if (LowerLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), 1))
                {
                    LowerLimitTerminal.DataType =
                        WaveformInTerminal.DataType.GetElementType().GetAnalogWaveformSampleType().MakeArray(1);
                }
                else
                {
                    LowerLimitTerminal.DataType = WaveformInTerminal.DataType.GetElementType().GetAnalogWaveformSampleType();
                }
            }
            else
            {
                // Fallback for any other or unwired input: types fall back to the defaults
                // declared in _terminalData.
                WaveformInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                UpperLimitTerminal.DataType = SolvaNia.Double;
                LowerLimitTerminal.DataType = SolvaNia.Double;
            }

            // The coerced output always has the same type as the waveform input.
            WaveformOutTerminal.DataType = WaveformInTerminal.DataType;
            // One flag per sample gives a 1D boolean array for a single waveform and a 2D array
            // for an array of waveforms. This replaces the scalar Boolean declared in
            // _terminalData.
            IsInRangeTerminal.DataType = WaveformInTerminal.DataType.IsAnalogWaveform()
                ? SolvaNia.BooleanArray1D
                : SolvaNia.BooleanArray2D;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The order of entries fixes the terminal indexes used by the properties above. SideIndex
        /// places them on the node: upper limit, x and lower limit at left positions 0 to 2, and
        /// coerced(x) and In Range? at right positions 0 and 1.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "In Range?",
                Direction = Direction.Output,
                DataType = SolvaNia.Boolean,
                SideIndex = new SideIndex(TerminalSide.Right, 1)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "coerced(x)",
                Direction = Direction.Output,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "lower limit",
                Direction = Direction.Input,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 2)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "x",
                Direction = Direction.Input,
                DataType = SolvaNia.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 1)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "upper limit",
                Direction = Direction.Input,
                DataType = SolvaNia.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
        };

        public override DecomposeStrategy DecomposeWhen(NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo)
        {
            // Asks for DecomposeAsync to run before semantic analysis, so the scripted graph
            // rather than this node is what gets analysed.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // With neither output connected, nothing is scripted and no terminal is associated, so
            // the node contributes no code.
            if(!WaveformOutTerminal.IsConnected && !IsInRangeTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }
            // A scalar double analog waveform is scripted straight onto the target diagram with no
            // loop.
            if (WaveformInTerminal.DataType.IsDoubleAnalogWaveform())
            {
                ScriptScalarDFIR(diagram, out var scriptWaveformIn, out var scriptUpperLimit, out var scriptLowerLimit, out var scriptCoercedWaveform, out var scriptInRange);
                // Each association maps one of this node's terminals, by identifier, to the
                // scripted terminal that takes its place.
                terminalAssociator.AssociateTerminalByIdentifier(WaveformInTerminal.Identifier, scriptWaveformIn);
                terminalAssociator.AssociateTerminalByIdentifier(UpperLimitTerminal.Identifier, scriptUpperLimit);
                terminalAssociator.AssociateTerminalByIdentifier(LowerLimitTerminal.Identifier, scriptLowerLimit);
                terminalAssociator.AssociateTerminalByIdentifier(WaveformOutTerminal.Identifier, scriptCoercedWaveform);
                terminalAssociator.AssociateTerminalByIdentifier(IsInRangeTerminal.Identifier, scriptInRange);
            }
            else
            {
                // The auto-indexing input tunnel hands one waveform to each iteration; an array of
                // 3 waveforms runs the scalar graph 3 times.
                var loop = ForLoop.Create(diagram);
                Tunnel waveform = loop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, SolvaNia.DoubleAnalogWaveformArray1D,
                    SolvaNia.DoubleAnalogWaveform);

                Tunnel outputWaveform = loop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.DoubleAnalogWaveformArray1D, SolvaNia.DoubleAnalogWaveform);
                // Collects each iteration's 1D boolean array into a 2D array, matching the type
                // set during propagation.
                Tunnel isInRange = loop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, SolvaNia.BooleanArray2D, SolvaNia.BooleanArray1D);

                // An array limit is auto-indexed so iteration i uses element i; a scalar limit
                // uses TunnelMode.LastValue instead.
                var upperLimitTunnelMode = UpperLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), 1)
                    ? TunnelMode.AutoIndexing
                    : TunnelMode.LastValue;
                Tunnel upperLimit = loop.CreateTunnel(Direction.Input, upperLimitTunnelMode, UpperLimitTerminal.DataType,
                    SolvaNia.Double);

                var lowerLimitTunnelMode = LowerLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric(), 1)
                    ? TunnelMode.AutoIndexing
                    : TunnelMode.LastValue;
                Tunnel lowerLimit = loop.CreateTunnel(Direction.Input, lowerLimitTunnelMode, LowerLimitTerminal.DataType,
                    SolvaNia.Double);
                // The scalar graph is scripted inside the loop's own diagram and wired to the
                // inner side of each tunnel.
                ScriptScalarDFIR(loop.Diagram, out Terminal scriptWaveformIn, out Terminal scriptUpperLimit,
                    out Terminal scriptLowerLimit, out Terminal scriptCoercedWaveform, out Terminal scriptInRange);
                WiringHelpers.WireTogether(scriptWaveformIn, waveform.GetInnerTerminal(), SourceModelIdSource.TakeFromSink);
                WiringHelpers.WireTogether(scriptUpperLimit, upperLimit.GetInnerTerminal(), SourceModelIdSource.TakeFromSink);
                WiringHelpers.WireTogether(scriptLowerLimit, lowerLimit.GetInnerTerminal(), SourceModelIdSource.TakeFromSink);
                WiringHelpers.WireTogether(scriptCoercedWaveform, outputWaveform.GetInnerTerminal(), SourceModelIdSource.TakeFromSink);
                WiringHelpers.WireTogether(scriptInRange, isInRange.GetInnerTerminal(), SourceModelIdSource.TakeFromSink);

                // Outside the loop, the tunnels' outer terminals stand in for this node's
                // terminals.
                terminalAssociator.AssociateTerminalByIdentifier(WaveformInTerminal.Identifier, waveform.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByIdentifier(UpperLimitTerminal.Identifier, upperLimit.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByIdentifier(LowerLimitTerminal.Identifier, lowerLimit.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByIdentifier(WaveformOutTerminal.Identifier, outputWaveform.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByIdentifier(IsInRangeTerminal.Identifier, isInRange.GetOuterTerminal());
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Builds read Y, coerce, write Y on the given diagram. It returns the boundary terminals
        /// unwired, so the caller must wire or associate all five.
        /// </summary>
        private void ScriptScalarDFIR(NationalInstruments.Dfir.Diagram diagram, out NationalInstruments.Dfir.Terminal waveformIn, out NationalInstruments.Dfir.Terminal upperLimit, out NationalInstruments.Dfir.Terminal lowerLimit,
            out NationalInstruments.Dfir.Terminal coercedWaveform, out NationalInstruments.Dfir.Terminal inRange)
        {
            PropertyNode destructureNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            // The instance type is taken from whatever is wired to the property node instead of
            // being fixed at creation.
            destructureNode.PullInstanceTypeFromConnectedTerminal = true;
            destructureNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");
            // PropertyItems[0] is the only item added, the read of Y.
            var extractedWaveform = destructureNode.PropertyItems[0].Terminal;

            InRangeAndCoercePrimitive coerceWaveformNode = InRangeAndCoercePrimitive.Create(diagram);
            WiringHelpers.WireTogether(extractedWaveform, coerceWaveformNode.ValueInTerminal, SourceModelIdSource.TakeFromSink);
            // Limit inclusion flags come from this node at scripting time, so changes after
            // decomposition have no effect.
            coerceWaveformNode.IncludeHigh = IncludeHigh;
            coerceWaveformNode.IncludeLow = IncludeLow;

            PropertyNode restructureNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            restructureNode.PullInstanceTypeFromConnectedTerminal = true;
            restructureNode.AddPropertyItem(NIFieldAccessPolicies.Write, SolvaNia.DoubleArray1D, "Y");
            var coercedWaveformIn = restructureNode.PropertyItems[0].Terminal;

            WiringHelpers.WireTogether(coerceWaveformNode.ValueOutTerminal, coercedWaveformIn, SourceModelIdSource.TakeFromSink);
            // Passing the instance from the read node to the write node means only Y is replaced;
            // every other waveform field flows through unchanged by this graph.
            WiringHelpers.WireTogether(destructureNode.InstanceOutTerminal, restructureNode.InstanceInTerminal, SourceModelIdSource.TakeFromSink);

            // Input side: the waveform enters the read node, and the limits enter the primitive
            // directly.
            waveformIn = destructureNode.InstanceInTerminal;
            upperLimit = coerceWaveformNode.UpperLimitTerminal;
            lowerLimit = coerceWaveformNode.LowerLimitTerminal;
            coercedWaveform = restructureNode.InstanceOutTerminal;
            inRange = coerceWaveformNode.IsInRangeTerminal;
        }

        #region IOverloadGroup Members
        /// <summary>
        /// Group identifier shared with the other InRangeAndCoerce overloads; the sub-id is this
        /// type's full name.
        /// </summary>
        public string OverloadGroup => "NI:InRangeAndCoerce";
        public string OverloadGroupSubId => typeof(WaveformInRangeAndCoerceNode).ToString();
        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        /// <summary>
        /// The explicit interface member forwards to the inherited GetSideIndexFromTerminal.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(NationalInstruments.Dfir.Terminal terminal) => GetSideIndexFromTerminal(terminal);

        #endregion
    }
}
