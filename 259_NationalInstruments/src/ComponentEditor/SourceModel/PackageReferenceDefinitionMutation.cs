using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    internal partial class PackageReferenceDefinitionMutation : IXmlMutation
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
            const string PlatformFrameworkNamespace = "http://www.ni.com/PlatformFramework";
            bool modified = false;
            // New element Ids start one above the largest content Id already in the document, so
            // they never clash with existing ones. The counter rises for each envoy created.
            uint contentIdCounter = MutationHelpers.FindMaxContentId(rootElement) + 1;

            // We have to head off an InvalidOperationException by ToListing the Descendants.
            // This is due to rootElement being modified in the foreach loop
            foreach (XElement element in rootElement.Descendants().ToList())
            {
                // Add the bindings
                if (element.Name == XName.Get("SourceFileReference", PlatformFrameworkNamespace))
                {
                    // The element is moved only when the binding was actually added, so a second
                    // run finds the keyword present and leaves the structure alone.
                    if (MutationHelpers.MutateBindings(element, "HideInfFilesTree", string.Empty))
                    {
                        modified = true;

                        // for newly created components there are no existing packagereference node
                        // we have to create this from scrath by ourselves 
                        XElement configurationElement = element.Parent;

                        // need to modify the source flie reference created for package reference definition 
                        if (!IsPackageReferencesEnvoy(configurationElement))
                        {
                            // An existing ProjectReferences envoy under the same parent is reused.
                            // A new one is made only when none exists, so one parent never gets
                            // two of them.
                            XElement envoyElement = FindPackageReferencesEnvoyUnderElement(configurationElement);
                            if (envoyElement == null)
                            {
                                envoyElement = new XElement(XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace));
                                envoyElement.SetAttributeValue("Bindings", "Envoy,DefinitionReference,PackageReferencesDefinition,EmbeddedReference,{http://www.ni.com/PlatformFramework}ByReferenceRoot");
                                envoyElement.SetAttributeValue("Id", contentIdCounter++);
                                envoyElement.SetAttributeValue("ModelDefinitionType", "PackageReferencesDefinition");
                                envoyElement.SetAttributeValue("Name", "ProjectReferences");

                                XElement packageRefDefinition = new XElement(XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd"));
                                envoyElement.Add(packageRefDefinition);
                                configurationElement.Add(envoyElement);
                            }
                            // The element is detached and reattached under the envoy. The walk is
                            // over a list taken beforehand, so the move does not upset the
                            // enumeration.
                            element.Remove();
                            envoyElement.Add(element);
                        }
                    }
                }

                // If this is an embedded reference, add the HideInf bindings. This goes
                // for the server sparse envoy or the nte
                if (element.Name == XName.Get("EmbeddedDefinitionReference", PlatformFrameworkNamespace))
                {
                    // Embedded references always get the HideInfFilesTree binding, including the
                    // ProjectReferences envoy created just above.
                    modified |= MutationHelpers.MutateBindings(element, "HideInfFilesTree", string.Empty);
                }
                else if (element.Name == _packageReferencesName)
                {
                    // Find the Package Reference Definitions and bind them the the By Reference Root
                    XElement parent = element.Parent;
                    // The parent of a package references definition gets the ByReferenceRoot
                    // binding instead.
                    modified |= MutationHelpers.MutateBindings(parent, string.Empty, "{http://www.ni.com/PlatformFramework}ByReferenceRoot");
                }
            }

            return modified;
        }

        /// <summary>
        /// The envoy is recognised only by its Name attribute being exactly "ProjectReferences",
        /// whatever its element name.
        /// </summary>
        private bool IsPackageReferencesEnvoy(XElement element)
        {
            return element.Attribute("Name")?.Value == "ProjectReferences";
        }

        private XElement FindPackageReferencesEnvoyUnderElement(XElement element)
        {
            var childElements = element.Elements().Where(IsPackageReferencesEnvoy);
            return childElements.FirstOrDefault();
        }
        #endregion

        #region Private Fields

        private static readonly Version _version = VersionExtensions.Parse("4.9.0d2");

        private static readonly DateTime _date = new DateTime(2016, 12, 9);

        private static readonly XName _packageReferencesName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");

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
