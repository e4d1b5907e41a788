using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.Visa.Design;

namespace NationalInstruments.Restricted.Visa.Design.Configuration
{
	/// <summary>
	/// Extension helpers over the editor selection; each method enumerates its input and none
	/// guards against a null sequence.
	/// </summary>
	internal static class ConfigurationUtility
	{
		/// <summary>
		/// Takes a <see cref="IEnumerable{IViewModel}"/> and converts it to an array of valid VISA filter accessors.
		/// </summary>
		/// <param name="selection"> The collection of selections. </param>
		/// <returns> An array of <see cref="INameInstanceDataAccessor"/>s. </returns>
		public static INameInstanceDataAccessor[] GetSelectedVisaNameAccessors(this IEnumerable<IViewModel> selection)
		{
			// Keeps only VISA name controls and drops the "I/O Session" class, so a selection with
			// none of these yields an empty array.
			return selection.OfType<INameInstanceDataAccessor>().Where(vm => vm.InstanceData.UdrNamespace == "Visa" &&
																				vm.InstanceData.UdrClass != "I/O Session").ToArray();
		}

		/// <summary>
		/// Takes a <see cref="IEnumerable{IViewModel}"/> and converts it to an array of visa instrument property nodes.
		/// </summary>
		/// <param name="selection"> The collection of selections. </param>
		/// <returns> An array of <see cref="PropertyNodeViewModel"/>s. </returns>
		public static PropertyNodeViewModel[] GetSelectedAlrirenPropertyNodes(this IEnumerable<IViewModel> selection)
		{
			// Matches only refnums of the Visa "Alriren" class; property nodes wired to other VISA
			// classes are excluded.
			return selection.OfType<PropertyNodeViewModel>().Where(
				vm => RefnumAttributes.IsOfUdrClass(vm.Model.InstanceDataType, "Visa", "Alriren", RefnumOrTag.Refnum)).ToArray();
		}

		/// <summary>
		/// Returns a nullable value. If all the selected values have the same non-null setting it returns that value, otherwise it is null.
		/// </summary>
		/// <returns> A nullable boolean value. </returns>
		public static bool? GetSelectedValue<TViewModel>(this IEnumerable<TViewModel> viewModels, Func<TViewModel, bool> predicate)
			where TViewModel : class
		{
			// First() throws on an empty sequence, so callers must pass at least one view model.
			bool? firstValue = predicate(viewModels.First());
			if (!viewModels.All(vm =>
			{
				var newValue = predicate(vm);
				// Since firstValue comes from a non-nullable bool it is never null here; the
				// result is null only when some value differs from the first.
				return newValue == firstValue && firstValue != null;
			}))
				return null;
			// Example: values true, true, true give true; true, false give null.
			return firstValue;
		}

		/// <summary>
		/// Returns whether the element is an indicator or control.
		/// </summary>
		/// <param name="viewModel"> The view model of the element. </param>
		/// <returns> Whether the element is not an indicator. </returns>
		public static bool IsntIndicator(IElementViewModel viewModel)
		{
			// A null view model, or an element that is not directional, counts as not an
			// indicator.
			var directionalControl = viewModel?.Element as IDirectionalControl;
			return directionalControl is null || directionalControl.Directionality != Directionality.Indicator;
		}

		/// <summary>
		/// Clears the cached resources for a given collection of VISA name control.
		/// </summary>
		/// <param name="viewModels"> VISA name controls. </param>
		public static void ClearAllCachedResourcesForFilter(IEnumerable<INameInstanceDataAccessor> viewModels)
		{
			// The cast throws InvalidCastException if any provider is not a
			// VisaEditorNameControlProvider.
			foreach (var viewModel in viewModels)
			{
				((VisaEditorNameControlProvider)viewModel.Provider).ClearCachedResourcesForFilter(null, viewModel.InstanceData);
			}
		}
	}
}
