using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Compiler
{
	/// <summary>
	/// A recursion cycle.
	/// </summary>
	internal struct RecursionCycle
	{
		#region Public properties
		/// <summary>
		/// Items in cycle.
		/// </summary>
		public readonly System.Collections.Generic.List<NationalInstruments.Compiler.DependentSourceItem> ItemsInCycle;

		/// <summary>
		/// Determines if the cycle has a disabler in it.
		/// </summary>
		public readonly bool IsGoodCycle;

		/// <summary>
		/// Determines if the cycle contains a disabler.
		/// </summary>
		public readonly bool DisablerFound;
		#endregion

		#region Public methods

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="itemsInCycle">Items in cycle.</param>
		public RecursionCycle(
			System.Collections.Generic.List<NationalInstruments.Compiler.DependentSourceItem> itemsInCycle)
		{
			// A cycle built without flags is treated as good, with no disabler found.
			ItemsInCycle = itemsInCycle;
			IsGoodCycle = true;
			DisablerFound = false;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="itemsInCycle">Items in cycle.</param>
		/// <param name="isGoodCycle">Determines if the cycle has a disabler in it.</param>
		/// <param name="disablerFound">Determines if the cycle contains a disabler.</param>
		public RecursionCycle(System.Collections.Generic.List<NationalInstruments.Compiler.DependentSourceItem> itemsInCycle,
			bool isGoodCycle, bool disablerFound)
		{
			ItemsInCycle = itemsInCycle;
			IsGoodCycle = isGoodCycle;
			DisablerFound = disablerFound;
		}

		/// <summary>
		/// Returns true if the ItemsInCycle Collections nodes or nodes equal. Otherwise, returns false.
		/// </summary>
		/// <param name="itemToCheck">NationalInstruments.Compiler.DependentSourceItem to check if ItemsInCycle contains the equivalent node.</param>
		/// <returns></returns>
		public bool ContainsEquivalentItem(NationalInstruments.Compiler.DependentSourceItem itemToCheck)
		{
			// Uses RotationalCompare rather than equality, so matching depends on that comparison.
			// A default struct has a null ItemsInCycle, and this call then throws.
			return ItemsInCycle.Any(item => item.RotationalCompare(itemToCheck));
		}
		#endregion
	}
}
