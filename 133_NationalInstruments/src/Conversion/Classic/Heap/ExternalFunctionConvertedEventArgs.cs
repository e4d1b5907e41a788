#region Using Directives

using NationalInstruments.SourceModel;
using System;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
	/// <summary>
	/// Provides data for the ExternalFunctionConverted event.
	/// </summary>
	public class ExternalFunctionConvertedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the converted method call of the converted external function call.
		/// </summary>
		public MethodCall ConvertedMethodCall
		{
			// Set once by the constructor; the private setter keeps event handlers from swapping
			// the call they were given.
			get;
			private set;
		}

		/// <summary>
		/// Initializes a new instance of the ExternalFunctionConvertedEventArgs class
		/// </summary>
		/// <param name="convertedMethodCall">The converted method call of the converted external function call.</param>
		public ExternalFunctionConvertedEventArgs(MethodCall convertedMethodCall)
		{
			// No null check is made here, so handlers see whatever call the raiser passed in.
			ConvertedMethodCall = convertedMethodCall;
		}
	}
}
