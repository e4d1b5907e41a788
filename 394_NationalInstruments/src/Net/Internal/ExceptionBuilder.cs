/*
 * Keeps the text of the DataSocket failures in one place. Each factory method fills in its
 * message, formatting any type or name with the current culture, and returns what a base-class
 * helper (Trace, InvalidOperation, InvalidArgument or NotSupported) gives back. The private
 * constructor leaves only the static methods for use. Callers throw the returned exception
 * themselves.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted;

namespace NationalInstruments.Net.Internal
{
	/// <summary>
	/// Builds the exceptions of the DataSocket components; each is traced and returned for the caller to throw.
	/// </summary>
	internal sealed class ExceptionBuilder : ExceptionBuilderBase
	{
		private ExceptionBuilder()
		{
		}

		public static Exception DataSocketNotInstalled()
		{
			return Trace(new DataSocketException("Cannot create the DataSocket object. Verify that DataSocket is installed."));
		}

		/// <summary>
		/// Same message as the overload above, with the underlying failure kept as the inner
		/// exception.
		/// </summary>
		public static Exception DataSocketNotInstalled(Exception innerException)
		{
			return Trace(new DataSocketException("Cannot create the DataSocket object. Verify that DataSocket is installed.", innerException));
		}

		public static Exception DataSocketInterfaceRetrievalFailed()
		{
			return Trace(new DataSocketException("Cannot obtain the DataSocket COM interface reference."));
		}

		public static Exception DataSocketServerNotInstalled()
		{
			return Trace(new DataSocketException("Cannot create the DataSocket Server. Verify that the DataSocket Server is installed."));
		}

		/// <summary>
		/// Unlike the server overload, this one keeps the COM failure as the inner exception.
		/// </summary>
		public static Exception DataSocketServerManagerNotInstalled(COMException innerException)
		{
			return Trace(new DataSocketException(
				"Cannot create the DataSocket Server Manager. Verify that the DataSocket Server Manager is installed.", innerException));
		}

		public static Exception DataSocketNotConnected()
		{
			return InvalidOperation("The DataSocket is not connected.");
		}

		public static Exception DataSocketDataIsReadOnly(COMException innerException)
		{
			// Wraps the COM failure so the original error stays reachable from the
			// invalid-operation exception.
			return InvalidOperation("The data is read-only.", innerException);
		}

		public static Exception DataSocketDataDoesNotSupportType(Type type)
		{
			// The argument is always reported as "value", and the type is formatted into the text
			// with the current culture.
			return InvalidArgument("value", string.Format(CultureInfo.CurrentCulture, "DataSocketData does not support the type {0}.", type));
		}

		public static Exception DataSocketDataCanNotConvertType(InvalidCastException innerException, Type fromType, Type toType)
		{
			// Built here as an InvalidCastException and then traced, keeping the original cast
			// failure inside; for example, fromType String and toType Int32 give "Cannot convert
			// DataSocketData of type System.String to System.Int32."
			return Trace(new InvalidCastException(string.Format(CultureInfo.CurrentCulture,
				"Cannot convert DataSocketData of type {0} to {1}.", fromType, toType), innerException));
		}

		public static Exception DataAttributesCanOnlyBeIndexedByString()
		{
			return InvalidArgument("key", "Data attributes can only be indexed by a string.");
		}

		public static Exception DataAttributesCanNotBeSetViaIndexer()
		{
			// Reported as not supported rather than as an invalid argument, and the message points
			// callers to Add.
			return NotSupported("Data attributes cannot be set through the indexer. Use Add.");
		}

		public static Exception DataAttributesCanNotAddExistingKey(string attributeName)
		{
			// Raised against the attributeName argument when the name is already present.
			return InvalidArgument("attributeName", string.Format(CultureInfo.CurrentCulture, "An attribute named {0} already exists.", attributeName));
		}

		public static Exception DataAttributesCannotBeCopiedToArray()
		{
			return NotSupported("Data attributes cannot be copied to an array.");
		}

		public static Exception AttributeCollectionHasChanged()
		{
			// The three enumeration errors cover a collection changed during enumeration, Current
			// read before MoveNext, and Current read after the end.
			return InvalidOperation("The attributes were changed; the enumeration cannot continue.");
		}

		public static Exception AttributeEnumerationHasNotStarted()
		{
			return InvalidOperation("The enumeration has not started. Call MoveNext.");
		}

		public static Exception AttributeEnumerationHasEnded()
		{
			return InvalidOperation("The enumeration has already ended.");
		}

		public static Exception BindingNamesCannotBeEmpty(string argumentName)
		{
			// The caller passes its own parameter name, so the reported argument matches the
			// public method that rejected it.
			return InvalidArgument(argumentName, "The binding name cannot be empty.");
		}
	}
}
