using NationalInstruments.Controls.Shell;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A <see cref="DistributionGroupViewModel" /> which represents
    /// other files (bundled, but not imported resources) which belong in
    /// a distribution. 
    /// </summary>
    public class OtherFilesDistributionGroupViewModel : DistributionGroupViewModel
    {
        /// <summary>
        /// Constant value for UniqueId.
        /// </summary>
        public const string UniqueId = "OtherFilesDistributionGroupViewModel";

        /// <summary>
        /// Constant value for Weight.
        /// </summary>
        public const double WeightConstant = 0.2;

        /// <summary>
        /// Unique ID so this group does not conflict with other group view models.
        /// </summary>
        public override string GroupId => UniqueId;

        /// <summary>
        /// Ordering within the distribution editor.
        /// </summary>
        public override double Weight => WeightConstant;

        /// <summary>
        /// Name of the view model group to display in the view.
        /// </summary>
        public override string DisplayName => LocalizedStrings.DistributionDocument_OtherFilesTitle;

        /// <summary>
        /// Command to execute when the header of the distribution member is right clicked.
        /// </summary>
        public override ICommandEx HeaderRootCommand => RootCommand;

        /// <summary>
        /// Root command of the group header.
        /// </summary>
        public static readonly ICommandEx RootCommand = new ShellRelayCommand() { UniqueId = UniqueId + nameof(RootCommand) };

        /// <summary>
        /// Create the view model for the Add Other Files dialog.
        /// </summary>
        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution)
        {
            // The dialog marks files already among this distribution's other-file members as
            // unchangeable. It also uses this group's UniqueId to pick the per-extension item
            // infos for each file.
            return new OtherFilesDistributionAddDialogViewModel(editSite, distribution);
        }
    }
}
