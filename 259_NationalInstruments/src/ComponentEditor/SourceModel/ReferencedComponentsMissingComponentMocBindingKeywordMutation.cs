using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Adds the "ComponentMoC" binding keyword to source file references of referenced components that lack it
    /// </summary>
    internal partial class ReferencedComponentsMissingComponentMocBindingKeywordMutation : IXmlMutation
    {
        #region Public methods

        /// <summary>
        /// Gets the flags specifying what kind of code gen mutation this is.
        /// </summary>
        public MutationAttributes Attributes
        {
            get
            {
                return MutationAttributes.UpdatesWorkspaceModelNamespaces;
            }
        }

        /// <summary>
        /// Gets the version that this mutation changes the source model to.
        /// </summary>
        public Version Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Gets the date this mutation was written.
        /// </summary>
        public DateTime DateAdded
        {
            get
            {
                return _date;
            }
        }

        /// <summary>
        /// Transforms the older model to the newer mode.
        /// </summary>
        /// <param name="rootElement">Root model element.</param>
        /// <param name="addedNamespaces">Required namespaces.</param>
        /// <returns>True if change sucessfull.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool ret = false;
            XName sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");

            // Attributes are only edited here and no element is added or removed, so enumerating
            // the live Descendants query is allowed.
            foreach (XElement element in rootElement.Descendants(sourceFileReferenceName))
            {
                XName attributeName = XName.Get("OverridingModelDefinitionType");
                XAttribute overridingModelDefinitionTypeAttribute = element.Attribute(attributeName);

                if (overridingModelDefinitionTypeAttribute != null
                    && overridingModelDefinitionTypeAttribute.Value.Equals("ReferencedComponentDefinition",
                        StringComparison.Ordinal))
                {
                    XName bindingsAttributeName = XName.Get("Bindings");
                    XAttribute bindingsAttribute = element.Attribute(bindingsAttributeName);

                    // Contains is a substring test, so any existing keyword that contains this
                    // text also counts as present. A reference with no Bindings attribute is
                    // skipped, not given one.
                    if (bindingsAttribute != null && !bindingsAttribute.Value.Contains("ComponentMoC"))
                    {
                        // The keyword is appended after a comma. For example,
                        // "Envoy,DefinitionReference" becomes
                        // "Envoy,DefinitionReference,ComponentMoC".
                        bindingsAttribute.SetValue(bindingsAttribute.Value + ",ComponentMoC");
                        ret = true;
                    }
                }
            }

            return ret;
        }
        #endregion

        #region Private Fields

        private static readonly Version _version
            = VersionExtensions.Parse("4.8.0f0");

        private static readonly DateTime _date
            = new DateTime(2016, 10, 28);
        #endregion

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
