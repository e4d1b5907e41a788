using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Written new (the VI model's placeholder tunnel builds it; no part declared it): the compiled form of a tunnel that
    /// could not be converted, on a <see cref="PlaceholderStructure"/>. It keeps the tunnel's terminals, so the wires around
    /// it stay typed, and reports the tunnel (its original name and description) with an error, as
    /// <see cref="PlaceholderNode"/> does for a node. A tunnel whose terminals are siblings (it passes values from one frame
    /// of a sequence to the next) is built as two: this one, whose inner terminals take the values in the first frame and
    /// whose outer terminals give them out, and its <see cref="Sibling"/> in the next frame, which takes them on its outer
    /// terminals and gives them to that frame's diagram.
    /// </summary>
    public class PlaceholderTunnel : BorderNode, ITypePropagationImplementation
    {
        /// <summary>Initializes a new fragment (no parent yet) with the terminals the infos describe.</summary>
        /// <param name="terminalInfos">The terminals: the outer ones first, then each diagram's inner ones.</param>
        /// <param name="originalNodeName">The name of the tunnel this one stands for.</param>
        /// <param name="description">The message attached to the error.</param>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="outerTerminalsCount">The number of outer terminals.</param>
        /// <param name="innerTerminalsPerDiagramCount">The number of inner terminals on each diagram.</param>
        /// <param name="isSibling">Whether the terminals are siblings (a frame-to-frame tunnel): the output infos are then
        /// the outer terminals, the input infos the inner ones, and a <see cref="Sibling"/> is made for the next frame.</param>
        protected PlaceholderTunnel(
            IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos,
            string originalNodeName,
            string description,
            SourceModel.Direction direction,
            int outerTerminalsCount,
            int innerTerminalsPerDiagramCount,
            bool isSibling)
            : base(null)
        {
            OriginalNodeName = originalNodeName;
            Description = description;
            var infos = terminalInfos.ToList();
            var dfirDirection = direction.ToDfirDirection();
            if (isSibling)
            {
                var outer = infos.Where(info => info.Direction == Direction.Output).ToList();
                var inner = infos.Where(info => info.Direction != Direction.Output).ToList();
                CreateTerminals(dfirDirection, outer, inner);
                Sibling = new PlaceholderTunnel(this, outer);
            }
            else
            {
                // The inner infos are each diagram's block in turn; the count per diagram is the tunnel's.
                CreateTerminals(dfirDirection, infos.Take(outerTerminalsCount).ToList(), infos.Skip(outerTerminalsCount).ToList());
                InnerTerminalsPerDiagramCount = innerTerminalsPerDiagramCount;
            }
        }

        // The sibling in the next frame: an input for each of the first one's outer (output) terminals, and an inner output
        // of the same type that gives the value to the frame's diagram. It reports no error of its own.
        private PlaceholderTunnel(PlaceholderTunnel first, IList<CommonPluginNodeTerminalInfo> outputs)
            : base(null)
        {
            OriginalNodeName = first.OriginalNodeName;
            Description = first.Description;
            IsSecondSibling = true;
            Sibling = first;
            CreateTerminals(Direction.Input, outputs, outputs);
        }

        /// <summary>Copy constructor.</summary>
        /// <param name="newParentStructure">The structure the copy goes on.</param>
        /// <param name="nodeToCopy">The node copied.</param>
        /// <param name="copyInfo">The copy's bookkeeping.</param>
        protected PlaceholderTunnel(Structure newParentStructure, PlaceholderTunnel nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            OriginalNodeName = nodeToCopy.OriginalNodeName;
            Description = nodeToCopy.Description;
            IsSecondSibling = nodeToCopy.IsSecondSibling;
            // As a sibling tunnel's copy: the link is kept when the sibling was copied in the same operation.
            Node mappingForOriginalSibling;
            if (nodeToCopy.Sibling != null && copyInfo.TryGetMappingFor(nodeToCopy.Sibling, out mappingForOriginalSibling))
            {
                Sibling = (PlaceholderTunnel)mappingForOriginalSibling;
                Sibling.Sibling = this;
            }
        }

        /// <summary>Gets the name of the tunnel this one stands for.</summary>
        public string OriginalNodeName { get; }

        /// <summary>Gets the message attached to the error.</summary>
        public string Description { get; }

        /// <summary>Gets the other half of a frame-to-frame tunnel (null for a tunnel whose terminals aren't siblings).</summary>
        public PlaceholderTunnel Sibling { get; private set; }

        private bool IsSecondSibling { get; }

        /// <summary>Creates a placeholder tunnel.</summary>
        /// <param name="parentStructure">The structure (null: the builder places the fragment).</param>
        /// <param name="terminalInfos">The terminals: the outer ones first, then each diagram's inner ones.</param>
        /// <param name="originalNodeName">The name of the tunnel this one stands for.</param>
        /// <param name="description">The message attached to the error.</param>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="nestedDiagramCount">The number of diagrams of the structure the tunnel was on.</param>
        /// <param name="outerTerminalsCount">The number of outer terminals.</param>
        /// <param name="innerTerminalsPerDiagramCount">The number of inner terminals on each diagram.</param>
        /// <param name="isInput">Whether the terminals are siblings (see <see cref="Sibling"/>).</param>
        /// <returns>The tunnel.</returns>
        public static PlaceholderTunnel Create(
            Structure parentStructure,
            IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos,
            string originalNodeName,
            string description,
            SourceModel.Direction direction,
            int nestedDiagramCount,
            int outerTerminalsCount,
            int innerTerminalsPerDiagramCount,
            bool isInput)
        {
            var tunnel = new PlaceholderTunnel(terminalInfos, originalNodeName, description, direction, outerTerminalsCount, innerTerminalsPerDiagramCount, isInput);
            tunnel.ReparentIfGiven(parentStructure);
            return tunnel;
        }

        /// <summary>Places the fragment on the structure when one is given.</summary>
        /// <param name="parentStructure">The structure, or null.</param>
        protected void ReparentIfGiven(Structure parentStructure)
        {
            if (parentStructure != null)
            {
                ReparentNodeInto(parentStructure);
            }
        }

        private void CreateTerminals(Direction direction, IList<CommonPluginNodeTerminalInfo> outer, IList<CommonPluginNodeTerminalInfo> inner)
        {
            OuterTerminalsCount = outer.Count;
            InnerTerminalsPerDiagramCount = inner.Count;
            SetStandardDirection(direction);
            foreach (var info in outer)
            {
                CreateTerminal(direction, info.DataType, info.Name);
            }
            foreach (var info in inner)
            {
                CreateTerminal(direction.GetOppositeDirection(), info.DataType, info.Name);
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBorderNode(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PlaceholderTunnel((Structure)newParentNode, this, copyInfo);
        }

        /// <summary>Reports the tunnel with an error (once for a frame-to-frame pair).</summary>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A completed task.</returns>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            if (IsSecondSibling)
            {
                return AsyncHelpers.CompletedTask;
            }
            var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PlaceholderTunnelAdded);
            if (!string.IsNullOrEmpty(OriginalNodeName))
            {
                dfirMessage.AddAttribute("Original Name", OriginalNodeName);
            }
            if (!string.IsNullOrEmpty(Description))
            {
                dfirMessage.AddAttribute("Additional Message", Description);
            }
            DfirMessageHelper.SetDfirMessage(this, dfirMessage);
            return AsyncHelpers.CompletedTask;
        }
    }
}
