using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    // Written new: the arrange commands the document tool bars of 309's control definition and class editors and 381's
    // diagram place (DocumentCommands.CreateArrangeCommands): the alignments and distributions of the active editor's
    // view model (DocumentEditControlViewModel.Align/Distribute) and its z-order commands, each set in a drop-down.
    public static partial class DocumentCommands
    {
        /// <summary>The drop-down of the alignments.</summary>
        public static readonly ICommandEx AlignGroupCommand = new ShellRelayCommand(null, CanArrange) { UniqueId = "Document.AlignGroup", LabelTitle = "Align Objects" };

        /// <summary>The drop-down of the distributions.</summary>
        public static readonly ICommandEx DistributeGroupCommand = new ShellRelayCommand(null, CanArrange) { UniqueId = "Document.DistributeGroup", LabelTitle = "Distribute Objects" };

        /// <summary>The drop-down of the z-order commands.</summary>
        public static readonly ICommandEx ReorderGroupCommand = new ShellRelayCommand(null, CanArrange) { UniqueId = "Document.ReorderGroup", LabelTitle = "Reorder" };

        private static readonly ICommandEx[] AlignCommands = new[]
        {
            AlignmentType.LeftEdges, AlignmentType.HorizontalCenters, AlignmentType.RightEdges,
            AlignmentType.TopEdges, AlignmentType.VerticalCenters, AlignmentType.BottomEdges
        }.Select(CreateAlignCommand).ToArray();

        private static readonly ICommandEx[] DistributeCommands =
            System.Enum.GetValues(typeof(DistributeType)).Cast<DistributeType>().Select(CreateDistributeCommand).ToArray();

        /// <summary>Adds the arrange commands (alignment, distribution and z-order drop-downs) to a context.</summary>
        /// <param name="context">The context, as a document tool bar's group.</param>
        public static void CreateArrangeCommands(this ICommandPresentationContext context)
        {
            using (context.AddGroup(AlignGroupCommand, DropDownButtonLayoutFactory.ForToolBar))
            {
                foreach (var command in AlignCommands)
                {
                    context.Add(command);
                }
            }
            using (context.AddGroup(DistributeGroupCommand, DropDownButtonLayoutFactory.ForToolBar))
            {
                foreach (var command in DistributeCommands)
                {
                    context.Add(command);
                }
            }
            using (context.AddGroup(ReorderGroupCommand, DropDownButtonLayoutFactory.ForToolBar))
            {
                context.Add(MoveToFront);
                context.Add(BringForward);
                context.Add(SendBackwards);
                context.Add(MoveToBack);
            }
        }

        private static DocumentEditControlViewModel GetArrangedEditor(DocumentEditSite site) => site?.ActiveDocumentEditor?.ViewModel;

        private static bool CanArrange(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) => GetArrangedEditor(site) != null;

        private static ICommandEx CreateAlignCommand(AlignmentType alignment)
        {
            return new ShellRelayCommand(
                (parameter, host, site) => GetArrangedEditor(site)?.Align(alignment),
                (parameter, host, site) => GetArrangedEditor(site)?.CanAlign(alignment) == true)
            {
                UniqueId = "Document.Align" + alignment,
                LabelTitle = "Align " + alignment
            };
        }

        private static ICommandEx CreateDistributeCommand(DistributeType distribution)
        {
            return new ShellRelayCommand(
                (parameter, host, site) => GetArrangedEditor(site)?.Distribute(distribution),
                (parameter, host, site) => GetArrangedEditor(site)?.CanDistribute(distribution) == true)
            {
                UniqueId = "Document.Distribute" + distribution,
                LabelTitle = "Distribute " + distribution
            };
        }
    }
}
