using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Exports a CLR type supporting the <see cref="IPaletteCategoryExport"/> interface to MEF and 
    /// causes it to be available to be referenced by a <see cref="DisplayInfoExport{T}"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportPaletteCategoryAttribute : ExportAttribute, IAddMetadataAttributeMetadataView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportPaletteCategoryAttribute" /> class.
        /// </summary>
        /// <param name="exportType">The type that will be exported; it must contain a "Name" field</param>
        public ExportPaletteCategoryAttribute(Type exportType)
            : base(typeof(IPaletteCategoryExport))
        {
            SetItemName(exportType);
        }

        /// <summary>
        /// Gets a value indicating the fully expanded item name.
        /// </summary>
        public string ExpandedItemName { get; private set; }

        /// <summary>
        /// This gets any error messages that were generated while decorating the Attribute with
        /// additional MEF metadata classes.
        /// For this attribute, it is used to generate an error when the XML name
        /// that an attribute is decorating a type with is invalid.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Only a field declared directly on the type counts. It must be public static readonly and
        /// of type XName; anything else leaves ExpandedItemName null and sets ErrorMessage, without
        /// throwing.
        /// </summary>
        private void SetItemName(Type exportType)
        {
            // Since these palette categories are always connected to data that's in the catalog, we can just use the name field (as opposed to the DTDName).
            var nameField = exportType.GetField("Name", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);

            if (nameField == null ||
                nameField.FieldType != typeof(XName) ||
                nameField.IsInitOnly == false)
            {
                ErrorMessage = String.Format(CultureInfo.InvariantCulture, "Expected 'public static readonly XName Name' field on palette category declaration {0}", exportType);
                return;
            }

            // Static field, so no instance is passed. A null Name value would make ToString throw
            // here.
            var name = (XName)nameField.GetValue(null);
            // The expanded "{namespace}localName" form, compared against FullyQualifiedParentName
            // on display info attributes.
            ExpandedItemName = name.ToString();
        }
    }
}
