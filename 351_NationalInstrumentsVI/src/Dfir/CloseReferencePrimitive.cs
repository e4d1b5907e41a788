/*
 * Declares the terminals and the reference type check of a diagram primitive that takes an error
 * cluster and a reference and outputs an error cluster. A static terminal table gives every
 * instance the same three terminals, with VIReference as the declared reference type. During type
 * propagation, the reference input takes the wired type only when IsValidInputToCloseReference
 * accepts it. That check accepts VI references, application refnums, component refnums, control
 * references, and arrays of any dimension whose elements are one of these.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.PanelCommon.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A primitive for the close reference node in diagram.
    /// </summary>
    public sealed class CloseReferencePrimitive : PluginPrimitiveNode
    {
        #region Private
        /// <summary>
        /// Private so instances are made through Create; the terminals always come from the shared
        /// static table.
        /// </summary>
        private CloseReferencePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private CloseReferencePrimitive(Diagram newParentDiagram, CloseReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {

        }

        #endregion

        #region Public members

        //static
        /// <summary>
        /// Factory method for creation.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>A constructed node.</returns>
        public static CloseReferencePrimitive Create(Diagram diagram)
        {
            return new CloseReferencePrimitive(diagram);
        }

        //nonstatic

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[1];

        /// <summary>
        /// The refnum in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[2];

        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling | 
                                                                RuntimeBehaviorFlags.NodeMayModifyErrorWireDataUpstream;

        #endregion


        /// <summary>
        /// Subclasses must implement a way of copying themselves.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy this node into.</param>
        /// <param name="copyInfo">Copy info to use when copying node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Diagram; any other Node type throws
            // InvalidCastException.
            return new CloseReferencePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Passes a predicate rather than a fixed type, so several reference kinds, and arrays
            // of them, are accepted on the same terminal.
            SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, IsValidInputToCloseReference);
        }

        private bool IsValidInputToCloseReference(ValriTor inputReferenceType)
        {
            // Example: a 2-D array of control references fails the direct check but passes the
            // array check, because the element test is applied for any number of dimensions.
            return IsReferenceTypeSupportedByCloseReference(inputReferenceType) ||
                inputReferenceType.IsArrayOfTypeAnyDimensions(type => IsReferenceTypeSupportedByCloseReference(type));
        }

        private bool IsReferenceTypeSupportedByCloseReference(ValriTor referenceType)
        {
            // Matching any one of the four reference kinds is enough.
            return referenceType.IsVIReference() ||
                referenceType.IsApplicationRefnum() ||
                referenceType.IsComponentRefnum() ||
                referenceType.IsControlReference();
        }

        /// <summary>
        /// Shared by all instances; the array order fixes the indices behind ErrorOutTerminal (0),
        /// ErrorInTerminal (1) and ReferenceInTerminal (2).
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
        new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction=Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = " reference",
                Direction = Direction.Input,
                Usage=TerminalUsage.Reference,
                DataType = DfirTypes.VIReference,
            }
        };
    }
}
