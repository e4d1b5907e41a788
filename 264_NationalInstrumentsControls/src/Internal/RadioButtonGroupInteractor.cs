using System;
using System.Linq;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Helper class used for interaction between the radio button controls managed within
	/// the control and the target (include IRadioButtonGroupInteractorTarget)
	/// </summary>
	internal class RadioButtonGroupInteractor
	{
		private IRadioButtonGroupInteractorTarget _target;

		public RadioButtonGroupInteractor(IRadioButtonGroupInteractorTarget target)
		{
			_target = target;
		}

		public void UpdateSelection(SelectorInfo selectedInfo)
		{
			// Reference comparison makes re-passing the same instance a no-op, while an equal but
			// different instance is still processed.
			if (!ReferenceEquals(selectedInfo, _target.SelectedSelectorInfo))
			{
				//Make sure the new value is okay by checking the sources
				var inList = _target.SelectorInfoItemsSource.FirstOrDefault(selectorInfo => selectorInfo.Equals(selectedInfo));
				//If not okay, the selection is left unchanged
				if (inList != null)
				{
					var index = GetSelectedIndexFromValue(selectedInfo.Value);
					// The index comes from the item's Value, not its position in the items source.
					_target.SelectedIndex = index;
					_target.SelectedSelectorInfo = selectedInfo;
					_target.DisplayValue = selectedInfo.DisplayValue;
				}
			}
		}

		private static int GetSelectedIndexFromValue(object value)
		{
			int index;
			var result = ConversionUtility.TryConvertToType(value, out index);
			if (result != ConversionResult.Success)
			{
				// Values that cannot be converted to int select index 0.
				index = 0;
			}
			return index;
		}
	}
}
