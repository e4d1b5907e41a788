using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// This class is used for lookup of new help ids when migrating pre-16.0 SystemDesigner help ids to 16.0+ ids
    /// It instantiates a dictionary with all aliases in all files in the help mapping directory. 
    /// The dictionary takes in an old domain + id key and returns a new domain + id object.
    /// If mapping does not exist, returns null
    /// </summary>
    internal class HelpIdMapping
    {
        /// <summary>
        /// Immutable result of a lookup; all three values are fixed at construction.
        /// </summary>
        private readonly string _domain;
        private readonly string _id;
        /// <summary>
        /// Empty when the mapping entry has no pinoutVariant attribute.
        /// </summary>
        private readonly string _variant;

        public string Domain { get { return _domain; } }
        public string Id { get { return _id; } }
        public string Variant { get { return _variant; } }

        public HelpIdMapping(string domain, string id, string variant)
        {
            _domain = domain;
            _id = id;
            _variant = variant;
        }
    }

    internal class ContextHelpMapper
    {
        /// <summary>
        /// Search pattern passed to the directory listing, not a bare extension.
        /// </summary>
        private const string XmlExtension = "*.xml";
        private Dictionary<string, HelpIdMapping> _dictionary;

        public ContextHelpMapper()
        {
            _dictionary = new Dictionary<string, HelpIdMapping>();
            // The mapping folder is resolved against the application base directory; if it does
            // not exist the dictionary stays empty and every lookup returns null.
            AddDirectoryXmlToDictionary(LongPath.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Help", "sdhelpmappings"));
        }

        /// <summary>
        /// Gets the new mapped domain+id for the given domain and id, if a mapping exists
        /// </summary>
        /// <param name="domain">the old domain</param>
        /// <param name="id">the old id</param>
        /// <returns>The new mapping, if it exists. Null if it not.</returns>
        public HelpIdMapping GetMapped(string domain, string id)
        {
            // Must build the key exactly as AddXmlToDictionary does, old domain and old id joined
            // by a dot, for example "Dom.Id".
            string key = domain + "." + id;
            HelpIdMapping newMapping;
            // The result of TryGetValue is ignored on purpose; on a miss the out value is null,
            // which is what callers receive.
            _dictionary.TryGetValue(key, out newMapping);
            return newMapping;
        }

        private string GetStringFromAttribute(XAttribute attribute)
        {
            // Missing and empty attributes are both turned into an empty string so the checks
            // below treat them alike.
            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
            {
                return string.Empty;
            }
            return attribute.Value;
        }

        /// <summary>
        /// Reads all mappings from the xml file at filePath and adds them to the dictionary.
        /// </summary>
        /// <param name="filePath">The file which contains the mapping entries.</param>
        private void AddXmlToDictionary(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                var root = filePath.LoadXElement();
                // Every child of the root is read as a mapping entry, whatever its element name.
                foreach (var mappingElement in root.Elements())
                {
                    string oldDomain = GetStringFromAttribute(mappingElement.Attribute("oldDomain"));
                    string oldId = GetStringFromAttribute(mappingElement.Attribute("oldID"));
                    string newDomain = GetStringFromAttribute(mappingElement.Attribute("newDomain"));
                    string newId = GetStringFromAttribute(mappingElement.Attribute("newID"));
                    //Do not add mapping if any string is empty
                    if (!string.IsNullOrEmpty(oldDomain) && !string.IsNullOrEmpty(oldId) && !string.IsNullOrEmpty(newDomain) && !string.IsNullOrEmpty(newId))
                    {
                        // Keys are not unique by construction: "a.b" + "c" and "a" + "b.c" both
                        // give "a.b.c", and the first one loaded wins.
                        string oldKey = oldDomain + "." + oldId;
                        string pinoutVariant = GetStringFromAttribute(mappingElement.Attribute("pinoutVariant"));
                        //Do not add if key already exists
                        if (!_dictionary.ContainsKey(oldKey))
                        {
                            // Reading Value directly is sound here because the emptiness check
                            // above proves both attributes exist.
                            _dictionary.Add(oldKey, new HelpIdMapping(mappingElement.Attribute("newDomain").Value,
                                mappingElement.Attribute("newID").Value, pinoutVariant));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads all files in a directory and adds their content to the dictionary.
        /// </summary>
        /// <param name="dirPath">The directory containing files to read</param>
        private void AddDirectoryXmlToDictionary(string dirPath)
        {
            if (!string.IsNullOrEmpty(dirPath) && LongPathDirectory.Exists(dirPath))
            {
                string[] files = LongPathDirectory.GetFiles(dirPath, XmlExtension);
                foreach (string file in files)
                {
                    AddXmlToDictionary(file);
                }
            }
        }
    }
}
