using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies metadata for import purposes on an implementation of type <see cref="AccessoryAttachment"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithAccessoryMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Constructs a new WithAccessoryMetadataAttribute to be attached to a type representing a SystemDesigner hardware accessory.
        /// </summary>
        /// <param name="tags">Metadata tags associated with the accessory attachment.</param>
        public WithAccessoryMetadataAttribute(params string[] tags)
        {
            // Every tag passed here is recorded as accessory metadata, and the attribute may be
            // applied more than once.
            this.AddAccessoryMetadata(tags);
        }
    }
}
