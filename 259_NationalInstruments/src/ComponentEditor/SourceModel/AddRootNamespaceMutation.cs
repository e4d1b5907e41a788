using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Add a RootNamespaceId attribute to an EDR that has no value. This was saved as null previously.
    /// Since this should not happen (an empty EDR is invalid), we're adding in a new root namespace for them.
    /// </summary>
    internal partial class AddRootNamespaceMutation : IXmlMutation
    {
        private static readonly Version _version = VersionExtensions.Parse("4.9.0d3");
        private static readonly DateTime _date = new DateTime(2016, 12, 19);

        private static readonly XName _componentXName = XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd");
        private static readonly XName _componentHierarchyRoot = XName.Get("ComponentDefinitionEnvoyHierarchyRoot", "http://www.ni.com/GComponent.xsd");
        private static readonly XName _edrXName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");
        private static readonly XName _nameScopingEnvoyXName = XName.Get("NameScopingEnvoy", "http://www.ni.com/PlatformFramework");
        private static readonly XName _rootNamespaceIdXName = XName.Get("RootNamespaceId");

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

            // If this is the project file itself, skip mutation and return false.
            if (MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            // Files without a component definition are not component files, so they are left
            // unchanged.
            XElement bdtRoot = rootElement.Descendants(_componentXName).FirstOrDefault();
            if (bdtRoot == null)
            {
                // This is not a BDT File.
                return false;
            }

            // The legacy root envoy is renamed before the search below starts from it.
            XElement edrRoot = rootElement.Descendants(_edrXName).FirstOrDefault(element => element.Attribute("Name")?.Value == "RootEnvoy");
            if (edrRoot != null)
            {
                edrRoot.SetAttributeValue("Name", "Global Namespace");
            }

            // GetNewRootNamespace returns null when no root envoy was found. The chosen element
            // may also lack an Id, and either way no RootNamespaceId is written.
            string newNamespaceId = GetNewRootNamespace(edrRoot)?.Attribute(XName.Get("Id"))?.Value;

            if (newNamespaceId == null)
            {
                // Without an Id, the result still reports a change when the rename above happened.
                return edrRoot != null;
            }

            bdtRoot.SetAttributeValue(_rootNamespaceIdXName, newNamespaceId);
            return true;
        }

        /// <summary>
        /// Starting from the root envoy, the search follows a chain of single namescoping-envoy
        /// children and returns the deepest element on that chain. The walk stops where an element
        /// has more than one namescoping envoy child or none, or where it has a leaf child that is
        /// neither a namescoping envoy nor the hierarchy root. With a null start it returns null.
        /// </summary>
        private static XElement GetNewRootNamespace(XElement oldRootEnvoyElement)
        {
            // Runs down the tree from the root through the namescoping envoys, stopping once an element holds
            // a leaf child that is not an envoy or does not have exactly one namescoping envoy child
            XElement newNamespaceElement = oldRootEnvoyElement;
            while (newNamespaceElement != null)
            {
                var namescopingEnvoys = newNamespaceElement.Elements(_nameScopingEnvoyXName);
                if (newNamespaceElement.Elements().Where(element => !element.HasElements && element.Name != _nameScopingEnvoyXName && element.Name != _componentHierarchyRoot).Any() ||
                    !namescopingEnvoys.HasExactly(1))
                {
                    break;
                }

                newNamespaceElement = namescopingEnvoys.FirstOrDefault();
            }

            return newNamespaceElement;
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
