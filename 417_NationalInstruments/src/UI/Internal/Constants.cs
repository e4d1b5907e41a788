namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Shared exception message texts; the {0} and {1} placeholders are meant to be filled with
	/// string.Format.
	/// </summary>
	internal class Constants
	{
		/// <summary>
		/// The Invalid Array Dimension Error Message.
		/// </summary>
		internal const string InvalidArrayDimensionErrorMessage = "Invalid array dimension.";

		/// <summary>
		/// The Invalid Input Error Message.
		/// </summary>
		internal const string InvalidInputErrorMessage = "Invalid Input.";

		/// <summary>
		/// The Invalid ComplexDataPart Error Message.
		/// </summary>
		internal const string InvalidComplexDataPartErrorMessage = "dataToPlot is not a ComplexDataPart.";

		// Exception message constant for common cases

		/// <summary>
		/// The {0} is not a one dimensional array.
		/// </summary>
		internal const string ArrayMustBe1D = "{0} is not a one dimensional array.";

		/// <summary>
		/// The {0} is Range.Empty;
		/// </summary>
		internal const string MustNotBeEmpty =  "{0} is Range.Empty.";

		/// <summary>
		/// The {0} is invalid.
		/// </summary>
		internal const string ValueIsInvalid =  "{0} is invalid.";

		/// <summary>
		/// The {0} is equal to {1}.
		/// </summary>
		internal const string IsLessThan = "{0} is equal to {1}";

		/// <summary>
		/// The {0} is greater than {1}.
		/// </summary>
		internal const string IsGreaterThan = "{0} is greater than {1}";

		/// <summary>
		/// The specified object does not contain a property named {0}.
		/// </summary>
		internal const string DoesNotHaveProperty = "The specified object does not contain a property named {0}";

		/// <summary>
		/// The property {0} is a Design-Time Only property.
		/// </summary>
		internal const string IsDesignTimeOnly = "{0} is a design-time only property.";
	}
}
