/*
 * Lists choice options and finds the one matching a value by converting each option's Value to the
 * sought value's type.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Config.ObjectModel
{
	public class ChoiceOptionList : List<ChoiceOption>
	{
		public ChoiceOptionList()
		{ }

		public ChoiceOptionList(int capacity)
			: base(capacity)
		{ }

		public ChoiceOptionList(IEnumerable<ChoiceOption> collection)
			: base(collection)
		{ }

		public ChoiceOption FindOptionForValue(object value)
		{
			if (value == null)
			{
				// There is no choiceOption that can have a null value.
				return null;
			}

			foreach (ChoiceOption option in this)
			{
				try
				{
					// For example, an option holding int 3 matches a sought long 3 or string "3".
					// Options whose Value cannot convert are skipped, and the first match in list
					// order wins.
					object val = Convert.ChangeType(option.Value, value.GetType(), null);

					if (val != null && val.Equals(value))
					{
						return option;
					}
				}
				catch (InvalidCastException)
				{ } // Just ignore the option that doesn't match
				catch (OverflowException)
				{ }
				catch (FormatException)
				{ }
			}

			return null;
		}

		public bool ContainsValue(object value)
		{
			return FindOptionForValue(value) != null;
		}
	}
}
