using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using System.Xml.Linq;
using System.Xml;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CBSCommon.RecordedFileManager
{
    /// <summary>
    /// This class is used to persist and store information about
    /// files which are created during record session. This information
    /// is needed for Data Files Pane.
    /// </summary>
    public class RecordedLocationManager : UserSetting, IRecordedLocationManager
    {
        #region Private Data Members
        private const string FilePathsAndCreationTimeName = "FilePathsAndCreationTime";
        private const string BaseFolderPathsName = "BaseFolderPaths";
        /// <summary>
        /// Backing list for BaseFolderPaths; replaced wholesale by the BaseFolderSymbol setter when
        /// settings are parsed, so callers should not hold on to the old list.
        /// </summary>
        private IList<string> _baseFolders = new List<string>();
        #endregion

        #region public properties

        /// <inheritdoc/>
        public IDictionary<string, DateTime> FilePathsAndCreationTime
        {
            get;
            private set;
        } = new Dictionary<string, DateTime>();

        /// <summary>
        /// List of base folders paths without subfolders structure.
        /// </summary>
        public IEnumerable<string> BaseFolderPaths
        {
            get
            {
                return _baseFolders;
            }
        }

        #endregion
        #region Protected Constructor

        /// <summary>  
        /// Creates a new instance of RecordedLocationManager without an Element environment.
        /// Used as a place holder until persisted settings are loaded.
        /// </summary>
        protected RecordedLocationManager()
        {
        }

        /// <summary>  
        /// Creates a new instance of RecordedLocationManager with the given Element environment.
        /// </summary>
        /// <param name="element">The parent environment of this <see cref="RecordedLocationManager"/></param>
        protected RecordedLocationManager(Element element)
            : base(element)
        {
        }
        #endregion

        #region XML Serialization and Parsing

        /// <summary>
        /// Together with CoreNamespace this names the persisted XML element and the parser factory
        /// registration, and it is also the key passed to GetUserSetting, so changing it orphans
        /// existing saved settings.
        /// </summary>
        private const string ElementName = "RecordedFiles";

        private const string CoreNamespace = "http://www.ni.com/ConfigurationBasedSoftware.Core";

        /// <summary>
        /// The XML namespace for the XML Element that represents this component
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, CoreNamespace);
            }
        }

        /// <summary>
        /// Public static Creator for the parsable types registration
        /// </summary>
        /// <param name="info">The Element Create info which was created by the parser</param>
        /// <returns>RecordedLocationManager instance</returns>
        [XmlParserFactoryMethod(ElementName, CoreNamespace)]
        public static RecordedLocationManager CreateRecordedLocationManager(IElementCreateInfo info)
        {
            // Uses the parameterless constructor because the parser supplies the element
            // environment through Initialize rather than a constructor argument.
            RecordedLocationManager manager = new RecordedLocationManager();
            manager.Initialize(info);
            return manager;
        }

        /// <summary>
        /// FilePaths property symbol
        /// </summary>
        public static readonly PropertySymbol FilePathsAndCreationTimeSymbol = ExposeStaticProperty<RecordedLocationManager>(FilePathsAndCreationTimeName, obj => obj.FilePathsAndCreationTime, (obj, value) => obj.FilePathsAndCreationTime = (IDictionary<string, DateTime>)value, MySerializer.Instance, new Dictionary<string, DateTime>(), PropertySymbolAttributes.SerializationRequired);

        /// <summary>
        /// BaseFolderSymbol property symbol
        /// </summary>
        public static readonly PropertySymbol BaseFolderSymbol = ExposeStaticProperty<RecordedLocationManager>(BaseFolderPathsName, obj => obj._baseFolders, (obj, value) => obj._baseFolders = (IList<string>)value, PropertySerializers.StringEnumerableSerializer, new List<string>());
        /// <summary>
        /// Serializer used to save and restore this object
        /// </summary>
        private sealed class MySerializer : BasePropertySerializer
        {
            private static readonly string _entryName = PropertySymbol.NestedXmlElementPrefix + "Entry";
            private static readonly string _itemName = PropertySymbol.NestedXmlElementPrefix + "Item";

            private static readonly string _keyAttributeName = "Key";

            /// <summary>
            /// MySerializer singleton instance
            /// </summary>
            public static IElementPropertySerializer Instance
            {
                get;
            } = new MySerializer();

            /// <inheritdoc/>
            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    yield return new ParsableNamespaceVersionCompatibility(PlatformFrameworkNamespace.NamespaceName, NamespaceSchema.VersionZero);
                }
            }

            /// <inheritdoc/>
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                // The cast is to the concrete Dictionary type, so the property must hold a
                // Dictionary<string, DateTime>, not just any IDictionary, when settings are saved.
                var dictionary = (Dictionary<string, DateTime>)value;
                XmlWriter writer = generator.Generator.XmlWriter;
                if (!string.IsNullOrEmpty(symbol.FullyQualifiedName.NamespaceName))
                {
                    writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name, symbol.FullyQualifiedName.NamespaceName);
                }
                else
                {
                    writer.WriteStartElement(PropertySymbol.NestedXmlElementPrefix + symbol.Name);
                }
                // Each pair is written as an Entry element whose Key attribute holds the path and
                // whose single nested Item element holds the time text.
                foreach (var entry in dictionary)
                {
                    writer.WriteStartElement(_entryName);
                    writer.WriteAttributeString(_keyAttributeName, entry.Key);
                    writer.WriteStartElement(_itemName);
                    // Invariant culture keeps the saved text parseable on a machine with different
                    // regional settings; the matching read uses the same culture.
                    writer.WriteString(entry.Value.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }

            /// <inheritdoc/>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                XmlReader reader = parser.Parser.XmlReader;
                // Only the element produced by Generate is accepted; any other element is left for
                // other serializers by returning false with a null value.
                if (!reader.LocalName.Equals(PropertySymbol.NestedXmlElementPrefix + FilePathsAndCreationTimeName))
                {
                    return false;
                }
                Dictionary<string, DateTime> result = new Dictionary<string, DateTime>();
                // Steps into the first child; when the property element is self-closed or the next
                // node is already the closing RecordedFiles element, the saved dictionary was empty
                // and an empty result is returned.
                bool isEmptyElement = reader.IsEmptyElement;
                reader.Read();
                if (isEmptyElement || reader.LocalName.Equals(ElementName))
                {
                    value = result;
                    return true;
                }
                Tuple<string, DateTime> parsed;
                // Reads entries until ParseDictionaryEntry returns null, which happens at the
                // first node that is not a well-formed Entry, so one malformed entry stops reading
                // of every later entry.
                while ((parsed = ParseDictionaryEntry(reader)) != null)
                {
                    // Add throws on a duplicate key, so a file that repeats the same path fails to
                    // load instead of keeping one of the times.
                    result.Add(parsed.Item1, parsed.Item2);
                }
                // Moves past the closing element of the property so the outer parser resumes on
                // the next sibling.
                reader.Read();
                value = result;
                return true;
            }

            private static Tuple<string, DateTime> ParseDictionaryEntry(XmlReader reader)
            {
                string key = null;
                DateTime value = DateTime.MinValue;
                // Reader must be positioned on an Entry element; the key is taken only when Key is
                // the first attribute.
                if (!reader.LocalName.Equals(_entryName))
                {
                    return null;
                }
                if (reader.MoveToFirstAttribute() && reader.LocalName.Equals(_keyAttributeName))
                {
                    key = reader.Value;
                }
                // After MoveToFirstAttribute this Read moves from the attribute to the next node,
                // expected to be the nested Item element.
                reader.Read();
                if (!reader.LocalName.Equals(_itemName))
                {
                    return null;
                }
                reader.Read();
                value = DateTime.Parse(reader.Value, CultureInfo.InvariantCulture);
                reader.Read(); // Need to move past text in element...
                reader.Read(); // Need to move past closing of element...
                // These three reads assume the exact shape Generate writes; extra whitespace or
                // comment nodes would shift the reader and break parsing.
                reader.Read(); // Need to move past closing of dictionary...
                
                // An entry with no key, or whose time parses to DateTime.MinValue, is reported as
                // null and so also ends the read loop in TryParse.
                if (key != null && value != DateTime.MinValue)
                {
                    return new Tuple<string, DateTime>(key, value);
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Gets the RecordedLocationManager from Envoy's user settings, creating it if needed.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public static RecordedLocationManager GetRecordedLocationManager(Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            // Reuses the setting already attached to the envoy so every caller shares one
            // instance; a new one is created and attached on first use.
            RecordedLocationManager manager = (RecordedLocationManager)envoy.GetUserSetting(ElementName);
            if (manager == null)
            {
                manager = new RecordedLocationManager(envoy);
                envoy.SetUserSetting(manager);
            }
            return manager;
        }

        /// <inheritdoc/>
        public void AddFile(string path, DateTime fileCreationTime)
        {
            // Dictionary.Add throws if the path is already listed, so callers must not add the
            // same recorded file twice.
            FilePathsAndCreationTime.Add(path, fileCreationTime);
        }

        /// <summary>
        /// Remove File.
        /// </summary>
        /// <param name="path"> Name of recorded file. </param>
        public void RemoveFile(string path)
        {
            // Removing a path that is not listed does nothing.
            FilePathsAndCreationTime.Remove(path);
        }

        /// <inheritdoc/>
        public void AddBaseFolder(string folder)
        {
            // Duplicates are not checked, so the same folder can appear more than once.
            _baseFolders.Add(folder);
        }

        /// <summary>
        /// Remove base folder.
        /// </summary>
        /// <param name="folder">Path to base folder.</param>
        public void RemoveBaseFolder(string folder)
        {
            _baseFolders.Remove(folder);
        }
    }
}
