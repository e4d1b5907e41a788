/*
 * Exported as a shared reader tagged with the name CategoryAttribute, it builds a
 * CategoryAttribute from the XML element the reader is on.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Xml;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>Reads the Category attribute.</summary>
    [Export(typeof(IAttributeReader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("AttributeName", "CategoryAttribute")]
    public sealed class CategoryAttributeReader : IAttributeReader
    {
        /// <summary>Read the attribute from the xml.</summary>
        /// <param name="reader">Xml reader.</param>
        /// <returns>The Category.</returns>
        public Attribute ReadAttribute(XmlReader reader)
        {
            // If the element has no Category attribute, GetAttribute returns null, and that null
            // becomes the category name.
            string category = reader.GetAttribute("Category");
            return new CategoryAttribute(category);
        }
    }
}
