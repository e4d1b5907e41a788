/*
 * Shared exported factory for the information distribution group. It creates an
 * InformationDistributionGroupViewModel and shows the group's items as a
 * DistributionCommandStackPanel. The panel is given the gesture location and this factory as its
 * content provider. That provider returns the root command content whose command id is the full
 * name of DistributionInformationGroupRootCommandContentBuilder.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Exposes System information group to distribution workflow.
    /// </summary>
    [ExportDistributionGroupFactory("InformationDistributionGroupViewModel")]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    internal class InformationDistributionGroupFactory : DistributionGroupFactory, IVisualLayoutCommandContentProvider
    {
        /// <summary>
        /// Passed to the command stack panel as its gesture location.
        /// </summary>
        private const string GestureLocation = "DistributionInformationGroup";

        /// <inheritdoc/>
        public override string GroupId
        {
            // Matches the id named in the export attribute.
            get { return nameof(InformationDistributionGroupViewModel); }
        }

        /// <inheritdoc/>
        public override double Weight
        {
            // Roughly places group between scenario representation and deployment groups
            get { return 0.5; }
        }

        /// <inheritdoc/>
        public override DistributionGroupViewModel CreateViewModel()
        {
            return new InformationDistributionGroupViewModel();
        }

        /// <inheritdoc/>
        public override PlatformVisual CreateItemsVisual(DocumentEditSite editSite)
        {
            // Replaces the base list view, so items come from command content rather than a
            // binding to Items.
            return new DistributionCommandStackPanel(GestureLocation, this);
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Surface distribution information command on "Overview/Information" heading.
        /// </remarks>
        public VisualLayoutCommandContent GetCommandContent(DocumentEditSite editSite)
        {
            return GetDistributionDocumentInformationContent(editSite.CommandContentManager);
        }

        private VisualLayoutCommandContent GetDistributionDocumentInformationContent(ICommandContentManager manager)
        {
            // Returns null when the active edit control context has no matching root command
            // content.
            return manager.ActiveEditControlContext.CommandContents
                .OfType<RootCommandContent>()
                .FirstOrDefault(i => i.Command.UniqueId == typeof(DistributionInformationGroupRootCommandContentBuilder).FullName);
        }
    }
}
