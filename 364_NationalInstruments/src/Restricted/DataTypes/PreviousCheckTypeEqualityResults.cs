using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Keeps track of which types have been already been compared by CheckTypeEquality,
	/// so we do not waste time retesting. This can result in type comparsions becoming
	/// linear time rather than exponential time.
	/// </summary>
	internal class PreviousCheckTypeEqualityResults
	{
		/// <summary>
		/// Attempts to get an already computed result. The return value 
		/// indicates whether type were actually found. Passing null for
		/// type1 or type2 automatically results in false being returned
		/// and result not being set.
		/// </summary>
		/// <param name="type1">First argument to CheckTypeEquality</param>
		/// <param name="type2">Second argument to CheckTypeEquality</param>
		/// <param name="result">
		/// When true, indicates the types are equal. When false, whether they
		/// are equal is unknown. This does NOT mean they are not equal.
		/// </param>
		public bool TryGetCompareResult(TypeTableEntry type1, TypeTableEntry type2, out bool result)
		{
			// Cleared first, so a miss always leaves result false.
			result = false;
			TypeTableEntryMap<bool> resultMap;
			// A two-level map: first entry, then second entry, then the result. Lookups are
			// one-directional.
			if(!_map.TryGetValue(type1, out resultMap))
			{
				return false;
			}

			return resultMap.TryGetValue(type2, out result);
		}

		/// <summary>
		/// Adds a result from the comparison of type1 to type2.
		/// </summary>
		/// <param name="type1">First argument of CheckTypeEquality</param>
		/// <param name="type2">Second argument of CheckTypeEquality</param>
		/// <param name="result">Whether the two TypeTableEntries are equal</param>
		public void AddResult(TypeTableEntry type1, TypeTableEntry type2, bool result)
		{
			TypeTableEntryMap<bool> resultMap;
			if(!_map.TryGetValue(type1, out resultMap))
			{
				resultMap = new TypeTableEntryMap<bool>();
				_map.Add(type1, resultMap);
			}

			// Overwrites any earlier result stored for the same pair.
			resultMap[type2] = result;
		}

		private readonly TypeTableEntryMap<TypeTableEntryMap<bool>> _map = new TypeTableEntryMap<TypeTableEntryMap<bool>>();
	}
}
