using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides information used to discover a project item converter.
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectItemConverterAttribute : ExportAttribute, IProjectItemConverterMetadata
    {
        /// <summary>
        /// Gets the type of the item the converter can be applied to.
        /// </summary>
        /// <value>The type of the item.</value>
        public string ItemType {get; private set;}

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProjectItemConverterAttribute"/> class.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        public ExportProjectItemConverterAttribute(string itemType) : base(typeof(IProjectItemConverter))
        {
            // Becomes part of the MEF export metadata, so converters can be looked up by item type
            // string. The attribute exports the class as IProjectItemConverter, and at most one
            // may be applied to each class.
            this.ItemType = itemType;
        }
    }
}
