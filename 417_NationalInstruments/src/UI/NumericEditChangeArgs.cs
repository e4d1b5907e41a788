using System;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A change of the text of a numeric edit, which its format mode accepts or rejects (written new: declared nowhere
	/// in the tree; the members are those the numeric edit calls).
	/// </summary>
	public class NumericEditChangeArgs : EventArgs
	{
		private readonly string oldValue;
		private readonly string newValue;

		public NumericEditChangeArgs(string oldValue, string newValue)
		{
			this.oldValue = oldValue ?? string.Empty;
			this.newValue = newValue ?? string.Empty;
		}

		public string OldValue
		{
			get { return oldValue; }
		}

		public string NewValue
		{
			get { return newValue; }
		}

		/// <summary>The index of the first character where the new text differs from the old one.</summary>
		public int CharacterChangePosition
		{
			get
			{
				int length = Math.Min(oldValue.Length, newValue.Length);
				int index = 0;
				while (index < length && oldValue[index] == newValue[index])
				{
					index++;
				}
				return index;
			}
		}
	}
}
