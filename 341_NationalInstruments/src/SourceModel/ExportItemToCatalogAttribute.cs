using System;
using System.ComponentModel.Composition;

using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Export attribute for <see cref="ICatalogItemExport"/>.
    /// </summary>
    [MetadataAttribute]
    [StableApi(StableApiTargets.CustomManagedExtension | StableApiTargets.ClientApplication | StableApiTargets.VIDeveloper | StableApiTargets.ControlDeveloper, ConsumptionMechanism = StableApiConsumptionMechanism.ClassInstance)]
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportItemToCatalogAttribute : ExportAttribute, IExportItemToCatalogAttributeMetadataView, IAddMetadataAttributeMetadataView
    {
        /// <summary>
        /// Constructor which verifies the item has a static readonly Name field, and that it implements
        /// <see cref="ICatalogItemExport{T}"/> where T is a valid <see cref="Kind"/> export.
        /// </summary>
        /// <param name="exportType">Catalog item type to verify.</param>
        public ExportItemToCatalogAttribute(Type exportType)
            : base(typeof(ICatalogItemExport))
        {
            // Published is the default access. Named attribute arguments set after the constructor
            // can override it.
            AccessModifier = CatalogAccessModifier.Published;
            // Errors do not throw. The first failure is recorded in ErrorMessage and later steps
            // are skipped, so only one message is ever reported.
            SetItemName(exportType);
            SetKindName(exportType);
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
            set;
        }

        /// <summary>
        /// Error if there is one.
        /// </summary>
        public string ErrorMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Both an empty string and null count as valid.
        /// </summary>
        private bool IsInvalid => !string.IsNullOrEmpty(ErrorMessage);

        private void SetItemName(Type exportType)
        {
            if (IsInvalid)
            {
                return;
            }

            if (ExportAttributeReflection.TryGetXNameFromStaticNameField(exportType, out var itemName))
            {
                ExpandedItemName = itemName.ToString();
            }
            else
            {
                ErrorMessage = $"Expected 'public static readonly XName Name' field on Catalog Item {exportType}";
            }
        }

        private void SetKindName(Type exportType)
        {
            if (IsInvalid)
            {
                return;
            }

            // The kind comes from the ExportKindAttribute on T in ICatalogItemExport<T>, not from
            // the catalog item type itself.
            if (ExportAttributeReflection.TryFindAttributeFromGenericTypeParameterOfInterface<ExportKindAttribute>(exportType, typeof(ICatalogItemExport<>), out var exportKindAttribute))
            {
                ExpandedKindName = exportKindAttribute.FullyQualifiedKindName;
            }
            else
            {
                ErrorMessage = $"The exported class {exportType} does not implement ICatalogItemExport<T> where T is a valid kind export.";
            }
        }
    }
}
