/*
 * Defines a compiler node that sets a named attribute on a waveform. Its seven terminals are built
 * from one static table and read by fixed index. Both constructors are private, so nodes come only
 * from Create or CopyNodeInto, and during compilation DecomposeAsync replaces the node with a
 * legacy primitive built from the same data. Type propagation runs the base pass, applies
 * PullInputType to the value terminal and then picks the waveform input's type. That type is
 * copied to the waveform output, so after propagation both terminals carry the same type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node that adds an attribute to a waveform.
    /// </summary>
    public sealed class SetWaveformAttributePrimitive : PluginNode
    {
        /// <summary>
        /// The unique resource id of this node
        /// </summary>
        public static readonly int StaticResourceId = 8207;

        /// <summary>
        /// Builds the terminals from _terminalData, so each terminal index takes the name and type
        /// of the list entry at that position.
        /// </summary>
        private SetWaveformAttributePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base class copies the node into the new
        /// parent diagram.
        /// </summary>
        private SetWaveformAttributePrimitive(Diagram newParentDiagram,
            SetWaveformAttributePrimitive nodeToCopy,
            NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating the node and updating the diagram.
        /// </summary>
        /// <param name="diagram">Diagram on which this node is created</param>
        /// <returns>New node</returns>
        public static SetWaveformAttributePrimitive Create(Diagram diagram)
        {
            // The only public way to create a node, since both constructors are private.
            return new SetWaveformAttributePrimitive(diagram);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the new parent is not a Diagram.
            return new SetWaveformAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The error out Terminal. 
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];
        /// <summary>
        /// The replaced Terminal. 
        /// </summary>
        public Terminal ReplacedTerminal => Terminals[1];
        /// <summary>
        /// The waveform out Terminal. 
        /// </summary>
        public Terminal WaveformOutTerminal => Terminals[2];
        /// <summary>
        /// The error in (no error) Terminal. 
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];
        /// <summary>
        /// The value Terminal. 
        /// </summary>
        public Terminal ValueTerminal => Terminals[4];
        /// <summary>
        /// The name Terminal. 
        /// </summary>
        public Terminal NameTerminal => Terminals[5];
        /// <summary>
        /// The waveform Terminal. 
        /// </summary>
        public Terminal WaveformTerminal => Terminals[6];

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The target info is ignored, so this node is decomposed during compilation for every
            // target.
            return DecomposeStrategy.DuringCompilation;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Replaces the node with a legacy primitive built from the same primitive data,
            // terminal table and resource id. Nothing is awaited, so a completed task is returned.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The resource Id for the specific primitive node. 
        /// Routines use this resource Id to determine what type of node this is.
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Order must match the terminal properties' indices. For example, entry 6 is "waveform"
        /// and WaveformTerminal reads Terminals[6]. The DoubleAnalogWaveform types listed here are
        /// only starting types that DoTypePropagationAsync can replace.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =
            new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("error out",0,3, false, true, false, false, false, false, false, PFTypes.Error),
                new TypeSpecificTerminalData("replaced",2,0, false, true, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("waveform out",3,6, false, true, false, false, false, false, false, PFTypes.DoubleAnalogWaveform),
                new TypeSpecificTerminalData("error in (no error)",4,0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData("value",5,0, true, false, true, false, false, false, false, PFTypes.Variant),
                new TypeSpecificTerminalData("name",6,0, true, false, true, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData("waveform",7,0, true, false, true, false, false, true, false, PFTypes.DoubleAnalogWaveform),
            };
        
        /// <summary>
        /// Must stay below _terminalData, because static initializers run in textual order and an
        /// earlier position would pass a null list.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = 
            new TypeSpecificPrimitiveData(PrimitiveProc.Legacy, 63, "Set Waveform Attribute", 8207, 7, 4, 3, 4812, 12, 0, false, _terminalData, true, false, false);

        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;
        
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;
        
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Checks the index against the list before reading it; with seven entries only 0
            // through 6 pass.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof (index));
            return _terminalData[index];
        }
        
        /// <summary>
        /// Delegates to the static lookup, so every node of this type reads the same table.
        /// </summary>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Read before the base pass so the input's type from before this propagation is kept.
            // It is used below only when no waveform-typed source is wired.
            bool inputWasDigitalWaveform = WaveformTerminal.DataType.IsDigitalWaveform();

            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The value entry is Variant in the table; PullInputType is applied to it only after
            // the base pass has finished.
            SemanticAnalysisTools.PullInputType(ValueTerminal);

            // A wired source whose type is a waveform takes precedence. For example, a wired
            // digital waveform makes the input digital even though the table lists
            // DoubleAnalogWaveform.
            if (WaveformTerminal.IsConnected && WaveformTerminal.ConnectedTerminal.DataType.IsWaveform())
            {
                WaveformTerminal.DataType = WaveformTerminal.ConnectedTerminal.DataType;
            }
            else if(inputWasDigitalWaveform)
            {
                // Reached when no waveform-typed source is wired but the input was digital before
                // this pass, so it stays digital. In every other case the type left by the base
                // pass stands.
                WaveformTerminal.DataType = PFTypes.DigitalWaveform;
            }

            // The output always copies the chosen input type. For example, a digital input gives a
            // digital output, replacing the DoubleAnalogWaveform type listed for "waveform out".
            WaveformOutTerminal.DataType = WaveformTerminal.DataType;
        }
    }
}
