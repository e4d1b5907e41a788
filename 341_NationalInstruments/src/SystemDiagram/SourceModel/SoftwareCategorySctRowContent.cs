using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A derivative of <see cref="CategorySctRowContent"/> which is read-only and can reference a <see cref="ParentSystemModelContent"/>.
    /// </summary>
    public class SoftwareCategorySctRowContent : CategorySctRowContent
    {
        /// <summary>Initializes a new instance of the SoftwareCategorySctRowContent class.</summary>
        public SoftwareCategorySctRowContent(ISystemModelContent parentContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(dataSource, path)
        {
            // Category rows for software are never editable.
            this.IsReadOnly = true;
            this.ParentSystemModelContent = parentContent;
        }

        /// <summary>Gets the parent SystemModelContent of this row.</summary>
        public ISystemModelContent ParentSystemModelContent { get; }
    }
}
