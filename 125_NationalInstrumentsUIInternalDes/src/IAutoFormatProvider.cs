using System.Collections;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// An interface to provide custom autoformatting (the copy 369 holds under NationalInstruments.Design).
	/// </summary>
	internal interface IAutoFormatProvider
	{
		/// <summary>
		/// Determines if the control supports autoformatting
		/// </summary>
		bool SupportsAutoFormat { get; }

		/// <summary>
		/// Gets the main component for which the designer is target.
		/// </summary>
		IComponent Component { get; }

		/// <summary>
		/// Gets a collection of any available associated components related to
		/// the primary component for which the designer is targeting.
		/// </summary>
		ICollection AssociatedComponents { get; }

		/// <summary>
		/// Creates the autoformat editor for the object
		/// </summary>
		AutoFormatEditor CreateAutoFormatEditor();

		/// <summary>
		/// Returns the properties that should NOT be reset when a format is applied.
		/// </summary>
		PropertyDescriptorCollection GetExcludedResetProperties();
	}
}
