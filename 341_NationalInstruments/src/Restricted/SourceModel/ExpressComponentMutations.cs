using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Performs various operations to update LabVIEW Core, LabVIEW APS, and HLS targets into LabVIEW Communication Component.
    /// </summary>
    internal class ExpressComponentMutation : ForwardMutation
    {
        public ExpressComponentMutation(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward (ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Set before the project check so the out parameter is assigned on every return path.
            addedNamespaces = null;

            // only mutate document if it is a project (not .lvlib, library, or typedef)
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;
            
            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.DoExpressComponentMutation(out addedNamespaces);
        }
    }

    /// <summary>
    /// Changes any HLSRequirement and HLSTargets into existing components so we don't lose customer info.
    /// </summary>
    internal class MutateHlsTargetsToComponents : ForwardMutation
    {
        public MutateHlsTargetsToComponents(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // only mutate document if it is a project (not .lvlib, library, or typedef)
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.MutateHlsTargetsToComponents(out addedNamespaces);
        }
    }

    /// <summary>
    /// In 2014, we did not have default component configuration. We now set this value at load so we don't loose info
    /// in the IDE camon.
    /// </summary>
    internal class MutateDefaultComponentConfigurationFormat : ForwardMutation
    {
        public MutateDefaultComponentConfigurationFormat(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var sodeDocumentWasMutated = false;
            // Unlike the other mutations here, this one runs on every document kind, not only
            // project files.
            var componentDefinition = XName.Get("ComponentDefinition", "http://www.ni.com/GComponent.xsd");
            var componentConfig = XName.Get("ComponentConfiguration", "http://www.ni.com/GComponent.xsd");
            foreach(var definition in rootElement.Descendants(componentDefinition))
            {
                // Materialised to a list because IsDefault attributes are removed while iterating.
                var configElements = definition.Descendants(componentConfig).ToList();
                
                //find out if the `.SOde` was mutated.
                if (definition.Attribute("DefaultConfigurationName") == null)
                {
                    sodeDocumentWasMutated = true;
                    
                    //grab default configuration name from IsDefault child configuration attribute on a child element of the definition
                    string defaultConfigName = string.Empty;
                    foreach (var config in configElements)
                    {
                        var isDefaultAttrib = config.Attribute("IsDefault");
                        if (isDefaultAttrib != null)
                        {
                            //set the default configuration name to the name of the configuration with IsDefault set to True
                            if (isDefaultAttrib.Value == "True" || isDefaultAttrib.Value == "true")
                            {
                                // When several configurations are marked default, the last one
                                // wins.
                                defaultConfigName = config.Attribute("Name").Value;
                            }

                            //delete the child configuration's IsDefault attribute
                            isDefaultAttrib.Remove();
                        }                        
                    }

                    //if none of the child configuration's are marked as default then default to the first
                    if (string.IsNullOrEmpty(defaultConfigName))
                    {
                        // First() throws when the definition has no ComponentConfiguration
                        // descendants, and a configuration without a Name attribute throws here.
                        defaultConfigName = configElements.First().Attribute("Name").Value;
                    }

                    //now add the default configuration attribute to configuration element
                    definition.SetAttributeValue("DefaultConfigurationName", defaultConfigName);
                }
            }
            // True when at least one definition gained DefaultConfigurationName.
            return sodeDocumentWasMutated;
        }
    }

    /// <summary>
    /// 3797838 - Altair: Altair's MirroredHlsBitfileBuildSpecification should be changed to MirroredHlsBitfileBuildComponent
    /// in the persistence format.   
    /// </summary>
    internal class MutateAltairBitfileBuildSpecsToComponent : ForwardMutation
    {
        public MutateAltairBitfileBuildSpecsToComponent(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // only mutate document if it is a project (not .lvlib, library, or typedef)
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.MutateAltairBitfileBuildSpecsToComponent(out addedNamespaces);
        }
    }

    /// <summary>
    /// 3879088 - SD: Our prior release introduced a Mutation to change HLS Targets to Components similar to the RIO AH Elements.
    /// Some single cycle timed loops under a HW subtarget were corrupted if they were not mirrored (added later).
    /// They would have the HLS attribute (IINode and CodeGenerationSupport attributes would be correct).
    /// This new mutation will remove the HLS attribute from these mutated non mirrored HLS subtargets.   
    /// </summary>
    internal class MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget : ForwardMutation
    {
        public MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget(string version, DateTime dateAdded) : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // only mutate document if it is a project (not .lvlib, library, or typedef)
            if (!MutationHelpers.IsProjectFile(rootElement))
                return false;

            var helper = new ExpressComponentMutationHelper(rootElement);
            return helper.MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget(out addedNamespaces);
        }
    }
}
