using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Adds the ComponentBaseType_Library or ComponentBaseType_Application keyword based
    /// on the component type and whether it is already there
    /// </summary>
    internal partial class AddComponentTypeBindingKeyword : IXmlMutation
    {
        #region Properties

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

        #endregion

        #region Public methods

        /// <summary>
        /// Transforms the older model to the newer mode.
        /// </summary>
        /// <param name="rootElement">Root model element.</param>
        /// <param name="addedNamespaces">Required namespaces.</param>
        /// <returns>True if change sucessfull.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            XName sfrName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            XName edrName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");

            bool ret = false;
            IEnumerable<XElement> sfrs = rootElement.Descendants(sfrName);
            IEnumerable<XElement> edrs = rootElement.Descendants(edrName);

            // Both source file references and embedded references are checked. Only those whose
            // model definition type is exactly ComponentDefinition are changed.
            foreach (var sfr in sfrs.Concat(edrs).Where(e => e.Attribute("ModelDefinitionType")?.Value == "ComponentDefinition"))
            {
                var bindings = sfr.Attribute("Bindings");
                if (bindings != null)
                {
                    // A component that already states either base type is left as is. Otherwise it
                    // defaults to Library, never Application.
                    if (!bindings.Value.Contains("ComponentBaseType_Application") &&
                            !bindings.Value.Contains("ComponentBaseType_Library"))                    
                    {
                        // The Library keyword is appended after a comma to the existing list.
                        bindings.SetValue(bindings.Value + ",ComponentBaseType_Library");
                        ret = true;
                    }
                }
            }

            return ret;
        }
        #endregion

        #region Private Fields

        private static readonly Version _version = VersionExtensions.Parse("4.9.0d1");

        private static readonly DateTime _date = new DateTime(2016, 11, 4);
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
