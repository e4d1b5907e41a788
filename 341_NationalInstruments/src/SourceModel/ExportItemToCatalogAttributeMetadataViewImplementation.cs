using System.Collections.Generic;

using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The properties have only private setters. Their values are expected to be filled from the
    /// metadata dictionary by MetadataViewBase.
    /// </summary>
    internal sealed class ExportItemToCatalogAttributeMetadataViewImplementation : MetadataViewBase, IExportItemToCatalogAttributeMetadataView, IAddMetadataAttributeMetadataView
    {
        public ExportItemToCatalogAttributeMetadataViewImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Kind name.
        /// </summary>
        public string ExpandedKindName
        {
            get;
            private set;
        }

        /// <summary>
        /// Access modifier of the Catalog Item.
        /// </summary>
        public CatalogAccessModifier AccessModifier
        {
            get;
            private set;
        }

        /// <summary>
        /// Item name.
        /// </summary>
        public string ExpandedItemName
        {
            get;
            private set;
        }

        /// <summary>
        /// Error if there is one.
        /// </summary>
        public string ErrorMessage
        {
            get;
            private set;
        }
    }
}
