using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// PublishEndpointNode created when writing to DC Endpoint
    /// </summary>
    public class PublishEndpointNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// The name of the tagged terminal for 'name in'
        /// </summary>
        public const string NameTerminalName = "Name";

        /// <summary>
        /// The name of the tagged terminal for 'scope in'
        /// </summary>
        public const string ScopeTerminalName = "Scope";

        /// <summary>
        /// The name of the tagged terminal for 'allow remote writes'
        /// </summary>
        public const string AllowRemoteWritesTerminalName = "arw";

        /// <summary>
        /// Constructs a PublishEndpointNode.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="Node" /> to act as a parent of this newly created node.
        /// </param>
        protected PublishEndpointNode(Node parent)
            : base(parent)
        {
            // Creation order fixes the indexes the properties below read: RefIn is Terminals[2],
            // RefOut [3], Name [4], Scope [5] and arw [6]. Reordering or inserting a terminal here
            // breaks those properties.
            CreateTerminal(ReferenceInTerminalName, Direction.Input,
                DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
            CreateTerminal(ReferenceOutTerminalName, Direction.Output,
                DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
            CreateTerminal(NameTerminalName, Direction.Input, PFTypes.String);
            CreateTerminal(ScopeTerminalName, Direction.Input, PFTypes.UInt16);
            CreateTerminal(AllowRemoteWritesTerminalName, Direction.Input, PFTypes.Boolean);
        }

        /// <summary>
        /// Constructs a copy of a PublishEndpointNode.
        /// </summary>
        /// <param name="parentNode">The parent node that this new node will be inserted into.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="nodeCopyInfo">An object that contains information needed to copy
        /// nodes within a <see cref="IDataflowGraphComponent" /> inside Dataflow.</param>
        protected PublishEndpointNode(Node parentNode, PublishEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The static factory method for creating a new PublishEndpointNode.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <returns>A new PublishEndpointNode.</returns>
        public static PublishEndpointNode Create(Diagram diagram)
        {
            return new PublishEndpointNode(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PublishEndpointNode(newParentNode, this, copyInfo);
        }

        #region Base Overrides

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Type propagation is not supported and throws, so the terminal types must already be
            // final when the node is created.
            throw new NotImplementedException("Type prop should not be called on nodes that resulted from decomposition");
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // On desktop and real-time targets the node is always replaced by the publish
            // primitive. On any other target it is never decomposed.
            if (DataCommsCompilerUtilities.IsDesktopOrRealtimeCompiler(targetInfo))
            {
                return DecomposeStrategy.Always;
            }

            return DecomposeStrategy.Never;
        }

        /// <inheritdoc />
        public override async Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The primitive is typed from RefIn's current data type, so RefIn must carry its final
            // endpoint type before decomposition runs.
            var primitive = PublishEndpointPrimitiveWrapper.Create(diagram, RefIn.DataType,
                await diagram.GetScopeDataTypeAsync());

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, primitive.RefInTerm);
            // The primitive has no reference output, so the node's reference out is the same
            // reference that came in.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);

            // An unwired error in gets a default-valued constant, so the primitive's error input
            // is always driven.
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(GetTerminalByName(ErrorInTerminalName), primitive.ErrorInTerm, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, primitive.ErrorOutTerm);

            terminalAssociator.AssociateTerminalByIdentifier(NameTerminalName, primitive.NameInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ScopeTerminalName, primitive.ScopeInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(AllowRemoteWritesTerminalName, primitive.AllowRemoteWritesInTerm);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The terminal for the reference in.
        /// </summary>
        public Terminal RefIn
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The terminal for the reference out.
        /// </summary>
        public Terminal RefOut
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The terminal for the name.
        /// </summary>
        public Terminal NameTerm
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The terminal for the scope.
        /// </summary>
        public Terminal ScopeTerm
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// The terminal for allow remote writes.
        /// </summary>
        public Terminal AllowRemoteWritesTerm
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// The data type of the published endpoint element
        /// </summary>
        public ValriTor ElementDataType
        {
            get
            {
                // The element type is read from RefIn's reference type, so it changes whenever
                // RefIn is retyped.
                return RefIn.DataType.GetReferenceElementType();
            }
        }

        /// <summary>
        /// The name of the data comms endpoint stored on <see cref="NameTerm" />.
        /// </summary>
        public string Name
        {
            get
            {
                string name;
                // Returns null when NameTerm is not sourced by a constant, for example when the
                // name is computed at run time. An empty constant string returns the empty string,
                // not null.
                if (!TryGetValueOnSourceConstant<string>(NameTerm, out name))
                {
                    return null;
                }

                return name;
            }
        }

        #endregion
    }
}
