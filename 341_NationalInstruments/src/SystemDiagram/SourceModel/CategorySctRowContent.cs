using NationalInstruments.Controls.Tables.Model;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// SCT row content for a category.
    /// </summary>
    public class CategorySctRowContent : SystemDocumentSctRowContent
    {
        /// <summary>
        /// Relative path to default icon.
        /// </summary>
        public const string DefaultIconPath = @"SystemDiagram/Design/Images/Palette/CategorySoftware_Folder_16x16.xml";

        /// <summary>
        /// Initializes a new instance of the CategorySctRowContent class.
        /// </summary>
        /// <param name="dataSource">The data source associated with this row content.</param>
        /// <param name="path">The path of this category from the root of the tree.</param>
        public CategorySctRowContent(SystemDocumentSctDataSource dataSource, PathData path)
            : base(null, dataSource, path)
        {
            // Categories have no backing system model content, so null is passed as the content
            // and a fixed folder icon is used.
            IconUri = ResourceHelpers.MakeResourceUri(typeof(CategorySctRowContent), DefaultIconPath);
        }

        /// <summary>
        /// Overridden to indicate that categories are not editable.
        /// </summary>
        /// <param name="column">The column to check.</param>
        /// <returns>Whether or not this row content is editable on the specified column.</returns>
        public override bool IsEditable(IDataColumn column)
        {
            // Category rows are read-only in every column.
            return false;
        }

        /// <summary>
        /// The uri to the category's icon.
        /// </summary>
        public Uri IconUri { get; }
    }
}
