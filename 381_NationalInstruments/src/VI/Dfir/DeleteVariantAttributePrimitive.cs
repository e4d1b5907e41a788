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
    /// Node that deletes an attribute off a variant, returning the rest.
    /// </summary>
    public sealed class DeleteVariantAttributePrimitive : PluginNode
    {
        /// <summary>
        /// The unique resource id of this node
        /// </summary>
        public static readonly int StaticResourceId = 8206;

        /// <summary>
        /// Terminals are built from the shared static table, so every instance has the same six
        /// terminals in the same order.
        /// </summary>
        private DeleteVariantAttributePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        private DeleteVariantAttributePrimitive(Diagram newParentDiagram,
            DeleteVariantAttributePrimitive nodeToCopy,
            NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating the node and updating the diagram.
        /// </summary>
        /// <param name="diagram">Diagram on which this node is created</param>
        /// <returns>New node</returns>
        public static DeleteVariantAttributePrimitive Create(Diagram diagram)
        {
            return new DeleteVariantAttributePrimitive(diagram);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new DeleteVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The error out Terminal. 
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];
        /// <summary>
        /// The found Terminal. 
        /// </summary>
        public Terminal FoundTerminal => Terminals[1];
        /// <summary>
        /// The variant out Terminal. 
        /// </summary>
        public Terminal VariantOutTerminal => Terminals[2];
        /// <summary>
        /// The error in Terminal. 
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];
        /// <summary>
        /// The name Terminal. 
        /// </summary>
        public Terminal NameTerminal => Terminals[4];
        /// <summary>
        /// The variant Terminal. 
        /// </summary>
        public Terminal VariantTerminal => Terminals[5];

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DuringCompilation;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Replaces this node with the legacy native primitive for the same resource id. The
            // work is synchronous, so an already completed task is returned.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The resource Id for the specific primitive node. 
        /// Routines use this resource Id to determine what type of node this is.
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Entry order fixes terminal order, so entry i backs Terminals[i] in the properties above,
        /// from error out at 0 to variant at 5. This class does not override type propagation, so
        /// the types given here are the ones the terminals carry.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =
            new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("error out",0,3, false, true, false, false, false, false, false, PFTypes.Error),
                new TypeSpecificTerminalData("found",2,0, false, true, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("variant out",3,5, false, true, false, false, false, false, false, PFTypes.Variant),
                new TypeSpecificTerminalData("error in",4,0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData("name (all attributes)",6,0, true, true, false, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData("variant",7,0, true, false, true, false, false, true, false, PFTypes.Variant),
            };
        
        /// <summary>
        /// This must stay declared after _terminalData. Static initializers run in text order, so
        /// declaring it first would hand a null list to the constructor. The 8206 here repeats
        /// StaticResourceId, so change both together.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = 
            new TypeSpecificPrimitiveData(PrimitiveProc.Legacy, 62, "Delete Variant Attribute", 8206, 6, 3, 3, 4812, 12, 0, false, _terminalData, true, false, false);

        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;
        
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside the terminal list before indexing it.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof (index));
            return _terminalData[index];
        }

        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
    }
}
