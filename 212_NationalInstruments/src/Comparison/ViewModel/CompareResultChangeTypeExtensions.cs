using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;

namespace NationalInstruments.Comparison.ViewModel
{
	/// <summary>
	/// Class that extends the <see cref="CompareResultChangeType"/> enumeration with additional operations.
	/// </summary>
	public static class CompareResultChangeTypeExtensions
	{
		/// <summary>
		/// Gets the localized display name for the specified CompareResultChangeType value.
		/// </summary>
		/// <param name="changeType">The CompareResultChangeType value for which the display name should be returned.</param>
		/// <returns>The localized display name for the specified CompareResultChangeType value.</returns>
		public static string GetDisplayName(this CompareResultChangeType changeType)
		{
			switch (changeType)
			{
				case CompareResultChangeType.Modified:
					return LocalizedStrings.CompareResultChangeType_Modified;
				case CompareResultChangeType.Added:
					return LocalizedStrings.CompareResultChangeType_Added;
				case CompareResultChangeType.Deleted:
					return LocalizedStrings.CompareResultChangeType_Deleted;
				// Unknown values, such as a new member or a cast integer, are logged and give an
				// empty string instead of throwing, so callers may receive an empty name.
				default:
					Core.Log.ReportErrorInternal(1099216196u, $"unnexpected value for change type: {changeType}");
					return string.Empty;
			}
		}
	}
}
