/*
 * Rebuilds a PropertyEditorAttribute from the current XML element's EditorAssemblyQualifedName
 * attribute, for attributes registered under the name PropertyEditorAttribute; if that attribute
 * is absent, GetAttribute passes null to the constructor.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    [Export(typeof(IAttributeReader))]
    [ExportMetadata("AttributeName", "PropertyEditorAttribute")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PropertyEditorAttributeReader : IAttributeReader
    {
        public Attribute ReadAttribute(XmlReader reader)
        {
            string attributeType = reader.GetAttribute("EditorAssemblyQualifedName");
            return new PropertyEditorAttribute(attributeType);
        }
    }
}
