using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Helper methods for querying attached service policy objects in the diagram
    /// context.
    /// </summary>
    internal static class DiagramPolicy
    {
        /// <summary>
        /// Gets an attached policy object for a diagram's edit control.
        /// </summary>
        /// <typeparam name="T">Type of the policy object.</typeparam>
        /// <param name="editControl">The diagram editor.</param>
        public static T GetAttachedPolicy<T>(SystemDiagramEditControl editControl)
        {
            // Create a policy based on a content selection using the editcontrol as a context.
            // This a service which is bound to the document's edit control type.
            return editControl.Host.GetExports<T, IServiceProviderMetadataView>()
                .First(export => ShouldBindToEditControl(export, editControl)).Value;
        }

        /// <summary>
        /// Binds when the export's metadata matches the edit control's type keyword.
        /// </summary>
        private static bool ShouldBindToEditControl<T>(
            Lazy<T, IServiceProviderMetadataView> policyExports,
            SystemDiagramEditControl diagramEditControl)
        {
            var metadata = policyExports.Metadata;
            // First in GetAttachedPolicy throws if no export binds to this edit control type, and
            // only the first match is used.
            return BindingKeyword.ShouldBind(diagramEditControl.SystemDiagramEditControlType.ToEnumerable(),
                metadata);
        }
    }
}
