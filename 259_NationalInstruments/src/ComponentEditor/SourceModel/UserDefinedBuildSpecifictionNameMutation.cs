using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This mutation removes the 'User_' prefix from a user defined build spec name.  It also removes 'User_' from
    /// any build spec reference mirror names and associated build spec names.  The user defined spec flag is now
    /// being used to determine if the user defined the build spec name
    /// </summary>
    internal class UserDefinedBuildSpecifictionNameMutation : IXmlMutation
    {
        public UserDefinedBuildSpecifictionNameMutation(Version version, DateTime dateAdded)
        {
            Version = version;
            DateAdded = dateAdded;
        }

        public MutationAttributes Attributes => MutationAttributes.MutateForward;

        public Version Version { get; }

        public DateTime DateAdded { get; }

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Only project files are changed here, which is the opposite of the binding-keyword
            // mutation that skips project files.
            if(!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }
            var buildSpecEnvoyName = XName.Get("NameScopingEnvoy", "http://www.ni.com/PlatformFramework");
            var buildSpecElementName = XName.Get("BuildSpecificationDefinition", ComponentNamespaceSchema.ParsableNamespaceName);
            var buildSpecRefName = XName.Get("BuildSpecificationReferenceDefinition", ComponentNamespaceSchema.ParsableNamespaceName);

            foreach(var de in rootElement.Descendants(buildSpecEnvoyName))
            {
                var modelDefinitionType = de.Attribute("ModelDefinitionType");
                if(modelDefinitionType != null)
                {
                    if(modelDefinitionType.Value == "BuildSpecification")
                    {
                        // This throws NullReferenceException if a build spec envoy has no Name
                        // attribute.
                        string buildSpecName = de.Attribute("Name").Value;
                        var buildSpecComponents = de.Descendants(buildSpecElementName);
                        if(buildSpecName.StartsWith("User_", StringComparison.Ordinal))
                        {
                            // Strip out the 'User_' from the mirror name.
                            var mirrorNameAttribute = de.Attribute("MirrorName");
                            if(mirrorNameAttribute != null)
                            {
                                string mirrorName = mirrorNameAttribute.Value;
                                // Only the last occurrence of the full name inside the mirror name
                                // loses its 'User_' prefix. If the name does not occur there,
                                // LastIndexOf gives -1 and Remove throws.
                                string strippedMirrorName = mirrorName.Remove(mirrorName.LastIndexOf(buildSpecName, StringComparison.Ordinal), "User_".Length);

                                de.SetAttributeValue("MirrorName", strippedMirrorName);
                            }

                            // Set the name to the stripped version of the name.
                            de.SetAttributeValue("Name", buildSpecName.Substring("User_".Length));

                            // Set the user defined name flag on the components
                            foreach(var bsc in buildSpecComponents)
                            {
                                // The flag keeps the fact that the user chose the name, which the
                                // stripped prefix used to record.
                                bsc.SetAttributeValue("HasUserDefinedName", true);
                            }
                        }
                    }
                    else if(modelDefinitionType.Value == "BuildSpecificationReference")
                    {
                        string referenceName = de.Attribute("Name").Value;
                        var buildSpecRefComponents = de.Descendants(buildSpecRefName);
                        if(referenceName.StartsWith("User_", StringComparison.Ordinal))
                        {
                            //Strip 'User_' from the mirror name of the build spec reference
                            //and the component build spec name
                            var mirrorNameAttribute = de.Attribute("MirrorName");
                            if(mirrorNameAttribute != null)
                            {
                                string mirrorName = mirrorNameAttribute.Value;
                                // The mirror name must have at least four ':'-separated parts, or
                                // indexing parts 2 and 3 throws IndexOutOfRangeException.
                                string[] mirrorNameGroups = mirrorName.Split(':');

                                // [2] and [3] will not start with User_ for AdditionalTargets and AdditionalDependencies reference sets
                                // but will start with User_ for LibraryContents and ApplicationContents reference sets
                                for(int i = 2; i < 4; i++)
                                {
                                    if(mirrorNameGroups[i].StartsWith("User_", StringComparison.Ordinal))
                                    {
                                        mirrorNameGroups[i] = mirrorNameGroups[i].Substring("User_".Length);
                                    }
                                }
                                string strippedMirrorName = string.Join(":", mirrorNameGroups);
                                de.SetAttributeValue("MirrorName", strippedMirrorName);
                            }

                            foreach(var bsrc in buildSpecRefComponents)
                            {
                                // Every nested build spec reference must carry
                                // AssociatedBuildSpecName, or reading it throws
                                // NullReferenceException.
                                string associatedBuildSpecName = bsrc.Attribute("AssociatedBuildSpecName").Value;
                                if(associatedBuildSpecName.StartsWith("User_", StringComparison.Ordinal))
                                {
                                    bsrc.SetAttributeValue("AssociatedBuildSpecName", associatedBuildSpecName.Substring("User_".Length));
                                }
                            }
                            // Set the Name to the stripped version
                            de.SetAttributeValue("Name", referenceName.Substring("User_".Length));
                        }
                    }
                }
            }
            // It always returns true for project files, whether or not any name was changed.
            return true;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }
    }
}
