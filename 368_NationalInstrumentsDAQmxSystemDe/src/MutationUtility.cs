/*
 * Provides two XML rewriting helpers for schema mutations, each returning whether anything
 * changed. UpdateParsableNamespaces renames the Name attribute of ParsableNamespace elements from
 * an old to a new namespace. It records each new namespace with the given version in
 * addedNamespaces, creating that dictionary only on the first rename. ReplaceAllValueOccurrences
 * substitutes substrings in every attribute value of every descendant element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    internal static class MutationUtility
    {
        public static bool UpdateParsableNamespaces(ref XElement rootElement,
                                                        IDictionary<string, string> namespaceReplacements,
                                                        Version version,
                                                        ref IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            foreach (KeyValuePair<string, string> replacement in namespaceReplacements)
            {
                string oldNS = replacement.Key;
                string newNS = replacement.Value;

                // Identity entries are skipped, so they neither mark the document as mutated nor
                // add a namespace entry.
                if (oldNS == newNS)
                {
                    continue;
                }

                var elements = rootElement.Descendants(XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework"));
                foreach (XElement element in elements)
                {
                    XAttribute attribute = element.Attribute("Name");
                    if (attribute == null || attribute.Value != oldNS)
                    {
                        continue;
                    }
                    attribute.Value = newNS;

                    // The dictionary stays null when no element matched any replacement.
                    if (addedNamespaces == null)
                    {
                        addedNamespaces = new Dictionary<string, Version>();
                    }
                    // The same new namespace may be rewritten twice, for example when two
                    // ParsableNamespace elements match, so it keeps a single entry.
                    addedNamespaces[newNS] = version;
                    mutated = true;
                }
            }

            return mutated;
        }

        public static bool ReplaceAllValueOccurrences(ref XElement rootElement,
                                                        IDictionary<string, string> valueRenames)
        {
            bool mutated = false;
            // Descendants excludes the root itself, so attributes on rootElement are never
            // rewritten.
            var allElements = rootElement.Descendants();
            foreach (XElement currentElement in allElements)
            {
                foreach (XAttribute a in currentElement.Attributes())
                {
                    string originalValue = a.Value;
                    // Renames apply in the dictionary's enumeration order, each to the output of
                    // the previous one, so chained keys compound: with renames A→B and B→C, a
                    // value "A" ends as "C".
                    string newValue = valueRenames.Aggregate(a.Value, (str, entry) => str.Replace(entry.Key, entry.Value));

                    if (!originalValue.Equals(newValue))
                    {
                        mutated = true;
                        a.SetValue(newValue);
                    }
                }
            }

            return mutated;
        }
    }
}
