using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A derivative of <see cref="SystemDocumentSctRowContent"/> which can be checked if they are shown within a system diagram.
    /// </summary>
    public class SoftwareSctRowContent : SystemDocumentSctRowContent
    {
        /// <summary>Initializes a new instance of the SoftwareSctRowContent class.</summary>
        public SoftwareSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
            // Without a document-content ancestor the column does not apply, so its cached value
            // is cleared and the checkbox stays empty.
            if (!SystemDocumentContentUtilities.HasAncestorWithDocumentContent(this.Content))
            {
                // not has ancestor or non-document ancestor - we do not show 'show in diagram' - so remove the check mark
                var showInDiagramColumn = this.DataSource.ColumnManager.GetColumn(SystemDocumentSymbols.ShowInDiagram);
                this.RemoveCachedColumnValue(showInDiagramColumn);
            }
        }
    }
}
