/*
 * Splits a complex analog waveform into magnitude and angle waveforms by decomposing into
 * lower-level diagram code before semantic analysis. Create fixes the terminal order as the
 * complex input, then the "r" output, then the "theta" output, and the accessors read Terminals by
 * those positions. Type propagation lives in TypePropagationHelperAsync, which the
 * real-and-imaginary node shares; it picks the output waveform precision from the input.
 * DecomposeAsync asks for nested indexing loops sized by the input's array rank, then builds the
 * per-waveform code inside them: a property node reads the waveform data into
 * ComplexToPolarPrimitive, and the results are written into two waveforms made by coercing the
 * input.
 */
namespace NationalInstruments.VI.Dfir
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using NationalInstruments.CommonModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir.Plugin;
    using Dfir = NationalInstruments.Dfir;
    using SourceModelIdSource = NationalInstruments.Dfir.SourceModelIdSource;
    using Direction = NationalInstruments.Dfir.Direction;

    /// <summary>
    /// Converts a complex analog waveform into rho and theta format (polar coordinates).
    /// </summary>
    public sealed class WaveformComplexToPolarNode : Dfir.Plugin.PluginNode, Dfir.IOverloadGroup
    {
        
        /// <summary>
        /// Name given to the input terminal in Create.
        /// </summary>
        internal const string ComplexTerminalIdentifier = "z";
        private WaveformComplexToPolarNode(Dfir.Node parentNode, Dfir.Plugin.PluginNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        private WaveformComplexToPolarNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfos) : base(parentNode, terminalInfos)
        { }
        
        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            return new WaveformComplexToPolarNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a <see cref="WaveformComplexToPolarNode"/> in the specified diagram.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> in which to create the node.</param>
        public static WaveformComplexToPolarNode Create(Dfir.Diagram diagram)
        {
            // The order of this array is the terminal order that ComplexInTerminal, RhoTerminal
            // and ThetaTerminal index into, so reordering it changes which terminal each accessor
            // returns.
            CommonPluginNodeTerminalInfo[] terminalInfos = new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // These are only the starting types (complex double in, double waveforms out);
                    // DoTypePropagationAsync replaces them from whatever is wired to the input.
                    DataType = SolvaNia.ComplexDoubleAnalogWaveform,
                    Direction = Direction.Input,
                    Name = ComplexTerminalIdentifier,
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    Direction = Direction.Output,
                    Name = "r",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    Direction = Direction.Output,
                    Name = "theta",
                }
            };
            return new WaveformComplexToPolarNode(diagram, terminalInfos);
        }
       
        #region Node Accessors

        /// <summary>
        /// Gets the complex waveform input terminal.
        /// </summary>       
        public Dfir.Terminal ComplexInTerminal => Terminals[0];

        /// <summary>
        /// Gets the rho output terminal.
        /// </summary>
        public Dfir.Terminal RhoTerminal => Terminals[1];

        /// <summary>
        /// Gets the theta output terminal.
        /// </summary>
        public Dfir.Terminal ThetaTerminal => Terminals[2];
        #endregion

        /// <inheritdoc />
        public override Dfir.Plugin.DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always asks for decomposition before semantic analysis, whatever the target info
            // says.
            return Dfir.Plugin.DecomposeStrategy.BeforeSemanticAnalysis;
        }
        
        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return TypePropagationHelperAsync(this);
        }
        
        /// <summary>
        /// Works on any plugin node that has its input at InputTerminals[0] and at least two
        /// outputs at OutputTerminals[0] and [1], which is how the real-and-imaginary node reuses
        /// it. For waveform inputs, both outputs always get the same type.
        /// </summary>
        internal static Task TypePropagationHelperAsync(Dfir.Plugin.PluginNode node)
        {
            // Get the input type and make sure it's connected.
            Dfir.Terminal inputTerminal = node.InputTerminals[0];
            SemanticAnalysisTools.TestRequiredTerminalConnected(inputTerminal);

            // Pull input types across the graph to see if there's already a non-default connected to the node.
            SemanticAnalysisTools.PullInputTypes(node);

            // An even more specific type on the input may have been given to the node by this point
            ValriTor inputElementType = inputTerminal.DataType.GetElementTypeIfArray();
            ValriTor outputElementType;
            if (!inputElementType.IsAnalogWaveform())
            {
                // A non-waveform input gets no waveform typing here; SetTerminalTypes is called,
                // and the method returns before the output types below are set.
                node.SetTerminalTypes();
                return AsyncHelpers.CompletedTask;
            }
            else if (inputElementType.IsComplexDoubleAnalogWaveform())
            {
                // Complex inputs keep their type and only choose the output precision: complex
                // double gives double outputs, and complex single gives single outputs.
                outputElementType = SolvaNia.DoubleAnalogWaveform;
            }
            else if (inputElementType.IsComplexSingleAnalogWaveform())
            {
                outputElementType = SolvaNia.SingleAnalogWaveform;
            }
            else if (inputElementType.IsSingleAnalogWaveform())
            {
                // A real single waveform input is retyped to complex single, with the old input
                // type as array template, and the outputs become single waveforms.
                outputElementType = SolvaNia.SingleAnalogWaveform;
                inputTerminal.DataType = SolvaNia.ComplexSingleAnalogWaveform.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
            }
            else
            {
                // Every other analog waveform kind, such as a real double waveform, falls through
                // to a complex double input and double outputs.
                outputElementType = SolvaNia.DoubleAnalogWaveform;
                inputTerminal.DataType = SolvaNia.ComplexDoubleAnalogWaveform.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
            }

            // The outputs are templated on inputTerminal.DataType after any retyping above. For
            // example, a complex single input yields single waveforms on both rho and theta.
            node.OutputTerminals[0].DataType = outputElementType.MakeArrayUsingEphemeralFromTemplate(inputTerminal.DataType);
            node.OutputTerminals[1].DataType = node.OutputTerminals[0].DataType;

            return AsyncHelpers.CompletedTask;
        }
        
        /// <inheritdoc/>
        public override Task DecomposeAsync(Dfir.Diagram diagram,
            Dfir.DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            
            // With neither output wired, nothing is scripted and no terminal is associated.
            if (!RhoTerminal.IsConnected && !ThetaTerminal.IsConnected) return AsyncHelpers.CompletedTask;
            
            // The input's array rank is passed to CreateNestedIndexingForLoops, which sets up the
            // loops that the per-waveform code below is placed in.
            int rank = ComplexInTerminal.DataType.GetRankIfArray();
            
            var outTerminals = new Dfir.Terminal[3];
            var inTerminals = new Dfir.Terminal[3];

            // diagram is replaced by the diagram the helper returns, and every node below is
            // created there; the out arguments replace the arrays allocated just above.
            diagram = WaveformNodeHelpers.CreateNestedIndexingForLoops(diagram, rank, 1, 2, out outTerminals, out inTerminals);

            
            // One read property node exposes the input waveform's data, and two write property
            // nodes set data on the output waveforms; each uses PropertyItems[0] as its data item.
            Dfir.PropertyNode inProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Read);
            Dfir.PropertyNode rhoProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);
            Dfir.PropertyNode thetaProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);
            
            Dfir.ComplexToPolarPrimitive waveformComplexToPolar = Dfir.ComplexToPolarPrimitive.Create(diagram);
            // The coercion converts the input element type to the rho element type. Its output
            // becomes the instance of both write property nodes, so rho and theta each start from
            // the coerced input waveform before their data is written.
            Dfir.CoercionNode coerce = Dfir.CoercionNode.Create(diagram,
                ComplexInTerminal.DataType.GetElementTypeIfArray(),
                RhoTerminal.DataType.GetElementTypeIfArray());

            // Data path: the read item feeds the primitive's complex input, and the primitive's
            // rho and theta results feed the two write items.
            Dfir.WiringHelpers.WireTogether(inProperty.PropertyItems[0].Terminal, waveformComplexToPolar.ComplexInTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(rhoProperty.PropertyItems[0].Terminal, waveformComplexToPolar.RhoTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(thetaProperty.PropertyItems[0].Terminal, waveformComplexToPolar.ThetaTerminal, SourceModelIdSource.NoSourceModelId);

            // Instance path: the read node passes its waveform through the coercion to both write
            // nodes.
            Dfir.WiringHelpers.WireTogether(inProperty.InstanceOutTerminal, coerce.InputTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(coerce.OutputTerminal, rhoProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(coerce.OutputTerminal, thetaProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // When the helper hands back no loop terminals, the outer terminals map straight onto
            // the property nodes' instance terminals.
            if (outTerminals is null)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ComplexInTerminal.Identifier, inProperty.InstanceInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(RhoTerminal.Identifier, rhoProperty.InstanceOutTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(ThetaTerminal.Identifier, thetaProperty.InstanceOutTerminal);
            }
            else
            {
                // Otherwise the outer terminals map onto the loop terminals by position (0 for the
                // input, 1 for rho, 2 for theta), and the matching inTerminals are wired to the
                // property nodes inside the loops.
                terminalAssociator.AssociateTerminalByIdentifier(ComplexInTerminal.Identifier, outTerminals[0]);
                terminalAssociator.AssociateTerminalByIdentifier(RhoTerminal.Identifier, outTerminals[1]);
                terminalAssociator.AssociateTerminalByIdentifier(ThetaTerminal.Identifier, outTerminals[2]);

                Dfir.WiringHelpers.WireTogether(inTerminals[0], inProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
                Dfir.WiringHelpers.WireTogether(inTerminals[1], rhoProperty.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);
                Dfir.WiringHelpers.WireTogether(inTerminals[2], thetaProperty.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public string OverloadGroup { get { return "NI:ComplexToPolar"; } }

        /// <inheritdoc/>
        public string OverloadGroupSubId { get { return typeof(WaveformComplexToPolarNode).ToString(); } }

        /// <inheritdoc/>
        public Dfir.Node OriginalNode { get; set; }

        /// <inheritdoc/>
        NationalInstruments.CommonModel.SideIndex Dfir.IOverloadGroup.GetSideIndexFromTerminal(Dfir.Terminal terminal)
        {
            // Explicit interface implementation that only forwards to the base class's
            // GetSideIndexFromTerminal.
            return base.GetSideIndexFromTerminal(terminal);
        }

    }
}
