using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Encapsulates a walk of two type tables testing structural equality between the two types.
	/// </summary>
	internal class CheckTypeTableEntryEquality : CheckValriTorEqualityBase
	{	
		private CheckTypeTableEntryEquality(PreviousCheckTypeEqualityResults previousResults)
		{
			_previousResults = previousResults;
		}

		/// <summary>
		/// Check the passed TypeTableEntries for equality.
		/// </summary>
		/// <param name="entry1">The first item to compare.</param>
		/// <param name="entry2">The second item to compare.</param>
		public static bool CheckEquality(TypeTableEntry entry1, TypeTableEntry entry2)
		{
			return CheckEquality(entry1, entry2, null);
		}

		/// <summary>
		/// Check the passed TypeTableEntries for equality.
		/// </summary>
		/// <param name="entry1">The first item to compare.</param>
		/// <param name="entry2">The second item to compare.</param>
		/// <param name="previousResults">The filled in PreviousCheckTypeEqualityResults which contains a
		/// map of comparisons already done.</param>
		public static bool CheckEquality(TypeTableEntry entry1, TypeTableEntry entry2, PreviousCheckTypeEqualityResults previousResults)
		{
			// A null entry on either side never counts as equal, even when both are null.
			if(entry1 == null || entry2 == null)
			{
				return false;
			}

			// The same instance is equal without walking its structure.
			if(entry1 == entry2)
			{
				return true;
			}
			
			CheckTypeTableEntryEquality comparer = new CheckTypeTableEntryEquality(previousResults);
			comparer.BeginWalk(
				new ValriTor(entry1), 
				new ValriTor(entry2));
			// The top-level pair is cached as well, so later calls with the same cache skip the
			// walk.
			if(previousResults != null)
			{
				// Stored for the order (entry1, entry2) only. The reversed pair is not recorded.
				previousResults.AddResult(entry1, entry2, comparer.Equal);
			}

			return comparer.Equal;
		}

		/// <summary>
		/// With no cache, every pair counts as not found and is compared in full.
		/// </summary>
		protected override bool TryGetPreviousResult(ValriTor type1, ValriTor type2, out bool previousResult)
		{
			if(_previousResults == null)
			{
				previousResult = false;
				return false;
			}

			return _previousResults.TryGetCompareResult(type1.TypeTableEntry, type2.TypeTableEntry, out previousResult);
		}

		protected override void CacheResult(ValriTor type1, ValriTor type2, bool result)
		{
			if(_previousResults != null)
			{
				_previousResults.AddResult(type1.TypeTableEntry, type2.TypeTableEntry, result);
			}
		}

		private readonly PreviousCheckTypeEqualityResults _previousResults;
	}
}
