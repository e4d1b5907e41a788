using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Move the items from the ComponentDefinitionSrcFileRoot envoy up to the global namespace
    /// </summary>
    internal partial class RemoveComponentSupportFileRootMutation : IXmlMutation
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
        /// Performs the migration on the specified LabVIEW definition of a Source Model.
        /// </summary>
        /// <param name="rootElement">Root model element.</param>
        /// <param name="addedNamespaces">Required namespaces.</param>
        /// <returns>true if change successful.</returns>
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // If this is the project file itself, skip mutation and return false.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool success = false;

            XName componentXName = XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd");
            XName examFileName = XName.Get("EnvoyManagerFile", "http://www.ni.com/PlatformFramework");
            XName edrName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");

            XElement componentElement = rootElement.Descendants(componentXName).FirstOrDefault();
            if(componentElement == null)
            {
                return false;
            }

            // When the component has no RootNamespaceId, the comparison below matches only
            // elements that also have no Id.
            string rootNamespaceId = componentElement.Attribute("RootNamespaceId")?.Value;

            XElement exam = rootElement.Descendants(examFileName).FirstOrDefault();
            if (exam != null)
            {
                // The global namespace is whichever element inside the envoy manager file carries
                // the component's RootNamespaceId.
                var globalNamespace = exam.Descendants().FirstOrDefault(e => e.Attribute("Id")?.Value == rootNamespaceId);
                var supportFilesFolder = exam.Descendants(edrName).FirstOrDefault(e => e.Attribute("ModelDefinitionType")?.Value == @"{http://www.ni.com/GComponent.xsd}ComponentDefinitionSupportFileRoot");
                // Nothing moves unless both the global namespace and the support file root exist.
                // With only one of them the file stays unchanged and the result is false.
                if (supportFilesFolder != null && globalNamespace != null)
                {
                    success = true;
                    // Move the items to be the global namespace's children
                    foreach (XElement oldFileReference in supportFilesFolder.Descendants(edrName)
                                                                            .Where(e => e.Attribute("ModelDefinitionType")?.Value == @"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"))
                    {
                        globalNamespace.Add(oldFileReference);
                    }

                    supportFilesFolder.Remove();
                }
            }

            return success;
        }
        #endregion

        #region Private Fields

        private static readonly Version _version
            = VersionExtensions.Parse("4.9.0d4");

        private static readonly DateTime _date
            = new DateTime(2016, 12, 28);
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
