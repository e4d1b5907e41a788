using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a row in the <see cref="SystemDocumentSctTableViewModel" />.
    /// </summary>
    public class SystemDocumentSctRowViewModel : ContentSctRowViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentSctRowViewModel"/> class.
        /// </summary>
        /// <param name="content">The content for the row.</param>
        /// <param name="dataSource">The data source that provided the row content.</param>
        /// <param name="sctViewModel">The SCT view model.</param>
        public SystemDocumentSctRowViewModel(IRowContent content, DataSource<IRowContent> dataSource, ContentSctViewModel sctViewModel)
            : base(content, dataSource, sctViewModel)
        {
            // The cast throws if the content is not SystemDocumentSctRowContent, so the data
            // source must only supply that type.
            SystemDocumentSctRowContent = (SystemDocumentSctRowContent)content;
        }

        /// <summary>
        /// The style to apply when the row is selected, chosen by the group view model in tree
        /// mode.
        /// </summary>
        internal RowStyleType SelectedRowStyleType { get; set; }

        /// <summary>
        /// The style to restore on deselection; it must be kept because RowStyleType itself is
        /// overwritten while the row is selected.
        /// </summary>
        internal RowStyleType UnselectedRowStyleType { get; set; }

        /// <summary>
        /// Represents the system document row content viewmodel.
        /// </summary>
        public SystemDocumentSctRowContent SystemDocumentSctRowContent { get; }

        /// <summary>
        /// Represents content in a row.
        /// </summary>
        public ISystemModelContent Content => SystemDocumentSctRowContent.Content;

        internal PlatformImage MatchStateIcon { get; set; }
    }
}
