/*
 * Sets the ContentType attribute of every DistributionDefinition in the GComponent namespace to
 * "Source", whatever its previous value. Definitions without the attribute are left without one.
 * The result is true when at least one attribute was rewritten, and MutateBackward throws because
 * the mutation is forward only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// Mutates file versions 5.0f0 backwards so that content types are enums instead of strings
    ///
    /// See: A71740
    internal sealed class DistributionContentTypeFromStringToEnumMutation : IXmlMutation
    {
        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.ForwardOnly;

        /// <inheritdoc />
        public Version Version => _version;

        /// <inheritdoc />
        public DateTime DateAdded => _date;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // set "out" param
            addedNamespaces = null;
            var result = false;
            var distributionDefinitionName = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            foreach (var distributionDefinitionElement in rootElement.Descendants(distributionDefinitionName))
            {
                var contentTypeAttribute = distributionDefinitionElement.Attribute("ContentType");
                // A missing ContentType is not added, so such definitions do not affect the
                // result.
                if (contentTypeAttribute != null)
                {
                    // Every existing value is overwritten; for example "Binary" also becomes
                    // "Source".
                    contentTypeAttribute.SetValue("Source");
                    result = true;
                }
            }
            return result;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Exposed through the Version and DateAdded properties.
        /// </summary>
        private static readonly Version _version = VersionExtensions.Parse("5.1.0d0");
        private static readonly DateTime _date = new DateTime(2017, 04, 25);
    }
}
