/*
 * Marks a class as a MEF export of ICatalogMetadataAddendum and, as it is constructed, works out
 * which catalog item that class adds metadata to. The constructor passes the given type to
 * SetItemName. SetItemName finds the generic argument T of ICatalogMetadataAddendum<T> on that
 * type, then reads an XName from a static name field of T. On success ExpandedItemName holds the
 * text of that name; otherwise ErrorMessage holds a fixed message, so exactly one of the two gets
 * assigned. A metadata view class for tests exposes the same two properties over a metadata
 * dictionary.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using System.Collections.Generic;
using System;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This class creates the AddMetadataToCatalogAttribute.
    /// </summary>
    [MetadataAttribute]
    [StableApi]
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class AddMetadataToCatalogAttribute : ExportAttribute, IAddMetadataAttributeMetadataView
    {
        /// <summary>
        /// The export contract is always the non-generic ICatalogMetadataAddendum, whatever
        /// exportType is; exportType serves only to derive the item name.
        /// </summary>
        public AddMetadataToCatalogAttribute(Type exportType) : base(typeof(ICatalogMetadataAddendum))
        {
            SetItemName(exportType);
        }

        /// <summary>
        /// Gets the expanded item name <see cref="IAddMetadataAttributeMetadataView.ExpandedItemName"/>.
        /// </summary>
        public string ExpandedItemName { get; private set; }

        /// <summary>
        /// Gets the error message <see cref="IAddMetadataAttributeMetadataView.ErrorMessage"/>.
        /// </summary>
        public string ErrorMessage { get; private set; }

        private void SetItemName(Type exportType)
        {
            // Both lookups must succeed, and the second runs only when the first found a type
            // argument, because && short-circuits.
            if (ExportAttributeReflection.TryGetGenericTypeParameterOfInterface(
                exportType, typeof(ICatalogMetadataAddendum<>), out var exportedType)
                && ExportAttributeReflection.TryGetXNameFromStaticNameField(
                exportedType, out var xname))
            {
                ExpandedItemName = xname.ToString();
            }
            else
            {
                ErrorMessage = "The exported class does not implement ICatalogMetadataAddendum<T> where T is a valid catalog item export.";
            }
        }
    }

    /// <summary>
    /// Implementation of <see cref="IAddMetadataAttributeMetadataView"/> for tests.
    /// </summary>
    internal sealed class AddMetadataAttributeMetadataViewImplementation : MetadataViewBase, IAddMetadataAttributeMetadataView
    {
        public AddMetadataAttributeMetadataViewImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        public string ExpandedItemName { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
