/*
 * Rewires build specifications in a project file so that configuration references pointing at
 * named sparse envoy managers become weak references by name, and copies the project's package
 * reference envoys next to each build specification. The package references are the
 * SourceFileReference children of the element that holds the first PackageReferencesDefinition;
 * without one nothing is touched. For each build specification, sibling sparse envoy managers
 * other than the default component are taken out of the document and parked by Id, then the
 * matching ComponentConfigurationReference children are replaced. The return value is true only
 * when at least one reference was replaced, not when envoys were merely removed or copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Move any package reference envoys from under the "Default Component" to the real target
    /// </summary>
    internal partial class PackageReferencesMovedToRealTargetMutation : IXmlMutation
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

            // Only the project file itself is mutated; skip anything else and return false.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            bool ret = false;
            XName buildSpecificationName = XName.Get("BuildSpecificationDefinition", "http://www.ni.com/GComponent.xsd");
            XName packageReferencesPlatformName = XName.Get("PackageReferencesDefinition", "http://www.ni.com/GComponent.xsd");
            XName componentConfigurationReferenceName = XName.Get("ComponentConfigurationReference", "http://www.ni.com/GComponent.xsd");
            XName weakDefaultComponentConfigurationReferenceName = XName.Get("WeakDefaultComponentConfigurationReference", "http://www.ni.com/GComponent.xsd");
            XName edrName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");
            XName sfrName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            // Lists are taken up front so that removing and adding elements inside the loops does
            // not disturb the enumeration.
            List<XElement> buildSpecifications = rootElement.Descendants(buildSpecificationName).ToList();
            var packageReferencesNode = rootElement.Descendants(packageReferencesPlatformName).FirstOrDefault()?.Parent;
            if (packageReferencesNode != null)
            {
                List<XElement> packageReferenceEnvoys = packageReferencesNode.Elements(sfrName).ToList();

                foreach (var buildSpec in buildSpecifications)
                {
                    bool packageReferenceMovedToTarget = false;
                    var buildSpecParent = buildSpec.Parent;
                    // Holds the removed envoys for this build specification only, keyed by Id;
                    // they are not re-added, so they leave the document once processing moves on.
                    Dictionary<string, XElement> parkedSparseEnvoys = new Dictionary<string, XElement>();
                    if (buildSpecParent != null)
                    {
                        var sparseEnvoys = buildSpecParent.Elements(edrName).ToList();
                        foreach (var envoy in sparseEnvoys)
                        {
                            // Value is read directly, so every EmbeddedDefinitionReference beside
                            // a build specification needs ModelDefinitionType and Name attributes,
                            // and a parked one also needs an Id that is unique among its siblings
                            // for the Dictionary.Add call.
                            string modelDefType = envoy.Attribute("ModelDefinitionType").Value;
                            string name = envoy.Attribute("Name").Value;
                            // The literal is the text Default\ Component with a backslash before
                            // the space; only an envoy with exactly that name stays in place.
                            if (modelDefType == "SparseEnvoyManager" && name != "Default\\ Component")
                            {
                                string id = envoy.Attribute("Id").Value;
                                parkedSparseEnvoys.Add(id, envoy);
                                envoy.Remove();
                                packageReferenceMovedToTarget = true;
                            }
                        }

                        foreach (var packageReferenceEnvoy in packageReferenceEnvoys)
                        {
                            // The copy keeps every attribute except Id and none of the child
                            // nodes, so each build specification parent gets its own reference
                            // without an Id.
                            XElement newPackageReferenceEnvoy = new XElement(packageReferenceEnvoy.Name, packageReferenceEnvoy.Attributes().Where(att => att.Name != "Id"));
                            buildSpecParent.Add(newPackageReferenceEnvoy);
                            packageReferenceMovedToTarget = true;
                        }
                    }

                    if (packageReferenceMovedToTarget)
                    {
                        // If nothing was parked or copied, this step is skipped; if only package
                        // references were copied, the dictionary is empty and no reference
                        // matches.
                        var componentConfigurationReferences = buildSpec.Elements(componentConfigurationReferenceName).ToList();
                        foreach (var envoyRef in componentConfigurationReferences)
                        {
                            // Each ComponentConfigurationReference must carry AssociatedEnvoyId; a
                            // reference whose Id was not parked here, such as one to the default
                            // component, is left as it is.
                            string refId = envoyRef.Attribute("AssociatedEnvoyId").Value;
                            XElement envoy;
                            if (parkedSparseEnvoys.TryGetValue(refId, out envoy))
                            {
                                envoyRef.Remove();
                                XElement weakReference = new XElement(weakDefaultComponentConfigurationReferenceName);
                                // The weak reference names its target by the parked envoy's Name,
                                // so an envoy named 'Target1' gives Target='Target1', and it is
                                // appended as the build specification's last child.
                                weakReference.SetAttributeValue("Target", envoy.Attribute("Name").Value);
                                buildSpec.Add(weakReference);
                                ret = true;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        #endregion
        #region Private Fields

        private static readonly Version _version
            = VersionExtensions.Parse("4.8.0d5");

        private static readonly DateTime _date
            = new DateTime(2016, 9, 22);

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
