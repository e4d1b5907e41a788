using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// The permissions of the distribution document a view model edits (read from the services of the document's envoy,
    /// which say whether the document may be changed), and the refresh of the document's commands when they change.
    /// Written new from its callers (the distribution editor's view model and its element view models).
    /// </summary>
    internal static class DistributionDocumentPermissionsCommandExtensions
    {
        /// <summary>
        /// Gets the permissions of the document whose model the view model shows.
        /// </summary>
        /// <typeparam name="T">The view model's type.</typeparam>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The permissions services of the document's envoy; none when the view model shows no model.</returns>
        public static IEnumerable<IEnvoyPermissions> GetDocumentPermissions<T>(this T viewModel)
            where T : IViewModel
        {
            var envoy = (viewModel?.Model as Element)?.Definition?.ReferencingEnvoy;
            return envoy?.QueryService<IEnvoyPermissions>().ToList() ?? Enumerable.Empty<IEnvoyPermissions>();
        }

        /// <summary>
        /// When a document's permissions changed, the commands that edit it are asked again whether they can run.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="sender">The object whose property changed.</param>
        /// <param name="args">The change.</param>
        public static void HandlePermissionsChanged(this ICompositionHost host, object sender, PropertyChangedEventArgs args)
        {
            if (sender is IEnvoyPermissions && args?.PropertyName == nameof(IEnvoyPermissions.Permissions))
            {
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}
