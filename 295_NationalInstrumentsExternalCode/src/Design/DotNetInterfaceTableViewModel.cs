using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// A <see cref="ExternalLibraryTableViewModel"/> to customize the library table for .NET interfaces
    /// </summary>
    internal class DotNetInterfaceTableViewModel : ExternalLibraryTableViewModel
    {
        /// <summary>
        /// The cast throws if the hosting edit control is not this editor view.
        /// </summary>
        internal DotNetInterfaceDocumentEditorView DotNetInterfaceDocumentEditor => (DotNetInterfaceDocumentEditorView)LibraryDocumentEditControl;

        /// <summary>
        /// Initializes a new instance of <see cref="DotNetInterfaceTableViewModel"/> class wih the implementation to create .NET interface view model.
        /// </summary>
        public DotNetInterfaceTableViewModel(DataSource<IRowContent> contentDataSource) :
            base(contentDataSource, GenerateDotNetInterfaceTableRowViewModel)
        {
            // No columns are frozen, so every column scrolls horizontally.
            FrozenColumnCount = 0;
        }

        /// <inheritdoc />
        protected override void SelectAndFocusRow(IRowContent rowToSelect)
        {
        }

        /// <summary>
        /// Based on the <see cref="IRowContent"/> type, generated <see cref="ContentSctRowViewModel"/> are returned
        /// </summary>
        /// <param name="sctViewModel">The <see cref="SctViewModel{IRowContent}"/> for which the row is generated</param>
        /// <param name="content">The <see cref="IRowContent"/> for which the row is generated</param>
        /// <returns>Corresponding <see cref="ContentSctRowViewModel"/> for given content.</returns>
        private static ContentSctRowViewModel GenerateDotNetInterfaceTableRowViewModel(SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            // The cast holds because the base constructor passes this table view-model in as
            // sctViewModel.
            var dotNetInterfaceTableViewModel = (DotNetInterfaceTableViewModel)sctViewModel;

            if (content is DotNetNamespaceRowContent namespaceRowContent)
            {
                return new DotNetNamespaceRowViewModel(namespaceRowContent, namespaceRowContent.DotNetInterfaceDocumentDataSource,
                                                       dotNetInterfaceTableViewModel);
            }

            if (content is DotNetTypeRowContent typeRowContent)
            {
                return new DotNetTypeRowViewModel(typeRowContent, typeRowContent.DotNetInterfaceDocumentDataSource, dotNetInterfaceTableViewModel);
            }

            // Only namespace and type rows are supported; any other content in the data source
            // throws.
            throw new System.InvalidOperationException("Cannot create a row view model for non-supported row content");
        }
    }
}
