/*
 * Splits a complex analog waveform into its real and imaginary waveforms, following the same
 * pattern as the polar node. Create fixes the terminal order as input "x + iy", then output "x",
 * then output "y", and the accessors index Terminals by those positions. Type propagation reuses
 * WaveformComplexToPolarNode.TypePropagationHelperAsync, so both outputs get the same
 * precision-matched real waveform type. DecomposeAsync runs before semantic analysis. It builds
 * nested indexing loops, a read property node feeding ComplexToRealAndImaginaryPrimitive, and two
 * write property nodes whose waveform instances come from coercing the input.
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
    using Dfir = NationalInstruments.Dfir;
    using SourceModelIdSource = NationalInstruments.Dfir.SourceModelIdSource;
    using Direction = NationalInstruments.Dfir.Direction;

    /// <summary>
    /// Converts a complex analog waveform into real and imaginary components.
    /// </summary>
    public sealed class WaveformComplexToRealAndImaginaryNode : Dfir.Plugin.PluginNode, Dfir.IOverloadGroup
    {
        private WaveformComplexToRealAndImaginaryNode(Dfir.Node parentNode, Dfir.Plugin.PluginNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        private WaveformComplexToRealAndImaginaryNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfos) : base(parentNode, terminalInfos)
        { }
        
        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            return new WaveformComplexToRealAndImaginaryNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a <see cref="WaveformComplexToRealAndImaginaryNode"/> in the specified diagram.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> in which to create the node.</param>
        public static WaveformComplexToRealAndImaginaryNode Create(Dfir.Diagram diagram)
        {
            // The array order is the terminal order behind ComplexInTerminal, RealTerminal and
            // ImaginaryTerminal, so it must stay input, real, imaginary.
            CommonPluginNodeTerminalInfo[] terminalInfos = new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // These are only the starting types; type propagation replaces them from the
                    // wired input.
                    DataType = SolvaNia.ComplexDoubleAnalogWaveform,
                    Direction = Direction.Input,
                    Name = "x + iy",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    Direction = Direction.Output,
                    Name = "x",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    Direction = Direction.Output,
                    Name = "y",
                }
            };
            return new WaveformComplexToRealAndImaginaryNode(diagram, terminalInfos);
        }
       
        #region Node Accessors

        /// <summary>
        /// Gets the complex waveform input terminal.
        /// </summary>       
        public Dfir.Terminal ComplexInTerminal => Terminals[0];

        /// <summary>
        /// Gets the real output terminal.
        /// </summary>
        public Dfir.Terminal RealTerminal => Terminals[1];

        /// <summary>
        /// Gets the imaginary output terminal.
        /// </summary>
        public Dfir.Terminal ImaginaryTerminal => Terminals[2];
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
            // The shared helper works through InputTerminals[0] and OutputTerminals[0] and [1].
            // For example, a complex single input gives single waveforms on x and y, and a real
            // double input is retyped to complex double with double outputs.
            return WaveformComplexToPolarNode.TypePropagationHelperAsync(this);
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Dfir.Diagram diagram,
            Dfir.DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            
            // With neither x nor y wired, nothing is scripted and no terminal is associated.
            if (!RealTerminal.IsConnected && !ImaginaryTerminal.IsConnected) return AsyncHelpers.CompletedTask;
            
            // The input's array rank is what the nested loop helper below receives.
            int rank = ComplexInTerminal.DataType.GetRankIfArray();
            
            var outTerminals = new Dfir.Terminal[3];
            var inTerminals = new Dfir.Terminal[3];

            // diagram now refers to the diagram the helper returns, so every node below is created
            // there.
            diagram = WaveformNodeHelpers.CreateNestedIndexingForLoops(diagram, rank, 1, 2, out outTerminals, out inTerminals);
            
            // The read node exposes the input waveform's data, and the two write nodes set data on
            // the x and y waveforms through PropertyItems[0].
            Dfir.PropertyNode inProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Read);
            Dfir.PropertyNode realProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);
            Dfir.PropertyNode imaginaryProperty = WaveformNodeHelpers.CreateWaveformPropertyNode(diagram, NIFieldAccessPolicies.Write);
            
            Dfir.ComplexToRealAndImaginaryPrimitive waveformComplexToRealAndImaginary = Dfir.ComplexToRealAndImaginaryPrimitive.Create(diagram);
            
            // The coercion turns the input waveform element type into the real output element
            // type; the coerced waveform serves as the instance that both write nodes modify.
            Dfir.CoercionNode coerce = Dfir.CoercionNode.Create(diagram,
                ComplexInTerminal.DataType.GetElementTypeIfArray(),
                RealTerminal.DataType.GetElementTypeIfArray());

            // Data path: the input data goes into the primitive, and its real and imaginary
            // results are written into the two output waveforms.
            Dfir.WiringHelpers.WireTogether(inProperty.PropertyItems[0].Terminal, waveformComplexToRealAndImaginary.ComplexInTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(realProperty.PropertyItems[0].Terminal, waveformComplexToRealAndImaginary.RealTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(imaginaryProperty.PropertyItems[0].Terminal, waveformComplexToRealAndImaginary.ImaginaryTerminal, SourceModelIdSource.NoSourceModelId);

            // Instance path: one coerced waveform is wired to both write nodes, so x and y start
            // from the same converted input.
            Dfir.WiringHelpers.WireTogether(inProperty.InstanceOutTerminal, coerce.InputTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(coerce.OutputTerminal, realProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            Dfir.WiringHelpers.WireTogether(coerce.OutputTerminal, imaginaryProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);

            // When the helper hands back no loop terminals, the outer terminals map directly onto
            // the property nodes.
            if (outTerminals is null)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ComplexInTerminal.Identifier, inProperty.InstanceInTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(RealTerminal.Identifier, realProperty.InstanceOutTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(ImaginaryTerminal.Identifier, imaginaryProperty.InstanceOutTerminal);
            }
            else
            {
                // Otherwise the outer terminals map onto the loop terminals at positions 0, 1 and
                // 2, and the inner loop terminals at the same positions are wired to the property
                // nodes.
                terminalAssociator.AssociateTerminalByIdentifier(ComplexInTerminal.Identifier, outTerminals[0]);
                terminalAssociator.AssociateTerminalByIdentifier(RealTerminal.Identifier, outTerminals[1]);
                terminalAssociator.AssociateTerminalByIdentifier(ImaginaryTerminal.Identifier, outTerminals[2]);

                Dfir.WiringHelpers.WireTogether(inTerminals[0], inProperty.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
                Dfir.WiringHelpers.WireTogether(inTerminals[1], realProperty.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);
                Dfir.WiringHelpers.WireTogether(inTerminals[2], imaginaryProperty.InstanceOutTerminal, SourceModelIdSource.NoSourceModelId);
            }
                        
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public string OverloadGroup { get { return "NI:ComplexToRealAndImaginary"; } }

        /// <inheritdoc/>
        public string OverloadGroupSubId { get { return typeof(WaveformComplexToRealAndImaginaryNode).ToString(); } }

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
