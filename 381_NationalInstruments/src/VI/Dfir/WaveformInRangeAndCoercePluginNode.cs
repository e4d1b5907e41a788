/*
 * Defines an in-range-and-coerce plugin node whose "x" input is a double analog waveform or an
 * array of waveforms. It has upper and lower limits as inputs, and "coerced(x)" and "In Range?" as
 * outputs. Type propagation sets the limit and output types from the wired waveform type. Semantic
 * analysis replaces the node with property nodes that take the waveform's "Y" samples through an
 * InRangeAndCoerce primitive and write the coerced samples back. For waveform arrays, that scalar
 * construct is placed inside a For Loop. The IncludeHigh and IncludeLow flags are copied onto the
 * primitive, and the static terminal table also answers side-index queries for the overload group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// PluginNode for the F# InRangeAndCoerce (DblAnalogWaveform version).
    /// </summary>
    internal class WaveformInRangeAndCoercePluginNode : PluginNode, IHasIncludeHighProperty, IHasIncludeLowProperty, IOverloadGroup
    {
        /// <summary>
        /// A single static table serves every instance. Its order fixes the Terminals indexes used
        /// by the properties below. Its SideIndex values place upper limit, x and lower limit top
        /// to bottom on the left, and coerced(x) above In Range? on the right.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _sourceInfo = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // The names are also the keys used for terminal association in DecomposeAsync and
                // for lookup in GetSideIndexFromTerminal.
                Name = LocalizationHelpers.NotLocalized("In Range?"),
                Direction = Direction.Output,
                DataType = PFTypes.Boolean,
                SideIndex = new SideIndex(TerminalSide.Right, 1)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = LocalizationHelpers.NotLocalized("coerced(x)"),
                Direction = Direction.Output,
                DataType = PFTypes.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Right, 0)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = LocalizationHelpers.NotLocalized("lower limit"),
                Direction = Direction.Input,
                DataType = PFTypes.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 2)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = LocalizationHelpers.NotLocalized("x"),
                Direction = Direction.Input,
                DataType = PFTypes.DoubleAnalogWaveform,
                SideIndex = new SideIndex(TerminalSide.Left, 1)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = LocalizationHelpers.NotLocalized("upper limit"),
                Direction = Direction.Input,
                DataType = PFTypes.Double,
                SideIndex = new SideIndex(TerminalSide.Left, 0)
            },
        };

        public Terminal InRangeTerminal
        {
            // Index 0 is the first entry of _sourceInfo, and the indexes 1 to 4 below follow that
            // list's order.
            get { return Terminals[0]; }
        }

        public Terminal CoercedTerminal
        {
            get { return Terminals[1]; }
        }

        public Terminal LowerLimitTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal WaveformTerminal
        {
            get { return Terminals[3]; }
        }

        public Terminal UpperLimitTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// These flags are not terminals. They are carried across copies in CopyNodeInto and handed
        /// to the primitive in ScriptScalarDFIR.
        /// </summary>
        public bool IncludeHigh { get; set; }
        public bool IncludeLow { get; set; }

        private WaveformInRangeAndCoercePluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformInRangeAndCoercePluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
           : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static WaveformInRangeAndCoercePluginNode Create(Diagram diagram)
        {
            // Every node created here is built from the same shared terminal table.
            var terminalInfo = new PluginNodeTerminalInfo(_sourceInfo);
            return new WaveformInRangeAndCoercePluginNode(diagram, terminalInfo);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The base copy constructor is not relied on to carry these properties, so they are
            // set explicitly here. Without them a copied node would lose its boundary settings.
            return new WaveformInRangeAndCoercePluginNode(newParentNode, this, copyInfo)
            {
                IncludeHigh = IncludeHigh,
                IncludeLow = IncludeLow
            };
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // All three inputs must be wired, and an unwired one is reported before the types are
            // pulled.
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(UpperLimitTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(LowerLimitTerminal);
            SemanticAnalysisTools.PullInputTypes(node);
            // For a single waveform, both limits take the waveform's sample type. This is a scalar
            // double for a double waveform.
            if (WaveformTerminal.DataType.IsAnalogWaveform())
            {
                UpperLimitTerminal.DataType = WaveformTerminal.DataType.GetAnalogWaveformSampleType();
                LowerLimitTerminal.DataType = WaveformTerminal.DataType.GetAnalogWaveformSampleType();
            }
            else if (WaveformTerminal.DataType.IsArrayOfType(t => t.IsAnalogWaveform()))
            {
                // For an array of waveforms, a limit wired with a numeric array becomes a 1D array
                // of the sample type, giving one limit per waveform. Any other limit becomes a
                // scalar shared by all waveforms. For example, three waveforms with limits [1,2,3]
                // give each waveform its own limit.
                UpperLimitTerminal.DataType = UpperLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric())
                    ? WaveformTerminal.DataType.GetElementType().GetAnalogWaveformSampleType().MakeArray(1)
                    : WaveformTerminal.DataType.GetElementType().GetAnalogWaveformSampleType();
                LowerLimitTerminal.DataType = LowerLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric())
                    ? WaveformTerminal.DataType.GetElementType().GetAnalogWaveformSampleType().MakeArray(1)
                    : WaveformTerminal.DataType.GetElementType().GetAnalogWaveformSampleType();
            }
            else
            {
                // Any other input type falls back to the declared scalar layout: a double waveform
                // with double limits.
                WaveformTerminal.DataType = PFTypes.DoubleAnalogWaveform;
                UpperLimitTerminal.DataType = PFTypes.Double;
                LowerLimitTerminal.DataType = PFTypes.Double;
            }
            // The coerced output mirrors the input: one waveform in gives one waveform out, and an
            // array in gives an array out.
            CoercedTerminal.DataType = WaveformTerminal.DataType;
            // A single waveform gives one Boolean per sample, a 1D array. Any other input, after
            // the steps above, is an array of waveforms and gives one such row per waveform, a 2D
            // array.
            InRangeTerminal.DataType = WaveformTerminal.DataType.IsAnalogWaveform() ?
                PFTypes.BooleanArray1D :
                PFTypes.BooleanArray2D;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.SemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // just return if none of the node outputs (non error) are wired
            if (!CoercedTerminal.IsConnected &&
                !InRangeTerminal.IsConnected)
            {
                return AsyncHelpers.CompletedTask;
            }

            // Only a double analog waveform takes the direct path. Every other type goes through
            // the loop branch, which is built for arrays of double analog waveforms.
            if (WaveformTerminal.DataType.IsDoubleAnalogWaveform())
            {
                Terminal waveformIn, upperLimit, lowerLimit, coercedWaveform, inRange;
                ScriptScalarDFIR(diagram, out waveformIn, out upperLimit, out lowerLimit, out coercedWaveform, out inRange);
                // The node's five terminals are redirected to the matching ends of the scalar
                // construct, matched by name.
                terminalAssociator.AssociateTerminalByName(WaveformTerminal.Name, waveformIn);
                terminalAssociator.AssociateTerminalByName(UpperLimitTerminal.Name, upperLimit);
                terminalAssociator.AssociateTerminalByName(LowerLimitTerminal.Name, lowerLimit);
                terminalAssociator.AssociateTerminalByName(CoercedTerminal.Name, coercedWaveform);
                terminalAssociator.AssociateTerminalByName(InRangeTerminal.Name, inRange);
            }
            else
            {
                // The loop runs the scalar construct once per waveform, and the auto-indexed
                // waveform input sets the number of iterations.
                var forLoop = ForLoop.Create(diagram);

                Tunnel inWaveformTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndex, PFTypes.DoubleAnalogWaveformArray1D, PFTypes.DoubleAnalogWaveform);
                Tunnel coercedWaveformTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndex, PFTypes.DoubleAnalogWaveformArray1D, PFTypes.DoubleAnalogWaveform);
                // Each iteration yields a 1D Boolean array, and auto-indexing collects these rows
                // into the 2D array chosen in type propagation.
                Tunnel inRangeTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndex, PFTypes.BooleanArray2D, PFTypes.BooleanArray1D);

                // This mirrors type propagation. An array of limits is indexed so each iteration
                // gets its own element, while a scalar limit is copied unchanged into every
                // iteration.
                TunnelMode upperLimitTunnelMode = UpperLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric()) ? TunnelMode.AutoIndex : TunnelMode.Copy;
                Tunnel upperLimitTunnel = forLoop.CreateTunnel(Direction.Input, upperLimitTunnelMode, UpperLimitTerminal.DataType, PFTypes.Double);

                TunnelMode lowerLimitTunnelMode = LowerLimitTerminal.DataType.IsArrayOfType(t => t.IsNumeric()) ? TunnelMode.AutoIndex : TunnelMode.Copy;
                Tunnel lowerLimitTunnel = forLoop.CreateTunnel(Direction.Input, lowerLimitTunnelMode, LowerLimitTerminal.DataType, PFTypes.Double);

                Terminal waveformIn, upperLimit, lowerLimit, coercedWaveform, inRange;
                // The construct is scripted on the loop's inner diagram, so it runs once per
                // element rather than once on the outer diagram.
                ScriptScalarDFIR(forLoop.Diagram, out waveformIn, out upperLimit, out lowerLimit, out coercedWaveform, out inRange);

                // The inner ends of the tunnels connect to the construct, and the outer ends are
                // what the node's terminals are associated with below.
                WiringHelpers.WireTogether(waveformIn, inWaveformTunnel.GetInnerTerminal(), SourceModelIdSource.NhlDg);
                WiringHelpers.WireTogether(upperLimit, upperLimitTunnel.GetInnerTerminal(), SourceModelIdSource.NhlDg);
                WiringHelpers.WireTogether(lowerLimit, lowerLimitTunnel.GetInnerTerminal(), SourceModelIdSource.NhlDg);
                WiringHelpers.WireTogether(coercedWaveform, coercedWaveformTunnel.GetInnerTerminal(), SourceModelIdSource.NhlDg);
                WiringHelpers.WireTogether(inRange, inRangeTunnel.GetInnerTerminal(), SourceModelIdSource.NhlDg);

                terminalAssociator.AssociateTerminalByName(WaveformTerminal.Name, inWaveformTunnel.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByName(UpperLimitTerminal.Name, upperLimitTunnel.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByName(LowerLimitTerminal.Name, lowerLimitTunnel.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByName(CoercedTerminal.Name, coercedWaveformTunnel.GetOuterTerminal());
                terminalAssociator.AssociateTerminalByName(InRangeTerminal.Name, inRangeTunnel.GetOuterTerminal());
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// This method creates a simple scripting construct that will coerce a
        /// DoubleAnalogWaveform using InRangeAndCoerce and will return the new
        /// waveform along with info on whether the waveform gets coerced.
        /// </summary>
        private void ScriptScalarDFIR(Diagram diagram, out Terminal waveformIn, out Terminal upperLimit, out Terminal lowerLimit, out Terminal coercedWaveform, out Terminal inRange)
        {
            // property node 1 gets the (y) component of the input waveform
            var propertyNode1 = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            // The instance type follows whatever is wired to the instance input instead of staying
            // fixed at the creation type.
            propertyNode1.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode1.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");
            var propertyTerminal1 = propertyNode1.PropertyItems[0].Terminal;

            // The "Y" samples array feeds x of the primitive, so coercion and the range test are
            // applied sample by sample.
            var inRangeAndCoercePrim = InRangeAndCoercePrimitive.Create(diagram);
            WiringHelpers.WireTogether(propertyTerminal1, inRangeAndCoercePrim.XTerminal, SourceModelIdSource.NhlDg);
            // The node's boundary flags are handed to the primitive, which decides whether values
            // equal to a limit count as in range.
            inRangeAndCoercePrim.IncludeHigh = IncludeHigh;
            inRangeAndCoercePrim.IncludeLow = IncludeLow;

            // property node "write" gets new coerced (y) component in waveform
            var propertyNode2 = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            propertyNode2.PullInstanceTypeFromConnectedTerminal = true;
            // This node writes rather than reads "Y", replacing the samples of the waveform passed
            // through it with the coerced ones.
            propertyNode2.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.DoubleArray1D, "Y");
            var propertyTerminal2 = propertyNode2.PropertyItems[0].Terminal;
            WiringHelpers.WireTogether(inRangeAndCoercePrim.CoercedOfXTerminal, propertyTerminal2, SourceModelIdSource.NhlDg);
            // The original waveform is passed from the read node to the write node, so the coerced
            // output keeps every other field of the input and only its samples change.
            WiringHelpers.WireTogether(propertyNode1.InstanceOutTerminal, propertyNode2.InstanceInTerminal, SourceModelIdSource.NhlDg);

            // The out parameters expose the construct's ends: the waveform enters at the read
            // node, the limits and range result belong to the primitive, and the coerced waveform
            // leaves the write node.
            waveformIn = propertyNode1.InstanceInTerminal;
            upperLimit = inRangeAndCoercePrim.UpperLimitTerminal;
            lowerLimit = inRangeAndCoercePrim.LowerLimitTerminal;
            coercedWaveform = propertyNode2.InstanceOutTerminal;
            inRange = inRangeAndCoercePrim.IsInRangeTerminal;
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            // This node is grouped with other InRangeAndCoerce nodes as an overload of one
            // operation.
            get { return LocalizationHelpers.NotLocalized("NI:InRangeAndCoerce"); }
        }

        public string OverloadGroupSubId
        {
            // The full type name tells this variant apart within the group.
            get { return typeof(WaveformInRangeAndCoercePluginNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // The terminal is matched by name against the static table. A name that is not in the
            // table makes First throw InvalidOperationException.
            return _sourceInfo.First(info => info.Name == terminal.Name).SideIndex;
        }

        #endregion IOverloadGroup
    }
}
