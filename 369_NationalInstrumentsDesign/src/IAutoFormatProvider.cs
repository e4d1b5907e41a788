using System.Collections;
using System.ComponentModel;
using NationalInstruments.Design.UI;

namespace NationalInstruments.Design
{
	/// <summary>
	///  An interface to provide custom autoformatting
	/// </summary>
	internal interface IAutoFormatProvider
	{
		/// <summary>
		/// Determines if the control supports autoformatting
		/// </summary>
		bool SupportsAutoFormat{get;}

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
		/// This method should return a list of any properties that should NOT
		/// be reset. This is not guaranteed to be checked by anything outside
		/// the autoformatting scenario.
		/// </summary>
        PropertyDescriptorCollection GetExcludedResetProperties();
	}
}
