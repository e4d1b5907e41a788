/*
 * Sets the connector pane grouping and ordering for .NET entry point diagram parameters.
 * AreAssociatedDiagramParameters groups two error terminals, two instance terminals, or two method
 * terminals with the same owning parameter. GetDiagramParameterIndex puts instance terminals at
 * slot 0 and error terminals at slot 1. Method terminals follow from slot 2, in the order of their
 * owning parameters.
 */
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Auto layout for a .net method's connector pane
    /// </summary>
    internal class DotNetEntryPointConnectorPaneAutoLayoutHelper : ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        public DotNetEntryPointConnectorPaneAutoLayoutHelper(ExternalLibraryEntryPoint entryPoint) : base(entryPoint)
        {
        }
        /// <inheritdoc />
        protected override bool AreAssociatedDiagramParameters(ExternalLibraryDiagramParameter a, ExternalLibraryDiagramParameter b)
        {
            bool result = false;
            // These are direct casts, so a non-.NET parameter throws here; the null check below
            // only handles null arguments.
            DotNetEntryPointDiagramParameter dotNetCallSiteDiagramParameterA = (DotNetEntryPointDiagramParameter)a;
            DotNetEntryPointDiagramParameter dotNetCallSiteDiagramParameterB = (DotNetEntryPointDiagramParameter)b;

            if (dotNetCallSiteDiagramParameterA == null || dotNetCallSiteDiagramParameterB == null)
            {
                return false;
            }

            if (dotNetCallSiteDiagramParameterA.IsError && dotNetCallSiteDiagramParameterB.IsError)
            {
                result = true;
            }
            else if (dotNetCallSiteDiagramParameterA.IsInstance && dotNetCallSiteDiagramParameterB.IsInstance)
            {
                result = true;
            }
            else if (dotNetCallSiteDiagramParameterA.Category == DotNetInterfaceDiagramParameterCategory.MethodParameter)
            {
                result = a.Owner == b.Owner;
            }

            return result;
        }

        protected override int GetDiagramParameterIndex(ExternalLibraryDiagramParameter diagramParameter)
        {
            // Slots 0 and 1 are reserved, so method terminals start at 2.
            int index = 2;

            var dotNetCallSiteDiagramParameter = (DotNetEntryPointDiagramParameter)diagramParameter;

            if (dotNetCallSiteDiagramParameter.IsInstance)
            {
                index = 0;
            }
            else if (dotNetCallSiteDiagramParameter.IsError)
            {
                index = 1;
            }
            else if (dotNetCallSiteDiagramParameter.Category == DotNetInterfaceDiagramParameterCategory.MethodParameter)
            {
                var dontNetCallSiteParameter = diagramParameter.Owner as DotNetEntryPointParameter;
                // Only parameters with visible diagram parameters are counted, e.g. an owner at
                // position 1 among them gets index 2 + 1 = 3.
                index += EntryPoint.Parameters.Where(HasVisibleDiagramParameters).IndexOf(dontNetCallSiteParameter);
            }

            return index;
        }
    }
}
