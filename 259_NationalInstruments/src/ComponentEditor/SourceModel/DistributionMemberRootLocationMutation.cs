/*
 * Renames four RootLocation values on distribution member dependency sources by inserting an
 * underscore before the bit count. The mapping table drives the change. Values that are not in the
 * table, including ones already renamed, are left as they are, so running the mutation again
 * changes nothing.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Renames the XML value for the root locations.
    /// </summary>
    internal class DistributionMemberRootLocationMutation : IXmlMutation
    {
        /// <summary>
        /// These values are returned unchanged by the Version and DateAdded properties below.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("4.8.0d1");
        private static readonly DateTime _date = new DateTime(2016, 8, 24);

        /// <summary>
        /// Keys are old spellings and values are new ones. The default comparer makes the lookup
        /// case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, string> _rootLocation = new Dictionary<string, string>() {
            { "ApplicationFiles32", "ApplicationFiles_32" },
            { "ApplicationFiles64", "ApplicationFiles_64" },
            { "System32", "System_32" },
            { "System64", "System_64" } };

        /// <inheritdoc />
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.IsGenerated;
            }
        }

        /// <inheritdoc />
        public Version Version
        {
            get { return _version; }
        }

        /// <inheritdoc />
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            bool modified = false;
            XName memberName = XName.Get("DistributionMemberDependencySource", GComponentSchema.ModelNamespace);
            foreach (var member in rootElement.Descendants(memberName))
            {
                var rootLocation = member.Attribute("RootLocation");
                if (rootLocation != null)
                {
                    string rootLocationValue = rootLocation.Value;
                    string newRootLocation;
                    // For example, RootLocation="System64" becomes "System_64", while "system64"
                    // or "System_64" is not found and stays unchanged.
                    if (_rootLocation.TryGetValue(rootLocationValue, out newRootLocation))
                    {
                        member.SetAttributeValue("RootLocation", newRootLocation);
                        modified = true;
                    }
                }
            }

            return modified;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }
    }
}
