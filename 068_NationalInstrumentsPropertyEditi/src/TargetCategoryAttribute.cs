#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Attribute used to specify which category a category editor handles.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [MetadataAttribute]
    [AttributeUsage(System.AttributeTargets.Class, AllowMultiple=false)]
    public class TargetCategoryAttribute : Attribute
    {
        /// <summary>
        /// As MEF metadata, this name is exposed through ICategoryEditorMetadataView.
        /// CategoryEditorRegistry compares it exactly against Category.CategoryName. AllowMultiple
        /// is false, so each editor targets one category.
        /// </summary>
        private string _targetCategory;

        /// <summary>Initializes a new instance of the <see cref="TargetCategoryAttribute"/> class.</summary>
        /// <param name="targetCategory">The target category.</param>
        public TargetCategoryAttribute(string targetCategory)
        {
            _targetCategory = targetCategory;
        }

        /// <summary>Gets the target category.</summary>
        public string TargetCategory
        {
            get { return _targetCategory; }
        }
    }
}
