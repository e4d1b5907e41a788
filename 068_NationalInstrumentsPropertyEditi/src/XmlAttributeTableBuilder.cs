using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Provides the ability to load attribute metadata from xml.
    /// </summary>
    public abstract class XmlAttributeTableBuilder : IAttributeTableBuilder
    {
        private const string RootName = "PropertyMetadata";
        private const string OwningTypeName = "MetadataOwner";
        private const string MemberName = "MemberName";
        private const string TypeName = "TypeName";
        private const string PlatformName = "Platform";

        private const string Platform = "Silverlight";

        private bool _hasRead;
        private Dictionary<string, AttributeTable> _attributeTables = new Dictionary<string, AttributeTable>();

        /// <summary>
        /// Opens the resource from which xml will be read.
        /// </summary>
        /// <returns>A stream opened for reading, or null on error.</returns>
        public abstract Stream OpenResourceStream();

        /// <summary>
        /// Gets or sets the set of instances representing the parsers for the custom attribute metadata.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<Lazy<IAttributeReader, IAttributeInfo>> Readers { get; set; }

        /// <summary>
        /// Loads the metadata from the default xml resource, inits the builder from the result.
        /// </summary>
        private void InitFromResource()
        {
            Stream xmlSource = OpenResourceStream();
            if (xmlSource == null)
            {
                _hasRead = true;
                return;
            }

            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.IgnoreComments = true;
                readerSettings.IgnoreWhitespace = true;
                readerSettings.IgnoreProcessingInstructions = true;
                using (XmlReader reader = XmlReader.Create(xmlSource, readerSettings))
                {
                    // From here the reader owns the stream, so it is nulled so the finally block
                    // does not close it a second time; if Create throws, finally closes it.
                    xmlSource = null;
                    ReadXmlResource(reader);
                }
            }
            finally
            {
                if (xmlSource != null)
                {
                    xmlSource.Close();
                }
            }

            // Set even when parsing failed, so a broken resource is read only once and lookups
            // then return no metadata.
            _hasRead = true;
        }

        /// <summary>
        /// Reads the xml resource, building up a list of metadata owners.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "wedon'twantthistocrashus")]
        private void ReadXmlResource(XmlReader reader)
        {
            // Every parse error is swallowed; tables registered before the error stay in place,
            // giving a partial result.
            try
            {
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == RootName)
                {
                    ReadListOfElements(reader, ReadMetadataOwner, null);
                }
                else
                {
                    throw new XmlException("unknown document");
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reads a list of elements from the file.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        /// <param name="elementReader">The method to use in reading a discovered element.</param>
        /// <param name="userData">Whatever data the element reader would like to use.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ReadListOfElements(XmlReader reader, ElementReader elementReader, object userData)
        {
            // Each call reads the children of the current element and returns at its end tag,
            // which lets the readers nest.
            if (reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        elementReader(reader, userData);
                        break;
                    case XmlNodeType.EndElement:
                        return;
                    default:
                        // Text, CDATA or any other non-element child aborts the whole read;
                        // comments and whitespace are already filtered by the settings.
                        throw new XmlException("unknown node type while reading list");
                }
            }
        }

        /// <summary>
        /// To be called every time an owning type element is at the current position in the reader.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        /// <param name="unused">This comes in null.</param>
        private void ReadMetadataOwner(XmlReader reader, object unused)
        {
            if (reader.Name != OwningTypeName)
            {
                throw new XmlException("bad element type for metadata owner");
            }

            string owningTypeName = null;
            // An owner without a Platform attribute applies to every platform.
            string platform = reader.GetAttribute(PlatformName);
            if (platform == null || platform == Platform)
            {
                owningTypeName = reader.GetAttribute(TypeName);
            }
            else
            {
                // We need to skip this owning type because we don't care about it on this platform
                Skip(reader, OwningTypeName);
            }

            // A matching owner without a TypeName is not read as a list, and its children are
            // skipped.
            if (owningTypeName != null)
            {
                ReadListOfElements(reader, ReadMemberInfo, owningTypeName);
            }
            else if (platform == null || platform == Platform)
            {
                Skip(reader, OwningTypeName);
            }
        }

        /// <summary>
        /// Advances the reader past the end element with the given name.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        /// <param name="nodeNameToSkip">The node name to skip.</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void Skip(XmlReader reader, string nodeNameToSkip)
        {
            if (reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == nodeNameToSkip)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reads member information for the current owning type.
        /// </summary>
        /// <param name="reader">The xml reader to use.</param>
        /// <param name="owningTypeNameObject">The name of the owning type.</param>
        private void ReadMemberInfo(XmlReader reader, object owningTypeNameObject)
        {
            string owningTypeName = (string)owningTypeNameObject;
            string memberName = reader.GetAttribute("Name");
            // A member without a Name has its child elements skipped.
            if (!string.IsNullOrEmpty(memberName))
            {
                List<Attribute> memberAttributes = new List<Attribute>();
                ReadListOfElements(reader, ReadCustomAttribute, memberAttributes);
                RegisterAttributes(owningTypeName, memberName, memberAttributes);
            }
            else
            {
                Skip(reader, reader.LocalName);
            }
        }

        /// <summary>
        /// Reads the attribute metadata for the current element in the reader.
        /// </summary>
        /// <param name="xmlReader">The reader.</param>
        /// <param name="objectList">The object which serves as the root of the list.</param>
        private void ReadCustomAttribute(XmlReader xmlReader, object objectList)
        {
            List<Attribute> attrList = (List<Attribute>)objectList;

            // The first reader whose AttributeName matches the element name wins; duplicates after
            // it are ignored.
            var attrReader = Readers.FirstOrDefault(ar => ar.Metadata.AttributeName == xmlReader.Name);
            if (attrReader != null)
            {
                attrList.Add(attrReader.Value.ReadAttribute(xmlReader));
            }
            else
            {
                // The thrown exception ends the whole load through the catch in ReadXmlResource.
                throw new UnknownAttributeException(xmlReader.Name);
            }
        }

        /// <summary>
        /// Registers the given attributes for the given member of the requested type.
        /// </summary>
        /// <param name="owningType">The owning type.</param>
        /// <param name="member">The member of the owning type.</param>
        /// <param name="attributes">The new attributes to register.</param>
        private void RegisterAttributes(string owningType, string member, List<Attribute> attributes)
        {
            AttributeTable attrTable;
            // Several owner elements with the same TypeName merge into one table.
            if (!_attributeTables.TryGetValue(owningType, out attrTable))
            {
                attrTable = new AttributeTable();
                _attributeTables[owningType] = attrTable;
            }

            attrTable.AddAttributes(member, attributes);
        }

        /// <summary>
        /// Gets whether there are attributes for the given type which are stored here.
        /// </summary>
        /// <param name="t">The type to search for metadata.</param>
        /// <returns>True if there are metadata entries, otherwise false.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public bool ContainsAttributesForType(System.Type t)
        {
            // Metadata loads lazily on first query and not again afterwards.
            if (!_hasRead)
            {
                InitFromResource();
            }

            return _attributeTables.ContainsKey(TypeToTableKey(t));
        }

        /// <summary>
        /// Builds a table of attributes for the given type.
        /// </summary>
        /// <param name="t">The type for which to retrieve metadata.</param>
        /// <returns>The table of attributes for the given type.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public AttributeTable BuildTableForType(System.Type t)
        {
            if (!_hasRead)
            {
                InitFromResource();
            }

            AttributeTable attrTable;
            if (_attributeTables.TryGetValue(TypeToTableKey(t), out attrTable))
            {
                return attrTable;
            }

            return null;
        }

        /// <summary>
        /// Converts the given type to a dictionary key.
        /// </summary>
        /// <param name="t">The type for which to build a key.</param>
        /// <returns>The string to use as a key for the given type.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private string TypeToTableKey(Type t)
        {
            // The key is the namespace plus the simple name, e.g.
            // "System.Windows.Controls.Button"; generic and nested types use their simple Name, so
            // it must match the TypeName written in the XML.
            return t.Namespace + "." + t.Name;
        }

        /// <summary>
        /// Name for a delegate to be used in the reading of elements.
        /// </summary>
        /// <param name="reader">An xml reader positioned at the start element.</param>
        /// <param name="userData">Class specific data.</param>
        private delegate void ElementReader(XmlReader reader, object userData);
    }
}
