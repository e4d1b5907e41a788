using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Adds a setting for AutoIncrementOnBuild
    /// </summary>
    internal partial class DistributionAutoIncrementBuildVersionMutation : IXmlMutation
    {
        #region Propeties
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

        #region Public Methods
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
            XName distributionDefinition = XName.Get("DistributionDefinition", "http://www.ni.com/GComponent.xsd");
            // Only the first distribution definition in the document gets the setting. Any later
            // ones are left without it.
            var definition = rootElement.Descendants(distributionDefinition).FirstOrDefault();
            if (definition != null)
            {
                // The new setting is written as false, so migrated distributions do not start
                // auto-incrementing their build version.
                definition.SetAttributeValue("AutoIncrementOnBuild", false);
                ret = true;
            }
            return ret;
        }
        #endregion

        #region Private Fields

        private static readonly Version _version
            = VersionExtensions.Parse("4.8.0d6");

        private static readonly DateTime _date
            = new DateTime(2016, 10, 11);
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
