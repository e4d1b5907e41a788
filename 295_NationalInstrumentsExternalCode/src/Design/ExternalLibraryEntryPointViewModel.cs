using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>View-model for entry point row.</summary>
    public class ExternalLibraryEntryPointViewModel : ExternalLibraryTableRowViewModel
    {
        /// <summary>Gets the entry point.</summary>
        public ExternalLibraryEntryPoint EntryPoint => EntryPointRowContent.EntryPoint;

        private ExternalLibraryEntryPointRowContent EntryPointRowContent => (ExternalLibraryEntryPointRowContent)RowContent;

        /// <inheritdoc/>
        public override string Name => EntryPoint.UserFacingName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryEntryPointViewModel"/> class.
        /// </summary>
        public ExternalLibraryEntryPointViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel) : base(rowContent, dataSource, sctViewModel)
        {
        }

        /// <inheritdoc/>
        public override void Delete()
        {
            ExternalLibraryDefinition library = EntryPoint.LibraryDefinition;

            // BeginTransactionIfNecessary may return null when a transaction is already open, so
            // the outer transaction owns the commit and at?.Commit is skipped.
            using (IActiveTransaction at = library.TransactionManager.BeginTransactionIfNecessary("Delete entry points and child parameter rows", TransactionPurpose.User))
            {
                // parameter rows need to be deleted first so that they are removed from the data source's
                // item group first. Otherwise, when we remove the entry point row content its child parameter
                // row contents get removed anyway but they are still left on the item group and cause errors in the sct.
                foreach (var parameterVM in Children.OfType<ExternalLibraryParameterViewModel>().ToList())
                {
                    parameterVM.Delete();
                }

                // The entry point is detached from the library before its own Delete, and both
                // happen inside the same undoable transaction.
                library.RemoveEntryPoint(EntryPoint);
                EntryPoint.Delete();
                at?.Commit();
            }
        }

        /// <summary>
        ///  Gets the <see cref="ImageSource"/> for this entry point.
        /// </summary>
        public ImageSource ImageSource => PlatformImage.CreateFromDrawing(EntryPoint.Icon.Model.ToDrawingGroup());

        /// <inheritdoc />
        public override RenderDataCollection IconDataSource
        {
            get
            {
                // A fresh nine-grid is built on every read, so the icon always reflects the
                // current EntryPoint.Icon model.
                var nineGridData = NineGridData.CreateStretchNineGrid();
                nineGridData.ImageSource = ImageSource;
                return new RenderDataCollection(nineGridData);
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, ExternalLibraryCommands.EntryPointNameCommand, ExternalLibraryCommands.EntryPointTypeNameCommand);
                context.Add(ExternalLibraryCommands.ExternalLibraryEntryPointEditIconCommand, new ButtonFactory { CreateLabel = false });
            }
        }

        /// <summary>
        /// Edits the entry point icon.
        /// </summary>
        public void EditIcon()
        {
            DocumentEditControl editControl = SourceTableViewModel.LibraryDocumentEditControl;

            // An entry point without an icon model gets an empty one in its own user transaction,
            // so the icon editor has something to open.
            if (EntryPoint.Icon.Model == null)
            {
                SourceTableViewModel.LibraryDataSource.LibraryDefinition.TransactionManager.TransactUser("initial icon", delegate { EntryPoint.Icon.Model = IconPanelModel.Create(ElementCreateInfo.ForNew); });
            }
            IconAndConnectorPaneDocumentEditViewModel.EditHostedIconWithConnectorPane(editControl, EntryPoint);
            // Only when the active editor turns out to be an icon document is its name synced to
            // the entry point's user-facing name.
            if (editControl.EditSite.ActiveDocumentEditor?.ViewModel is IconDocumentEditViewModel iconDocument)
            {
                iconDocument.IconName = EntryPoint.UserFacingName;
            }
        }
    }
}
