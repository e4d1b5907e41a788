using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    public static class MutationUtility
    {
        #region Public Methods

        /// <summary>
        /// Finds ParsableNamespace elements of the platform framework namespace and changes their Name
        /// attribute to the value in the mapping dictionary. Every renamed namespace is added to
        /// <paramref name="addedNamespaces"/> with the given version.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <param name="namespaceRenames"></param>
        /// <returns>bool that indicates if mutation was performed</returns>
        public static bool UpdateParseableNamespaces(ref XElement rootElement, IDictionary<string, string> namespaceRenames, Version version, ref IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;

            foreach (KeyValuePair<string, string> kvp in namespaceRenames)
            {
                if (kvp.Key != kvp.Value)
                {
                    // Only ParsableNamespace elements in the PlatformFramework namespace are
                    // considered. Identity pairs are skipped above so that they are never reported
                    // as changes.
                    foreach (XElement element in rootElement.Descendants(XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework")))
                    {
                        XAttribute attrib = element.Attribute("Name");

                        if ((attrib != null) && (attrib.Value == kvp.Key))
                        {
                            attrib.Value = kvp.Value;

                            // The dictionary is created lazily, so it stays null when nothing was
                            // renamed.
                            if (addedNamespaces == null)
                                addedNamespaces = new Dictionary<string, Version>();

                            // Two matching elements may map to the same new name, which keeps a
                            // single entry.
                            addedNamespaces[kvp.Value] = version;

                            mutated = true;
                        }
                    }
                }
            }

            return mutated;
        }

        /// <summary>
        /// Loops over all the elements in the XML, all of its attributes including the Value attribute, replacing 
        /// the first item of the key value pair with the second item of the key value pair.
        /// </summary>
        /// <param name="rootElement"> the xml document to be looped over. </param>
        /// <param name="valueRenames"> the old values to be replaced, mapped to the new values. </param>
        /// <returns> true if any mutations were required. </returns>
        public static bool ReplaceAllValueOccurences(ref XElement rootElement, IDictionary<string, string> valueRenames)
        {
            var mutated = false;
            foreach(var element in rootElement.DescendantsAndSelf())
            {
                foreach(var attribute in element.Attributes())
                {
                    var originalValue = attribute.Value;
                    // Renames are applied in dictionary order, each one to the output of the
                    // previous. A later key can therefore match text produced by an earlier
                    // replacement. The match is a substring match, so a key is also replaced
                    // inside longer values.
                    var newValue = valueRenames.Aggregate(attribute.Value,
                        (str, entry) => str.Replace(entry.Key, entry.Value));
                    if(!originalValue.Equals(newValue))
                    {
                        mutated = true;
                        attribute.SetValue(newValue);
                    }
                }
            }
            return mutated;
        }

        #endregion Public Methods
    }
}
