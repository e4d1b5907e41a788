using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;
using NationalInstruments.Core.IO;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Dictionary for storing and retrieving localizable strings.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "LocalizedStringsDictionary")]
    public class LocalizedStringsDictionary : SerializableDictionary<string, string>
    {
        /// <summary>
        /// Gets the extension for localized strings dictionary file names
        /// </summary>
        public static readonly string FileExtension = LocalizationHelpers.NotLocalized(".strings.xml");

        /// <summary> XamlNamespace string to use for defining this CLR namespace in XAML. </summary>
        public static readonly string XamlNamespace = LocalizationHelpers.NotLocalized("clr-namespace:NationalInstruments.Core;assembly=NationalInstruments.Core");

        private static readonly string _entryElementName = LocalizationHelpers.NotLocalized("entry");
        private static readonly string _localizedStringElementName = LocalizationHelpers.NotLocalized("loc");
        private static readonly string _keyAttributeName = LocalizationHelpers.NotLocalized("key");
        private static readonly string _languageAttributeName = LocalizationHelpers.NotLocalized("source_language");
        private const string XmlNamespace = "http://localization.example/Core/Localization";

        /// <summary>
        /// Keys whose values are written as CDATA sections. ReadXml never fills this set, so loaded
        /// entries are saved back as escaped text.
        /// </summary>
        private HashSet<string> _cdataValues = new HashSet<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizedStringsDictionary"/> class.
        /// </summary>
        public LocalizedStringsDictionary()
        {
        }

        private LocalizedStringsDictionary(string filePath, string cultureName) : this()
        {
            FilePath = filePath;
            Language = cultureName;
        }

        public string Language { get; private set; }

        public string FilePath { get; private set; }

        /// <summary> Normalize the name string to make it a unique identifier name. </summary>
        /// <param name="name"> The name to make into a unique identifier. Raw value does not need to be unique. </param>
        /// <returns> String version of normalized name that can be used as a unique identifier. </returns>
        public static string MakeDictionaryName(string name)
        {
            return MakeDictionaryName(new[] { name }, -1, -1);
        }

        /// <summary> Normalize the name string to make it a unique identifier name. </summary>
        /// <param name="name"> The name to make into a unique identifier. </param>
        /// <param name="maxKeyLength"> The maximum number of characters allowed. </param>
        /// <returns> String version of normalized name that can be used as a unique identifier. </returns>
        public static string MakeDictionaryName(string name, int maxKeyLength)
        {
            return MakeDictionaryName(new[] { name }, maxKeyLength, -1);
        }

        /// <summary> Normalize the name string to make it a unique identifier name. </summary>
        /// <param name="elements"> The strings to make into a unique identifier. </param>
        /// <param name="maxKeyLength"> The maximum number of characters allowed. </param>
        /// <param name="trailingElementsToRetain"> If unique dictionary name exceeds max key length the last numTrailingStringsToRetain elements will be retained. </param>
        /// <returns> String version of normalized name that can be used as a unique identifier. </returns>
        /// <remarks> Designed to be used to generate dictionary keys </remarks>
        public static string MakeDictionaryName(IEnumerable<string> elements, int maxKeyLength, int trailingElementsToRetain)
        {
            // Elements are joined with "_" before becoming an identifier. maxKeyLength <= 0 means
            // no limit. elements is enumerated several times, so it must be re-enumerable.
            var identifier = StringUtilities.MakeIdentifier(string.Join("_", elements), MakeIdentifierPolicies.ReplaceWithUnderscore | MakeIdentifierPolicies.UseHexCodes);
            var shortenedName = false;

            if (identifier.Length > maxKeyLength && maxKeyLength > 0)
            {
                if (trailingElementsToRetain > 0 && trailingElementsToRetain < elements.Count())
                {
                    var tempKey = string.Empty;
                    // The tail is built from the normalized trailing elements and appended after shortening. With
                    // maxKeyLength 40 and last element "Label", the tail "_Label" leaves 34
                    // characters for the hashed head.
                    var tailKey = StringUtilities.MakeIdentifier($"_{string.Join("_", elements.Skip(elements.Count() - trailingElementsToRetain))}", MakeIdentifierPolicies.ReplaceWithUnderscore | MakeIdentifierPolicies.UseHexCodes);
                    var maxLength = maxKeyLength - tailKey.Length;

                    if (maxLength > 0)
                    {
                        shortenedName = TryShortenAttibuteResourceKey(identifier, maxLength, out tempKey);
                        tempKey += tailKey;
                    }

                    if (shortenedName)
                    {
                        identifier = tempKey;
                    }
                }

                // Used when the tail does not fit or no tail was requested. The whole identifier
                // is then cut to maxKeyLength without keeping the tail.
                if (!shortenedName)
                {
                    identifier = ShortenAttributeResourceKey(identifier, maxKeyLength);
                }
            }

            return identifier;
        }

        private static bool TryShortenAttibuteResourceKey(string key, int maxLength, out string shortenedKey)
        {
            shortenedKey = null;

            if (key.Length > maxLength && maxLength > 0)
            {
                var hash = StringUtilities.GetMD5Hash(key);
                // The result is exactly maxLength characters: a prefix of maxLength minus hash
                // length, then the hash. It fails when the hash alone is longer than maxLength.
                if (hash.Length <= maxLength && key.Length >= hash.Length)
                {
                    var reducedKey = key.Substring(0, maxLength - hash.Length);
                    shortenedKey = reducedKey + hash;
                }
            }

            return !string.IsNullOrEmpty(shortenedKey);
        }

        private static string ShortenAttributeResourceKey(string key, int maxLength)
        {
            string shortenedKey = string.Empty;

            if (!TryShortenAttibuteResourceKey(key, maxLength, out shortenedKey))
            {
                // Thrown when maxKeyLength cannot even hold the hash.
                throw new InvalidOperationException("Maximum key length is too small.");
            }

            return shortenedKey;
        }

        public static LocalizedStringsDictionary CreateEmptyDictionary(System.Globalization.CultureInfo culture)
        {
            return new LocalizedStringsDictionary(null, culture.Name);
        }

        public static LocalizedStringsDictionary LoadDictionaryFromPath(string dictionaryPath)
        {
            LocalizedStringsDictionary localizedStringsDictionary = null;
            if (dictionaryPath != null)
            {
                try
                {
                    // A null path returns null without touching the file system.
                    using (var fileStream = LongPathFile.OpenRead(dictionaryPath))
                    {
                        var deserializer = new XmlSerializer(typeof(LocalizedStringsDictionary));
                        localizedStringsDictionary = deserializer.Deserialize(fileStream) as LocalizedStringsDictionary;
                        localizedStringsDictionary.FilePath = dictionaryPath;
                    }
                }
                catch (InvalidOperationException)
                {
                    // Try with namespace
                    try
                    {
                        using (var fileStream = LongPathFile.OpenRead(dictionaryPath))
                        {
                            var deserializer = new XmlSerializer(typeof(LocalizedStringsDictionary), XmlNamespace);
                            localizedStringsDictionary = deserializer.Deserialize(fileStream) as LocalizedStringsDictionary;
                            localizedStringsDictionary.FilePath = dictionaryPath;
                        }
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                }
            }

            // Null when the path is null or either attempt fails with a catchable exception.
            return localizedStringsDictionary;
        }

        /// <summary>
        /// Adds an element with the provided key and value to the System.Collections.Generic.IDictionary`2.
        /// </summary>
        /// <param name="key">The object to use as the key of the element to add.</param>
        /// <param name="value">The object to use as the value of the element to add.</param>
        /// <param name="isCData">True if the value should be written as CDATA.</param>
        public void Add(string key, string value, bool isCData)
        {
            // The CDATA flag is recorded only after Add succeeds.
            Add(key, value);
            if (isCData)
            {
                _cdataValues.Add(key);
            }
        }

        public void Save()
        {
            // Requires FilePath to have been set by a load or an earlier Save(path).
            // CreateEmptyDictionary leaves it null.
            Save(FilePath);
        }

        public void Save(string filePath)
        {
            LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(filePath));
            using (var file = LongPathFile.Open(filePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
            {
                // OpenOrCreate does not truncate, so the old content is cleared. Otherwise a
                // shorter document would leave trailing bytes of the previous one.
                file.SetLength(0);
                FilePath = filePath;
                // Writes with no namespace, which is the form LoadDictionaryFromPath tries first.
                var serializer = new XmlSerializer(typeof(LocalizedStringsDictionary));
                var xmlSettings = new XmlWriterSettings()
                {
                    Encoding = Encoding.UTF8,
                    Indent = true
                };
                var xmlWriter = XmlWriter.Create(file, xmlSettings);
                serializer.Serialize(xmlWriter, this);
            }
        }

        /// <summary>
        /// Retrieve localized string. For data files, this should only be used to retrieve data specific to that localized data file!
        /// </summary>
        /// <param name="key">Key to the localized string.</param>
        /// <param name="fallbackValue">Fallback value.</param>
        /// <returns>The localized string, if not found then it returns the fallbackValue OR there may be case where null is returned if no fallbackValue specified</returns>
        public string GetString(string key, string fallbackValue)
        {
            string value;

            if (!TryGetValue(key, out value))
            {
                value = fallbackValue;
            }

            return value;
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader" /> stream from which the object is deserialized.</param>
        public override void ReadXml(XmlReader reader)
        {
            // Read while still positioned on the root element. Once Read moves on, the attribute
            // is no longer available. An empty root still carries the attribute.
            Language = reader.GetAttribute(_languageAttributeName);

            if (reader.IsEmptyElement)
            {
                return;
            }

            reader.Read();

            // MoveToContent skips whitespace and comments. The loop ends at the root's end
            // element.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == _entryElementName)
                {
                    var key = reader.GetAttribute(_keyAttributeName);
                    var value = string.Empty;
                    // An entry without a loc child keeps an empty-string value.
                    if (reader.Read() && reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == _localizedStringElementName)
                    {
                        if (!reader.IsEmptyElement)
                        {
                            // ReadString joins text and CDATA content, so CDATA values load as
                            // plain strings.
                            value = reader.ReadString();
                            reader.ReadEndElement();
                        }
                        else
                        {
                            reader.Skip();
                        }

                        // Consumes the entry's closing tag when loc was its last child.
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            reader.ReadEndElement();
                        }
                    }

                    Log.AssertIsNotNull(3966350140u, key, "Invalid key!");
                    Add(key, value);
                }
                else
                {
                    // Unknown elements are skipped with their whole subtree.
                    reader.Skip();
                }
            }
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter" /> stream to which the object is serialized.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Attributes on the root must be written before any child element.
            writer.WriteStartAttribute(_languageAttributeName);
            writer.WriteValue(Language);
            writer.WriteEndAttribute();

            foreach (var value in this)
            {
                writer.WriteStartElement(_entryElementName);

                writer.WriteStartAttribute(_keyAttributeName);
                writer.WriteValue(value.Key);
                writer.WriteEndAttribute();

                writer.WriteStartElement(_localizedStringElementName);
                if (_cdataValues.Contains(value.Key))
                {
                    new XCData(value.Value).WriteTo(writer);
                }
                else
                {
                    writer.WriteValue(value.Value);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        ///<inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
