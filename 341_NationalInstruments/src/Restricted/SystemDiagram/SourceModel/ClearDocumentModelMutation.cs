/*
 * Removes cached model children from a project file's system diagram when its stored
 * SystemDiagramVersion is missing or older than the version given to the constructor.
 * MutateForward returns false for non-project files and for files without a
 * SystemDiagramRootDiagram element. Otherwise, it reads the version from that element's parent.
 * When the version is stale, it deletes each direct child that has a SystemModelContent attribute.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// This mutation removes the project models holding a SystemModelContent attribute from the system diagram to force SystemModel
    /// regeneration when the stored system diagram version is missing or older than the current one.
    /// </summary>
    internal class ClearDocumentModelMutation : ForwardMutation
    {
        private readonly int _currentSystemDiagramVersion;

        /// <summary>
        /// Constructor
        /// </summary>        
        public ClearDocumentModelMutation(int currentSystemDiagramVersion, string version, DateTime dateAdded) : base(version, dateAdded)
        {
            _currentSystemDiagramVersion = currentSystemDiagramVersion;
        }

        /// <summary>
        /// Mutator function
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!MutationHelpers.IsProjectFile(rootElement)) return false;
            var changed = false;
            var diagramElement = rootElement.Descendants(XName.Get("SystemDiagramRootDiagram", "http://www.vendor.example/SystemDesigner/SystemDiagram")).FirstOrDefault();
            if (diagramElement != null)
            {
                // The version is matched by local name only, so it is found whatever namespace it
                // carries.
                var versionAttribute = diagramElement.Parent.Attributes().FirstOrDefault(att => att.Name.LocalName.Equals("SystemDiagramVersion"));
                int version;
                // Say the current version is 3. A missing attribute or "2" triggers the clearing,
                // while "3" or a value that does not parse as an integer leaves the document
                // unchanged.
                if (versionAttribute == null || int.TryParse(versionAttribute.Value, out version) && version < _currentSystemDiagramVersion)
                {
                    // ToArray takes a snapshot of the children, so removing elements does not
                    // disturb the enumeration.
                    foreach (var projectModel in diagramElement.Elements().ToArray())
                    {
                        if (projectModel != null)
                        {
                            if (projectModel.Attributes().Any(att => att.Name.LocalName.Equals("SystemModelContent")))
                            {
                                projectModel.Remove();
                            }
                        }
                    }
                    // A stale version reports a change even when no child had SystemModelContent
                    // and nothing was removed.
                    changed = true;
                }
            }
            
            
            return changed;
        }
    }
}
