using System.Collections.Generic;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Helper class to see if ChoiceCommandParameterChoices are equal
	/// </summary>
	public class ChoiceCommandParameterChoiceEqualityComparer : IEqualityComparer<ChoiceCommandParameterChoice>
	{
		/// <summary>
		/// Test whether two choice CommandParameters are equal.
		/// </summary>
		public bool Equals(ChoiceCommandParameterChoice x, ChoiceCommandParameterChoice y)
		{
			// Reference check first, covering both null and the same instance.
			if (x == y)
			{
				return true;
			}
			if (x == null || y == null)
			{
				return false;
			}
			return Equals(x.Value, y.Value);
		}

		/// <summary>
		/// Get the hashcode of the choice param.
		/// </summary>
		public int GetHashCode(ChoiceCommandParameterChoice obj)
		{
			// Hashes by Value, matching Equals; a null Value hashes to 0.
			return obj.Value == null ? 0 : obj.Value.GetHashCode();
		}
	}
}
