#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.PropertyEditing;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A registry for Category Editors.
    /// </summary>
    [Export(typeof(CategoryEditorRegistry))]
    public class CategoryEditorRegistry
    {
        /// <summary>
        /// Gets or sets the category editors.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<CategoryEditor, ICategoryEditorMetadataView>> CategoryEditors { get; set; }

        /// <summary>
        /// Gets a list of category editors for a category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns>The category editors for the category.</returns>
        public IEnumerable<CategoryEditor> GetCategoryEditorsForCategory(Category category)
        {
            // The query is deferred and runs again on each enumeration. Lazy.Value creates editors
            // only for entries whose target matches the category name exactly. CategoryEditors
            // must be populated by composition before this is enumerated.
            return from editor in CategoryEditors
                   where editor.Metadata.TargetCategory == category.CategoryName
                   select editor.Value;
        }
    }
}
