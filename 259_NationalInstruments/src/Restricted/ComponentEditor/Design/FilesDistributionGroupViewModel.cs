using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ComponentEditor.Design.DataPipeline;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// View model for the Files distribution group.
    /// </summary>
    internal class FilesDistributionGroupViewModel : DistributionGroupViewModel
    {
        private readonly DistributionFilesTableDataSource _dataSource;

        /// <summary>
        /// Created constructor that takes into account sets up Files and Other Files tables
        /// </summary>
        internal FilesDistributionGroupViewModel()
        {
            // Non-member items map to null in this projected sequence. The data source must exist
            // before any AddItemCore call, because that method writes to it.
            _dataSource = DistributionFilesTableDataSource.Create(this,
                Items.Select(item => item as DistributionMemberItemViewModel));
            TableViewModel = new DistributionFilesTableViewModel(_dataSource);
        }
        
        /// <summary>
        /// A unique ID that can be used to distinguish this group from others.
        /// </summary>
        public const string UniqueId = "FilesDistributionGroupViewModel";

        /// <summary>
        /// Value of weight constant. Allows us to use weight in static source model.
        /// </summary>
        public const double WeightConstant = 0.1;
        
        /// <inheritdoc />
        public override string GroupId => UniqueId;

        /// <inheritdoc />
        public override double Weight => WeightConstant;

        /// <inheritdoc />
        public override string IconPath => @"Resources/Application_16x16.png";

        /// <inheritdoc />
        public override string DisplayName
        {
            get
            {
                // The title follows the same toggle that selects the files table in the factory.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    return LocalizedStrings.DistributionDocument_FilesMembersTitle;
                }
                return LocalizedStrings.DistributionDocument_ComponentMembersTitle;
            }
        }

        /// <inheritdoc/>
        public override ICommandEx HeaderRootCommand => RootCommand;
        
        /// <inheritdoc/>
        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionDefinition distribution)
        {
            return new FilesDistributionAddDialogViewModel(editSite, distribution);
        }

        /// <inheritdoc/>
        public override string AddButtonLabel
        {
            get
            {
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    return LocalizedStrings.DistributionDocument_AddFileCommand;
                }
                return LocalizedStrings.DistributionDocument_AddComponentCommand;
            }
        }
   
        /// <inheritdoc />
        protected override void AddItemCore(DistributionItemViewModel viewModel)
        {
            // The base add runs first, then the table rows are added. HasAnyFiles reads the table
            // rows, so it is raised only after they change and only for member items.
            base.AddItemCore(viewModel);
            if (viewModel is DistributionMemberItemViewModel memberItem)
            {
                _dataSource.PopulateTable(memberItem);
                NotifyPropertyChanged(nameof(HasAnyFiles));
            }
        }

        /// <inheritdoc />
        protected override void RemoveItemCore(Element oldComponent)
        {
            // Every row is cast to DistributionFileTableRowContent, so any other row type would
            // throw InvalidCastException. Rows match the removed element by reference identity,
            // not by equality.
            _dataSource.RemoveWhere(r =>
            {
                var fileRowContent = (DistributionFileTableRowContent) r;
                return ReferenceEquals(fileRowContent.AssociatedItem.Element, oldComponent);
            });
            base.RemoveItemCore(oldComponent);
            // Raised after both the table rows and the base item are removed.
            NotifyPropertyChanged(nameof(HasAnyFiles));
        }

        /// <summary>
        /// Root command used to group Files and Other Files commands to the same submenus.
        /// </summary>
        public static readonly ICommandEx RootCommand = new ShellRelayCommand
        {
            UniqueId = $"{UniqueId}{nameof(RootCommand)}"
        };

        /// <summary>
        /// View model of the distribution files table.
        /// </summary>
        public DistributionFilesTableViewModel TableViewModel { get; set;  }

        /// <summary>
        /// Whether or not any files exist in the table.
        /// </summary>
        public bool HasAnyFiles => TableViewModel.DataSource.AllDistributionFileRowContents.Any();
    }
}
