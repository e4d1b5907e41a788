/*
 * Cleans the alias names of resources in shared resource collections when a non-project file is
 * upgraded. Alias attributes are gathered and grouped by each instance's Source value. Within each
 * group, any name containing a forbidden character has those characters replaced with '_' and is
 * then made unique against the group's other names. Only those changed names are written back,
 * escaped again for XML. The result says whether any attribute was rewritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Mutation that removes some invalid characters from alias names.
    /// </summary>
    internal class ResourceNameWithInvalidCharactersMutation : ForwardMutation
    {
        /// <summary>
        /// Each of these characters is replaced by '_', tab and newline included, since they fail
        /// the regex below too.
        /// </summary>
        private const string InvalidCharacters = "/&'\"<>|\\:\t\n";
        /// <summary>
        /// The regex forbids the same set of characters as InvalidCharacters, and an empty name
        /// counts as valid.
        /// </summary>
        private readonly Regex _validNameRegex = new Regex(@"^[^/&'\""<>|\t\n\\:]*$");

        public ResourceNameWithInvalidCharactersMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        /// <inheritdoc/>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            var madeChanges = false;
            addedNamespaces = null;

            // Unlike the GResource mutation, this one skips project files and only processes other
            // files.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            foreach (KeyValuePair<XName, List<XAttribute>> pair in GetAllResourcesGroupedByType(rootElement))
            {
                madeChanges |= UpdateAliasNames(pair.Value);
            }

            return madeChanges;
        }

        /// <summary>
        /// The returned dictionary maps a resource's Source value to the alias attributes of every
        /// instance of that resource, so names only have to be unique within one resource type.
        /// </summary>
        private Dictionary<XName, List<XAttribute>> GetAllResourcesGroupedByType(XElement rootElement)
        {
            var resourceList = new Dictionary<XName, List<XAttribute>>();

            // for each shared resource collection
            foreach (var grc in rootElement.Descendants(XName.Get("SharedResourceCollection", "http://www.ni.com/SharedResourceCollection")))
            {
                // for each resource in the collection
                foreach (var group in grc.Descendants(XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore")))
                {
                    // The string Source value is converted to the XName key, so a value in
                    // "{namespace}name" form is split into its namespace and local name.
                    var definition = group.Attribute("Source").Value;

                    // An instance with no alias still adds an empty list for its Source value, and
                    // that list produces no changes later.
                    if (!resourceList.ContainsKey(definition))
                    {
                        resourceList[definition] = new List<XAttribute>();
                    }

                    foreach (var mappings in group.Elements(XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore")))
                    {
                        var aliasNameAttribute = mappings.Attribute(XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel"));

                        if (aliasNameAttribute != null)
                        {
                            // for each alias name that has a value
                            resourceList[definition].Add(aliasNameAttribute);
                            // Only the first Symbols child that has an alias attribute is
                            // collected for each instance.
                            break; // only need to update alias name once
                        }
                    }
                }
            }

            return resourceList;
        }

        private bool UpdateAliasNames(List<XAttribute> nameAttributes)
        {
            var uniqueNamesToUpdate = new HashSet<string>();
            var namesInvalid = new List<Tuple<XAttribute, string>>();

            // mutate out any non-unique and invalid names
            foreach (var name in nameAttributes)
            {
                // The stored value is unescaped before it is checked, so the regex sees the real
                // characters rather than their XML escapes.
                var currentName = DeserializeAliasName(name.Value);

                if (!_validNameRegex.IsMatch(currentName))
                {
                    namesInvalid.Add(new Tuple<XAttribute, string>(name, currentName));
                }
                else
                {
                    // All valid names go into the set before any invalid name is renamed, so a new
                    // name cannot take one that already exists. Valid names are never changed,
                    // even if two of them are equal.
                    uniqueNamesToUpdate.Add(currentName);
                }
            }

            foreach (var name in namesInvalid)
            {
                string newValidName = name.Item2;
                // sanitization
                newValidName = ReplaceInvalidCharacters(newValidName);
                // uniqueness persistence through potentially repeated modifications of the file.
                newValidName = CreateUniqueName(newValidName, uniqueNamesToUpdate);

                // Each new name is added to the set, so two invalid names that sanitize to the
                // same text get different names.
                uniqueNamesToUpdate.Add(newValidName);
                name.Item1.SetValue(SerializeAliasName(newValidName));
            }

            // Returns true exactly when at least one invalid name was rewritten.
            return namesInvalid.Any();
        }

        private string ReplaceInvalidCharacters(string name)
        {
            var modifiedName = name;

            foreach (var character in InvalidCharacters)
            {
                modifiedName = modifiedName.Replace(character, '_');
            }

            return modifiedName;
        }

        private string CreateUniqueName(string desiredName, HashSet<string> existentNames)
        {
            if (existentNames.Contains(desiredName) == false)
            {
                return desiredName;
            }

            // Numbering starts at 2. For example, if "a_b" and "a_b_2" are already taken, the loop
            // moves on to 3 and returns "a_b_3".
            int counter = 2;
            while (existentNames.Contains($"{desiredName}_{counter}"))
            {
                ++counter;
            }

            return $"{desiredName}_{counter}";
        }

        private string SerializeAliasName(string value)
        {
            return DataValueSerializer.EscapeStringForXmlContent(value);
        }

        private string DeserializeAliasName(string value)
        {
            return DataValueSerializer.UnescapeStringFromXmlContent(value);
        }
    }
}
