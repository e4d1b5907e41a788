/*
 * Turns the State attribute of an XML element into an EditorBrowsableAttribute. It is exported
 * through MEF as a non-shared IAttributeReader tagged with that attribute name, so each import
 * gets its own instance.
 */
namespace NationalInstruments.PropertyEditing.Design
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Xml;

    /// <summary>
    /// Attribute reader for <see cref="EditorBrowsableAttribute"/>.
    /// </summary>
    [Export(typeof(IAttributeReader))]
    [ExportMetadata("AttributeName", "EditorBrowsableAttribute")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class EditorBrowsableAttributeReader : IAttributeReader
    {
        /// <inheritdoc />
        public Attribute ReadAttribute(XmlReader reader)
        {
            string stateString = reader.GetAttribute("State");
            // Parsing ignores case; a missing or unrecognized State makes Enum.Parse throw.
            EditorBrowsableState state = (EditorBrowsableState)Enum.Parse(typeof(EditorBrowsableState), stateString, true);
            return new EditorBrowsableAttribute(state);
        }
    }
}
