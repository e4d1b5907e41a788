/*
 * Places connector-pane terminals for a shared-library entry point by deciding which diagram
 * parameters pair up and where each one goes. Parameters pair when their categories match, and
 * error parameters must also share an owner. Library-reference terminals take index 0. A path
 * shown on the diagram shifts all other terminals down by one. Error terminals follow their owning
 * parameter's position among the parameters with visible terminals, and the remaining categories
 * go after all of those.
 */
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted;
using System.Linq;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal class SharedLibraryEntryPointConnectorPaneAutoLayoutHelper : ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        public SharedLibraryEntryPointConnectorPaneAutoLayoutHelper(ExternalLibraryEntryPoint entryPoint)
            : base(entryPoint)
        {

        }

        protected override bool AreAssociatedDiagramParameters(ExternalLibraryDiagramParameter a, ExternalLibraryDiagramParameter b)
        {
            // These casts throw for a parameter of any other kind, while a null argument casts to
            // null and is caught by the check that follows.
            var slA = (SharedLibraryDiagramParameter)a;
            var slB = (SharedLibraryDiagramParameter)b;
            if (a == null || b == null) { return false; }
            if (slA.Category != slB.Category) { return false; }
            // Error terminals pair only within one owning parameter, so each parameter keeps its
            // own error in and error out together, while other categories pair by category alone.
            if (slA.Category == SharedLibraryDiagramParameterCategory.Error &&
                slA.Owner != slB.Owner)
            {
                return false;
            }
            return true;
        }

        protected override int GetDiagramParameterIndex(ExternalLibraryDiagramParameter diagramParameter)
        {
            int index = 0;
            var slDiagramParameter = (SharedLibraryDiagramParameter)diagramParameter;
            var library = (SharedLibraryDefinition)EntryPoint.LibraryDefinition;
            if (slDiagramParameter.Category != SharedLibraryDiagramParameterCategory.LibraryReference)
            {
                // When the library path is shown on the diagram, its terminal comes first, so
                // every terminal except the library reference moves down by one.
                if (EntryPoint.LibraryDefinition != null && library.IsPathOnDiagram) { index++; }
                if (slDiagramParameter.Category == SharedLibraryDiagramParameterCategory.Error)
                {
                    var owner = diagramParameter.Owner as SharedLibraryParameter;
                    // Example: with the path shown and the owner third among visible parameters,
                    // the index is 1 + 2 = 3.
                    index += EntryPoint.Parameters.Where(HasVisibleDiagramParameters).IndexOf(owner);
                }
                else
                {
                    index += EntryPoint.Parameters.Where(HasVisibleDiagramParameters).Count();
                    // Example: with the path shown and two visible parameters the index is 3, but
                    // with five left-side terminals it rises to 4, the last left slot.
                    index = Math.Max(index, ConnectorPane.GetTerminalsForSide(TerminalSide.Left).Count()-1);
                }
            }

            return index;
        }
    }
}
