/*
 * Defines a compiler node that sets a named attribute on a variant. Its seven terminals are built
 * from one static table and read by fixed index. Both constructors are private, so nodes come only
 * from Create or CopyNodeInto. During compilation DecomposeAsync replaces the node with a legacy
 * primitive built from the same terminal table and primitive data. Type propagation runs the base
 * pass and then applies PullInputType to the value terminal, whose table entry is Void.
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
    /// Node that adds an attribute to a variant.
    /// </summary>
    public sealed class SetVariantAttributePrimitive : PluginNode
    {
        /// <summary>
        /// The unique resource id of this node
        /// </summary>
        public static readonly int StaticResourceId = 8204;

        /// <summary>
        /// Builds the terminals from _terminalData, so the terminal at each index takes the name
        /// and type of the list entry at the same position.
        /// </summary>
        private SetVariantAttributePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copy constructor reached only through CopyNodeInto; the base class performs the copy
        /// into the new parent diagram.
        /// </summary>
        private SetVariantAttributePrimitive(Diagram newParentDiagram,
            SetVariantAttributePrimitive nodeToCopy,
            NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating the node and updating the diagram.
        /// </summary>
        /// <param name="diagram">Diagram on which this node is created</param>
        /// <returns>New node</returns>
        public static SetVariantAttributePrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this factory and CopyNodeInto are the only ways to
            // obtain a node.
            return new SetVariantAttributePrimitive(diagram);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new SetVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// The variant out Terminal. 
        /// </summary>
        public Terminal VariantOutTerminal => Terminals[2];
        /// <summary>
        /// The error in Terminal. 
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
        /// The variant Terminal. 
        /// </summary>
        public Terminal VariantTerminal => Terminals[6];

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The target info is not consulted, so decomposition happens during compilation for
            // every target.
            return DecomposeStrategy.DuringCompilation;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Replaces this node with a legacy primitive described by the same primitive data,
            // terminal table and resource id. The work is synchronous, so an already completed
            // task is returned.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The resource Id for the specific primitive node. 
        /// Routines use this resource Id to determine what type of node this is.
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Entry order must match the indices used by the terminal properties. For example, entry 4
        /// is "value" and ValueTerminal reads Terminals[4], so reordering the list changes which
        /// terminal each property returns.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =
            new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("error out",0,3, false, true, false, false, false, false, false, PFTypes.Error),
                new TypeSpecificTerminalData("replaced",2,0, false, true, false, false, false, false, false, PFTypes.Boolean),
                new TypeSpecificTerminalData("variant out",3,6, false, true, false, false, false, false, false, PFTypes.Variant),
                new TypeSpecificTerminalData("error in",4,0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData("value",5,0, true, false, true, false, false, false, false, PFTypes.Void),
                new TypeSpecificTerminalData("name",6,0, true, false, true, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData("variant",7,0, true, false, true, false, false, true, false, PFTypes.Variant),
            };
        
        /// <summary>
        /// Declared after _terminalData because static field initializers run in textual order.
        /// Moved above it, this constructor call would receive a null list.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = 
            new TypeSpecificPrimitiveData(PrimitiveProc.Legacy, 60, "Set Variant Attribute", 8204, 7, 4, 3, 4812, 12, 0, false, _terminalData, true, false, false);
        
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;
        
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside the list before it is read. For these seven entries the
            // valid values are 0 through 6.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof (index));
            return _terminalData[index];
        }

        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Instance wrapper over the static lookup, so every node of this type shares one
            // table.
            return GetStaticTypeSpecificTerminalData(index);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass completes before the value terminal is handled, so the step below sees
            // its results.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The table gives the value terminal the Void type, so its type is not fixed by the
            // table and is set here through PullInputType.
            SemanticAnalysisTools.PullInputType(ValueTerminal);
        }
    }
}
