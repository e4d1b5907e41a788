using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Mutator that sets the name of a source file reference to SystemDesigner.
    /// </summary>
    internal sealed class FixLiveViewSourceFileReferenceName : ForwardMutation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FixLiveViewSourceFileReferenceName"/> class.
        /// </summary>
        /// <param name="version">The version of this mutation.</param>
        /// <param name="dateAdded">the date the mutation was added. This date is used to detect doppelganger mutations.</param>
        public FixLiveViewSourceFileReferenceName(string version, DateTime dateAdded)
           : base(version, dateAdded)
        { }

        /// <seealso cref="Mutation.MutateForward"/>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Only project files are changed. Other documents report no mutation.
            if (!MutationHelpers.IsProjectFile(rootElement)) { return false; }
            var modelDefinitionTypeDisplayName = "ModelDefinitionType";
            foreach (var fileReference in rootElement.Descendants(XName.Get("SourceFileReference", "http://www.ni.com/PlatformFramework")))
            {
                // Attributes are matched by local name only, so any namespace prefix on
                // ModelDefinitionType or Name is accepted.
                var modelDefinitionTypeAttribute = fileReference.Attributes().FirstOrDefault(a => a.Name.LocalName.Equals(modelDefinitionTypeDisplayName))?.Value;

                if (modelDefinitionTypeAttribute == "SystemManagementDefinition")
                {
                    var nameAttribute = fileReference.Attributes().FirstOrDefault(a => a.Name.LocalName.Equals("Name"));
                    // This assumes a matching reference always has a Name attribute; without one,
                    // this line throws.
                    if (nameAttribute.Value != "SystemDesigner")
                    {
                        fileReference.SetAttributeValue(nameAttribute.Name, "SystemDesigner");
                        // Returns after the first rename, so later matching references in the same
                        // file are left unchanged by this pass.
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
