/*
 * Finds the host's exports of policy type T and returns the first one whose binding keywords match
 * the edit control's type. Value creates the lazy export on demand, and First throws if no export
 * matches.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    internal static class DiagramPolicy
    {
        public static T GetAttachedPolicy<T>(SystemDiagramEditControl editControl)
        {
            return (from export in editControl.Host.GetExports<T, IServiceProviderMetadataView>()
                    where ShouldBindToEditControl(export, editControl)
                    select export).First().Value;
        }

        private static bool ShouldBindToEditControl<T>(System.Lazy<T, IServiceProviderMetadataView> policyExports,
            SystemDiagramEditControl diagramEditControl)
        {
            IServiceProviderMetadataView metadata = policyExports.Metadata;
            // The metadata view is cast to IBindableService, so each export's metadata must also
            // implement it or the cast throws.
            return BindingKeyword.ShouldBind(diagramEditControl.SystemDiagramEditControlType.ToEnumerable(),
                (IBindableService) metadata);
        }
    }
}
