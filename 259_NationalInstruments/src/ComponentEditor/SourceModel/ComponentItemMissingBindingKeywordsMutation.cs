using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This adds missing bindings keywords in component and shared library
    /// source file reference elements.
    /// </summary>
    internal class ComponentItemMissingBindingKeywordsMutation : IXmlMutation
    {
        private const string moc = ".Moc";

        // NuGet package sample exporter component will notify that the package reference list is updated,
        // prompting for save to persist updates. Simply adding a suffix (.Moc) to the 3 problematic
        // bindings works to solve the dependency resolver problem, but this would cause a new revision
        // at every copy/pasting component index.ngc. Specifically limiting the mutation to .ngc does
        // not work since XElement is not aware of the file type that is mutated. Need to apply the
        // additional check for component model definition existence to determine whether this mutation
        // is applicable.
        private const string definitionBinding = "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";
        private const string typeBinding = "NationalInstruments.MocCommon.Modeling.TypeDefinition";
        private const string libraryBinding = "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary";

        private static readonly Version _version = VersionExtensions.Parse("4.6.0d1");
        private static readonly DateTime _date = new DateTime(2016, 6, 1);
        public MutationAttributes Attributes => MutationAttributes.MutateForward;
        public Version Version => _version;
        public DateTime DateAdded => _date;

        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Skip project files, which also use the same SourceFileReference names for their
            // envoy-parented SourceFileReferences, as these will not have the same extra VI.Moc
            // suffix added.
            if(MutationHelpers.IsProjectFile(rootElement)) { return false; }

            // Test for component model definition before changing any bindings
            var componentModelDefinition = XName.Get("ComponentDefinition", ComponentNamespaceSchema.ParsableNamespaceName);
            // The file is left alone unless it contains a component definition. This keeps the
            // mutation from rewriting documents such as an index file on every copy and paste.
            if(rootElement.Descendants(componentModelDefinition).FirstOrDefault() == null) 
                return false;

            bool mutated = false;
            var sourceFileReferenceName = XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework");
            foreach(var sourceFileReference in rootElement.Descendants(sourceFileReferenceName))
            {
                // get Bindings attribute
                if(string.IsNullOrEmpty(sourceFileReference.Attribute("Bindings")?.Value))
                {
                    // ModelDefinitionType attribute should always be available for component NTFs that have
                    // external files
                    var modelDefAttribute = sourceFileReference.Attribute("ModelDefinitionType");
                    if(modelDefAttribute != null)
                    {
                        if(modelDefAttribute.Value == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")
                        {
                            sourceFileReference.SetAttributeValue("Bindings",
                                $"Envoy,DefinitionReference,{definitionBinding},{definitionBinding}{moc},FileReference,SourceFileReference");
                            mutated = true;
                        }
                        else if(modelDefAttribute.Value == "NationalInstruments.MocCommon.Modeling.TypeDefinition")
                        {
                            sourceFileReference.SetAttributeValue("Bindings", $"Envoy,DefinitionReference,{typeBinding},FileReference,SourceFileReference");
                            mutated = true;
                        }
                        else if(modelDefAttribute.Value == "NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary")
                        {
                            sourceFileReference.SetAttributeValue("Bindings",
                                $"Envoy,DefinitionReference,{libraryBinding},{libraryBinding}{moc},FileReference,SourceFileReference");
                            mutated = true;
                        }
                    }
                }
            }
            // It returns true only when at least one Bindings attribute was written.
            return mutated;
        }

        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            throw new NotSupportedException();
        }
    }
}
