using System;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The view model for a row of a system document SCT table.
    /// </summary>
    public class SystemDocumentSctTableRowViewModel : ContentTableRowViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentSctTableRowViewModel"/> class.
        /// </summary>
        /// <param name="content">The content associated with this <see cref="NationalInstruments.Controls.Tables.Model.IDataTableRow"/>.</param>
        /// <param name="dataSource">The data source for this row.</param>
        /// <param name="tableViewModel">The tableViewModel for this row.</param>
        public SystemDocumentSctTableRowViewModel(IRowContent content, DataSource<IRowContent> dataSource, ContentTableViewModel tableViewModel)
            : base(content, dataSource, tableViewModel)
        {
            // This cast throws if the row content is not a SystemDocumentSctRowContent.
            SystemDocumentSctRowContent = (SystemDocumentSctRowContent)content;
        }

        /// <summary>
        /// Gets the SystemDocumentSctRowContent for this SystemDocumentSctTableRowViewModel.
        /// </summary>
        public SystemDocumentSctRowContent SystemDocumentSctRowContent { get; }

        /// <summary>
        /// Gets the BaseSystemModelContent of the current row's SystemDocumentSctRowContent is representing.
        /// </summary>
        public ISystemModelContent Content
        {
            get { return SystemDocumentSctRowContent.Content; }
        }

        internal RowStyleType SelectedRowStyleType { get; set; }

        internal RowStyleType UnselectedRowStyleType { get; set; }

        /// <summary>
        /// A URI to the icon the SCT table will display. This URI is used for the IconUri DataColumn.
        /// </summary>
        internal Uri IconUri { get; set; }
    }
}
