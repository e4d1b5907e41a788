using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// ViewModel Extensions for related to Component design such as converting a Selection of <see cref="NationalInstruments.Core.IViewModel"/> to <see cref="NationalInstruments.SourceModel.Envoys.Envoy"/> objects.
    /// </summary>
    /// <remarks>
    /// Unstable: this class can change between major versions of the product. The only
    /// compatibility guarantees relate to plugin assembly compatibility. The product
    /// does not guarantee compatibility of plugin components (XControls, Commands, etc.).
    /// </remarks>
    public static class ViewModelExtensions
    {
        /// <summary>
        /// Logically determines if a command should be hidden based on the validity of the selection items.
        /// </summary>
        /// <param name="selection">The selection of objects that have Having been resolved to system models</param>
        /// <param name="isInvalidItemPredicate">Predicate to determine whether an item in the selection is invalid</param>
        /// <returns>True if the command should be hidden</returns>
        public static bool ShouldHideCommand(this IEnumerable<IViewModel> selection, Func<Envoy, bool> isInvalidItemPredicate)
        {
            Verifier.VerifyArgumentIsNotNull(selection, "selection");
            Verifier.VerifyArgumentIsNotNull(isInvalidItemPredicate, "isInvalidItemPredicate");

            // The result is a deferred Select, so each check below enumerates the selection and
            // resolves the envoys again.
            var envoysForSelectedItems = selection.GetSystemModelContentEnvoys();
            // Without this check Any below would return false for an empty set and show the
            // command. An empty resolution hides it instead.
            if (envoysForSelectedItems.HasExactly(0))
            {
                return true;
            }

            // Logged and hidden here, so the predicate is never handed a null envoy.
            if (envoysForSelectedItems.Contains(null))
            {
                ReportNullEnvoyErrorInternal(envoysForSelectedItems);

                return true;
            }

            // One invalid item hides the command for the whole selection.
            return envoysForSelectedItems.Any(isInvalidItemPredicate);
        }

		private static void ReportNullEnvoyErrorInternal(IEnumerable<Envoy> envoysForSelectedItems)
		{
            // The index reported is the position in the resolved envoys, not in the original
            // selection.
            int firstNullEnvoyIndex = envoysForSelectedItems.ToList().IndexOf(null);
            Log.ReportErrorInternal(2710494784, "No {0} is associated with the selected view model. First null {0} index: {1}.", nameof(Envoy), firstNullEnvoyIndex);
		}

		/// <summary>
		/// Returns a list of envoys for the selected items that are System Model Contents
		/// </summary>
		/// <param name="selection">The current selection</param>
		/// <remarks>
		/// Returns an empty enumerable when <paramref name="selection"/> is empty.
		/// </remarks>
		/// <returns>An IEnumerable of envoys</returns>
		public static IEnumerable<Envoy> GetSystemModelContentEnvoys(this IEnumerable<IViewModel> selection)
        {
            Verifier.VerifyArgumentIsNotNull(selection, nameof(selection));

			// Mixed selections are only logged; the method still returns envoys for whatever
			// contents are found.
			if (selection.NotOfType<IProvideSystemDocumentContent, IViewModel>().Any())
			{
				Log.ReportError(0x0, FormattableString.Invariant($"Expected every {nameof(IViewModel)} in the enumerable to be of type {nameof(IProvideSystemDocumentContent)}, but not all are."));
			}

            // Deferred: envoys are looked up each time the result is enumerated, not when this
            // method returns.
            return selection.GetSelectedSystemModelContents().Select(EnvoyManagementUtilities.GetAssociatedEnvoy);
        }
    }
}
