using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Contains common exceptions that can be used by Restricted assemblies.
	/// </summary>
	internal class DesignExceptionBuilder : ExceptionBuilderBase
	{
		private DesignExceptionBuilder()
		{
		} // Constructor

		/// <summary>
		/// Creates an exception that describes the condition when a collection is empty.
		/// </summary>
		/// <param name="collectionName">The name of the collection that was empty.</param>
		/// <returns>An appropriate exception to be thrown.</returns>
		public static System.Exception CollectionEmpty(string collectionName)
		{
			// The message is formatted with the current culture. For example, "Plots" gives "The
			// Plots must contain at least 1 item in the collection."
			return ExceptionBuilderBase.InvalidOperation(
				string.Format(
				System.Globalization.CultureInfo.CurrentCulture,
				"The {0} must contain at least 1 item in the collection.",
				collectionName));
		} // CollectionEmpty

		/// <summary>
		/// Creates an exception that describes the condition when an input string does not 
		/// have a valid format.
		/// </summary>
		/// <returns>An appropriate exception to be thrown.</returns>
		[SuppressMessage(
			"Microsoft.Usage",
			"CA2208:InstantiateArgumentExceptionsCorrectly",
			Justification = "This string is a complete message, there is not argument name for this exception.")]
		public static System.Exception InvalidFormatToConvertFrom()
		{
			return ExceptionBuilderBase.Format(
				"The input string is in an invalid format.");
		} // InvalidFormatToConvertFrom

		/// <summary>
		/// Creates an exception that describes the condition when an input string does not 
		/// have a valid format for a double.
		/// </summary>
		/// <returns>An appropriate exception to be thrown.</returns>
		public static System.Exception InvalidFormatForDouble()
		{
			return ExceptionBuilderBase.Format(
				"The input string is in an invalid format for System.Double.");
		} // InvalidFormatForDouble
	
		/// <summary>
		/// Creates an exception that describes the condition when an input string does not 
		/// have a valid format for a double.
		/// </summary>
		/// <param name="argumentName">The name of the argument.</param>
		/// <returns>An appropriate exception to be thrown.</returns>
		public static System.Exception InvalidFormatForDouble(string argumentName)
		{
			return ExceptionBuilderBase.Format(string.Format(
				System.Globalization.CultureInfo.CurrentCulture,
				"{0} is in an invalid format for System.Double.",
				argumentName));
		} // InvalidFormatForDouble

		/// <summary>
		/// Creates an exception that describes the condition when an input string does not 
		/// have a valid format for a double.
		/// </summary>
		/// <param name="argumentName">The name of the argument.</param>
		/// <param name="innerException">The inner exception.</param>
		/// <returns>An appropriate exception to be thrown.</returns>
		public static System.Exception InvalidFormatForDouble(string argumentName, System.Exception innerException)
		{
			return ExceptionBuilderBase.Format(
				string.Format(
				System.Globalization.CultureInfo.CurrentCulture,
				"{0} is in an invalid format for System.Double.",
				argumentName),
				innerException);
		} // InvalidFormatForDouble
	} // DesignExceptionBuilder
} // NationalInstruments.Internal.Design
