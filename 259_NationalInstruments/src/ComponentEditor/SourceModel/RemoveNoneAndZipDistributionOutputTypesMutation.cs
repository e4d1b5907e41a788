using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal sealed partial class RemoveNoneAndZipDistributionOutputTypesMutation : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("5.0.0d0");

        private static readonly DateTime _date = new DateTime(2017, 3, 3);

        /// <summary>
        /// Gets the flags specifying what kind of code gen mutation this is.
        /// </summary>
        public MutationAttributes Attributes
        {
            get { return MutationAttributes.UpdatesWorkspaceModelNamespaces; }
        }

        /// <summary>
        /// Gets the version that this mutation changes the source model to.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// Gets the date this mutation was written.
        /// </summary>
        public DateTime DateAdded
        {
            get { return _date; }
        }

        /// <summary>
        /// Performs the migration on the specified LabVIEW definition of a Source Model.
        /// </summary>
        /// <param name="rootElement">Root model element.</param>
        /// <param name="addedNamespaces">Required namespaces.</param>
        /// <returns>true if change successful.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool madeChange = false;
            XName distributionDefinition = XName.Get("DistributionDefinition", @"http://www.ni.com/GComponent.xsd");
            foreach (var definition in rootElement.Descendants(distributionDefinition))
            {
                var contentTypeAttribute = definition.Attribute("DistributionOutputType");
                if (contentTypeAttribute != null)
                {
                    // Only the retired None and Zip output types are removed. Any other value is
                    // kept.
                    if (contentTypeAttribute.Value == "None" || contentTypeAttribute.Value == "Zip")
                    {
                        contentTypeAttribute.Remove();
                        madeChange = true;
                    }
                }
            }

            return madeChange;
        }

        /// <summary>
        /// Mutates the XML backward: this mutation is forward only, so nothing changes.
        /// </summary>
        /// <param name="rootElement">Root model element.</param>
        /// <param name="addedNamespaces">Required namespaces: none.</param>
        /// <returns>false: nothing changed.</returns>
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return false;
        }
    }
}
