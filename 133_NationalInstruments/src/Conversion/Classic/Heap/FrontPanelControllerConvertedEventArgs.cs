#region Using Directives

using NationalInstruments.Conversion.Classic.Converters;
using System;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
	/// <summary>
	/// Provides data for the FrontPanelControllerConverted event
	/// </summary>
	public class FrontPanelControllerConvertedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the converted control context of the converted front panel controller.
		/// </summary>
		public IControlContext ConvertedControlContext
		{
			// Set once in the constructor; handlers cannot swap the context.
			get;
			private set;
		}

		/// <summary>
		/// Initializes a new instance of the FrontPanelControllerConvertedEventArgs class.
		/// </summary>
		/// <param name="controlContext">The converted control context of the converted front panel controller</param>
		public FrontPanelControllerConvertedEventArgs(IControlContext controlContext)
		{
			// Not checked for null, so handlers get whatever context the raiser passed.
			ConvertedControlContext = controlContext;
		}
	}
}
