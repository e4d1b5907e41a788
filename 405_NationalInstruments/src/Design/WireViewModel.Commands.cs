using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new from their callers (341's cable wire view model adds them to its context menu and configuration pane;
    // 381's diagram control to its wire menu): the commands of the selected wires. Each works on the wires of the
    // selection, on the selected segment of a wire (else its first one).
    public partial class WireViewModel
    {
        private const string CommandIdPrefix = "NI.WireViewModel:";

        /// <summary>Lays the selected wires again through their wiring behavior's clean-up.</summary>
        public static readonly ICommandEx CleanupWireCommand = new ShellSelectionRelayCommand(ExecuteCleanupWire, (parameter, selection, host, site) => SelectedWires(selection).Any())
        {
            UniqueId = CommandIdPrefix + "CleanupWire",
            LabelTitle = "Clean Up Wire"
        };

        /// <summary>Starts a wire at the selected segment of the selected wire, with the designer's wiring tool.</summary>
        public static readonly ICommandEx CreateBranchCommand = new ShellSelectionRelayCommand(ExecuteCreateBranch, (parameter, selection, host, site) => CanCreateBranch(selection))
        {
            UniqueId = CommandIdPrefix + "CreateBranch",
            LabelTitle = "Create Wire Branch"
        };

        /// <summary>Deletes the branch of the selected wire that runs on from its selected segment, away from the wire's
        /// source, to the terminals it feeds.</summary>
        public static readonly ICommandEx DeleteBranchCommand = new ShellSelectionRelayCommand(ExecuteDeleteBranch, (parameter, selection, host, site) => SelectedWires(selection).Any())
        {
            UniqueId = CommandIdPrefix + "DeleteBranch",
            LabelTitle = "Delete Wire Branch"
        };

        /// <summary>Attaches a comment to the selected wire, at its selected segment.</summary>
        public static readonly ICommandEx CreateWireCommentCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetCommentText(SelectedWires(selection).FirstOrDefault(), string.Empty, "Create wire comment"),
            (parameter, selection, host, site) => SelectedWires(selection).Any(wire => GetAttachedComment(wire.Wire) == null))
        {
            UniqueId = CommandIdPrefix + "CreateWireComment",
            LabelTitle = "Create Wire Comment"
        };

        /// <summary>The configuration pane's group of a wire's comment.</summary>
        public static readonly ICommandEx CommentHeaderCommand = new ShellRelayCommand
        {
            UniqueId = CommandIdPrefix + "CommentHeader",
            LabelTitle = "Comment"
        };

        /// <summary>Shows the text of the comment attached to the selected wire and, edited, sets it (attaching a comment
        /// when the wire has none).</summary>
        public static readonly ICommandEx WireCommentCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetCommentText(SelectedWires(selection).FirstOrDefault(), TextCommandParameter.GetText(parameter), "Set wire comment"),
            CanExecuteWireComment)
        {
            UniqueId = CommandIdPrefix + "WireComment",
            LabelTitle = "Comment"
        };

        private static IList<WireViewModel> SelectedWires(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>()).OfType<WireViewModel>().Where(viewModel => viewModel.Wire?.OwningDiagram != null).ToList();
        }

        private WireSegment CommandSegment => ValidSelectedSegments.FirstOrDefault() ?? Wire?.Segments.FirstOrDefault();

        private static WireComment GetAttachedComment(Wire wire)
        {
            return wire?.OwningDiagram?.Components.OfType<WireComment>().FirstOrDefault(comment => comment.AttachedWire == wire);
        }

        private static void ExecuteCleanupWire(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var wires = SelectedWires(selection).Select(viewModel => viewModel.Wire).ToList();
            wires.FirstOrDefault()?.TransactionManager?.Transact("Clean up wire", TransactionPurpose.User, () => wires.ForEach(wire => wire.GetWiringBehavior().CleanUpWire(wire)));
        }

        private static bool CanCreateBranch(IEnumerable<IViewModel> selection)
        {
            var viewModel = SelectedWires(selection).FirstOrDefault();
            return viewModel != null && viewModel.Wire.CanBranch && viewModel.CommandSegment != null
                && WiringToolViewModel.GetWiringTool(viewModel.EditControl as DesignerEditControlViewModel) != null;
        }

        private static void ExecuteCreateBranch(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = SelectedWires(selection).FirstOrDefault();
            var segment = viewModel?.CommandSegment;
            var tool = WiringToolViewModel.GetWiringTool(viewModel?.EditControl as DesignerEditControlViewModel);
            if (segment == null || tool == null)
            {
                return;
            }
            var point = new DiagramPoint(viewModel.Wire.OwningDiagram, Midpoint(segment));
            tool.StartWiring(viewModel.View, segment, point, point, false);
        }

        private static void ExecuteDeleteBranch(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = SelectedWires(selection).FirstOrDefault();
            var segment = viewModel?.CommandSegment;
            if (segment == null)
            {
                return;
            }
            var wire = viewModel.Wire;
            wire.TransactionManager?.Transact("Delete wire branch", TransactionPurpose.User, () =>
            {
                wire.RemoveBrokenSegments(segment.GetDownstreamOutputTerminalsFromWireSegment());
                if (!wire.Terminals.Any(terminal => terminal.Direction == Direction.Output))
                {
                    wire.DeleteWire();
                }
            });
        }

        private static bool CanExecuteWireComment(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = SelectedWires(selection).FirstOrDefault();
            TextCommandParameter.SetText(parameter, GetAttachedComment(viewModel?.Wire)?.Text ?? string.Empty);
            return viewModel != null;
        }

        // Sets the text of the wire's comment in one transaction; a wire without one gets a comment beside its segment.
        private static void SetCommentText(WireViewModel viewModel, string text, string description)
        {
            var wire = viewModel?.Wire;
            var segment = viewModel?.CommandSegment;
            if (wire == null || segment == null || text == null)
            {
                return;
            }
            wire.TransactionManager?.Transact(description, TransactionPurpose.User, () =>
            {
                var comment = GetAttachedComment(wire);
                if (comment == null)
                {
                    comment = WireComment.Create(ElementCreateInfo.ForNew);
                    var at = Midpoint(segment);
                    comment.Left = at.X;
                    comment.Top = at.Y + CommentOffset;
                    wire.OwningDiagram.AddContent(comment);
                    comment.AttachedWire = wire;
                }
                comment.Text = text;
            });
        }

        // How far below its segment a new wire comment stands.
        private const float CommentOffset = 10;

        private static SMPoint Midpoint(WireSegment segment)
        {
            SMPoint first = segment.FirstJoint.Location, second = segment.SecondJoint.Location;
            return new SMPoint((first.X + second.X) / 2, (first.Y + second.Y) / 2);
        }
    }
}
