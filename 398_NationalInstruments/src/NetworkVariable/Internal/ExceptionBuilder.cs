/*
 * Builds the exceptions that the network-variable code raises. Every builder returns its exception
 * instead of throwing it, so call sites write throw ExceptionBuilder.X(...). CheckErrorAndThrow
 * alone throws: it turns a native status into an exception and lets non-negative statuses pass.
 * Messages that take arguments are formatted under the invariant culture, except the two
 * reserved-process builders, which use the current UI culture.
 */
using System;
using System.Globalization;
namespace NationalInstruments.NetworkVariable.Internal
{
	internal sealed class ExceptionBuilder: NationalInstruments.Restricted.ExceptionBuilderBase
	{
		/// <summary>
		/// Private, so the class is used only through its static members.
		/// </summary>
		private ExceptionBuilder()
		{
		}

		/// <summary>
		/// An ArgumentException whose parameter name is argumentName.
		/// </summary>
		public static Exception ArrayCannotContainNullElement(string argumentName)
		{
			return new ArgumentException(
				string.Format(
					CultureInfo.InvariantCulture,
					"The array contains a null element."),
				argumentName);
		}

		/// <summary>
		/// Example: a dimension of 3 yields a message ending "with a dimension of 3".
		/// </summary>
		public static Exception InvalidReadDimension(uint dimension)
		{
			return NotSupported(
				string.Format(
					CultureInfo.InvariantCulture,
					"NetworkVariable does not support reading data types with a dimension of {0}", dimension));
		}

		public static Exception InvalidReadType(DataType type)
		{
			return NotSupported(
				string.Format(
					CultureInfo.InvariantCulture,
					"NetworkVariable cannot convert from {0} to an equivalent .NET type", type));
		}

		/// <summary>
		/// The read type's full name fills both {1} slots, so the message also names the reader
		/// type to create. Example: int and double give System.Int32 and System.Double.
		/// </summary>
		public static Exception GenericTypeReadMissMatch(Type genericType, Type readType)
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The generic type, {0}, does not match the type being read, {1}. Create a reader with the generic type of {1}.", genericType.FullName, readType.FullName));
		}

		/// <summary>
		/// Status -6345 throws a TimeoutException and -6353 throws the MustCallConnect error. Any
		/// other negative value throws a NetworkVariableException, and zero or a positive status
		/// returns quietly. Example: -1 reaches the third branch, while 1 throws nothing.
		/// </summary>
		public static void CheckErrorAndThrow(int status)
		{
			if (status == -6345)
			{
				throw Timeout();
			}
			else if (status == -6353)
			{
				throw MustCallConnect();
			}
			else if(status < 0)
			{
				throw NetworkVariableError(status);
			}
		}

		public static Exception NetworkVariableError(int error)
		{
			// The message text comes from the native library's description of the code, and the
			// code itself is passed to the exception as well.
			string message = NetworkVariableDll.CNVGetErrorDescription(error);
			return Trace(new NetworkVariableException(message,error));
		}
		/// <summary>
		/// Reports a second asynchronous connect started while one is still running.
		/// </summary>
		public static Exception AsyncConnectInProgress()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"Only one async connect can operate at a time."));
		}
		public static Exception Timeout()
		{
			return Trace(new TimeoutException(
				string.Format(
					CultureInfo.InvariantCulture,
					"The operation has timed out.")));
		}

		public static Exception MustCallConnect()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"Call Connect before doing read or write operations."));
		}

		public static Exception ItemCapacityOutOfRange(string argumentName)
		{
			// argumentName serves as both the parameter name and the subject of the message.
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "{0} is less than or equal to one.", argumentName));
		}

		/// <summary>
		/// argumentName becomes the out-of-range parameter name for the timeout check.
		/// </summary>
		public static Exception TimeoutLessThanOrEqualToZero(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "The timeout is less than or equal to zero."));
		}

		public static Exception TimeoutGreaterThanIntegerValue(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, string.Format(CultureInfo.InvariantCulture, "The total milliseconds of the timeout is greater than integer max value.", argumentName));
		}

		/// <summary>
		/// This builder and the three that follow each report one missing part of a
		/// NetworkVariableData: value, timestamp, quality or server error.
		/// </summary>
		public static Exception NoValueInNetworkVariableData()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The NetworkVariableData does not have a value."));
		}

		public static Exception NoTimeStampInNetworkVariableData()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The NetworkVariableData does not have a timestamp."));
		}

		public static Exception NoQualityInNetworkVariableData()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The NetworkVariableData does not have a quality value."));
		}

		public static Exception NoServerErrorInNetworkVariableData()
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The NetworkVariableData does not have a server error value."));
		}

		public static Exception ConnectedReadFailure(string location, Exception innerException)
		{
			return InvalidOperation(
				string.Format(CultureInfo.InvariantCulture, "There was an error processing the data read from the network variable: {0}", location),
				innerException);
		}

		/// <summary>
		/// defaultSet picks the advice. True points at making the BindingType and DefaultReadValue
		/// types match, and false suggests setting DefaultReadValue. The location appears in
		/// parentheses.
		/// </summary>
		public static Exception UnconnectedReadFailure(string location, bool defaultSet, Exception innerException)
		{
			string appendix = defaultSet ? "Make sure the BindingType and DefaultReadValue properties are both the correct type." : "Try setting the DefaultReadValue property in the binding.";
			return InvalidOperation(
				string.Format(CultureInfo.InvariantCulture, "Attempted to read from an unconnected network variable ({0}). {1}", location, appendix),
				innerException);
		}

		/// <summary>
		/// Both default-read errors point the caller at DefaultReadValue or the ReadFailed event.
		/// Only this unconnected one names the location.
		/// </summary>
		public static Exception InvalidUnconnectedDefaultReadValue(string location)
		{
			return InvalidOperation(
				string.Format(CultureInfo.InvariantCulture, "Attempted to read from an unconnected network variable ({0}). Either the machine is not responding or the item does not exist. Try setting the DefaultReadValue property to a valid value or use the ReadFailed event to set a valid default read value. This default value is used when an item cannot be read from the underlying network variable connection.", location));
		}

		public static Exception InvalidDefaultReadValue()
		{
			return InvalidOperation(
				string.Format(CultureInfo.InvariantCulture, "Could not obtain a valid default read value. Ensure that a writer has written to the variable, set the DefaultReadValue property to a valid value, or use the ReadFailed event to set a valid default read value."));
		}

		public static Exception InvalidNetworkVariableType(Type type)
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"Network Variable does not support objects of type {0}.", type.FullName));
		}

		public static Exception DuplicateBindingNameNotSupported(String duplicateName)
		{
			return InvalidOperation(
				string.Format(
					CultureInfo.InvariantCulture,
					"The name {0} is already in use by another binding.", duplicateName));
		}

		/// <summary>
		/// member names what was accessed and is placed in the message ahead of the collection
		/// advice.
		/// </summary>
		public static Exception NoBindingOwner(string member)
		{
			return InvalidOperation(
				string.Format(
				CultureInfo.InvariantCulture,
				"Cannot access {0}. The binding must first be added to a NetworkVariableBindingCollection.",
				member));
		}

		/// <summary>
		/// Raised as NotSupported when a waveform lacks a regular sample interval or a valid
		/// timestamp for writing.
		/// </summary>
		public static Exception WaveformTimingNotSupported()
		{
			return NotSupported(
				string.Format(
					CultureInfo.InvariantCulture,
					"Waveforms must have a regular sample interval and a valid timestamp to be written to a network variable."));
		}
		public static Exception MustSpecifyLocation()
		{
			return InvalidOperation(
				String.Format(CultureInfo.InvariantCulture,
				"Specify a Network Variable location before calling Connect."));
		}

		public static Exception MustBeInBindingCollection()
		{
			return InvalidOperation(
				String.Format(CultureInfo.InvariantCulture,
				"The NetworkVariableBinding must be added to the Bindings collection of the NetworkVariableDataSouce before operation can be performed."));
		}
		public static Exception BindingReadWrite()
		{
			return InvalidOperation(
				String.Format(CultureInfo.InvariantCulture,
				"The BindingMode of the NetworkVariableBinding must be set to ReadWrite."));
		}


		public static Exception ProcessDoesNotExist()
		{
			return InvalidOperation(String.Format(CultureInfo.InvariantCulture, "The specified process does not exist."));
		}

		public static Exception ProcessAlreadyExists()
		{
			return InvalidOperation("A process with the same name already exists.");
		}

		public static Exception VariableDoesNotExist()
		{
			return InvalidOperation(String.Format(CultureInfo.InvariantCulture, "The specified variable does not exist."));
		}

		public static Exception VariableAlreadyExists()
		{
			return InvalidOperation("A variable with the same name already exists in the specified process.");
		}

		public static Exception PathDoesNotExist()
		{
			return InvalidOperation("No process or variable with the specified path exists.");
		}

		/// <summary>
		/// Reports a negative buffer item count as an out-of-range error on argumentName.
		/// </summary>
		public static Exception NegativeBufferItems(string argumentName)
		{
			return ArgumentOutOfRange(argumentName, "The number of buffer items cannot be negative.");
		}

		/// <summary>
		/// The OverflowException is created directly rather than through a base-class helper.
		/// </summary>
		public static Exception TooManyBufferItems()
		{
			return new OverflowException("The number of buffer items is too large.");
		}
		/// <summary>
		/// This builder and the next create InvalidOperationException directly, without the
		/// base-class InvalidOperation helper used above.
		/// </summary>
		public static Exception BrowserItemNotAVariable()
		{
			return new InvalidOperationException("This property is not supported when the item is not a network variable.");
		}

		public static Exception InvalidNetworkVariablePath()
		{
			return new InvalidOperationException("The specified path is invalid.");
		}

		/// <summary>
		/// Has the same message as ProcessNameArgumentIsReserved, but as an
		/// InvalidOperationException with no parameter name.
		/// </summary>
		public static Exception CannotAccessReservedProcess(string processName)
		{
			return new InvalidOperationException(
				String.Format(
				CultureInfo.CurrentUICulture,
				"The \"{0}\" process is reserved.",
				processName));
		}

		/// <summary>
		/// The ArgumentException variant, carrying argumentName as its parameter name.
		/// </summary>
		public static Exception ProcessNameArgumentIsReserved(string argumentName, string processName)
		{
			return new ArgumentException(
				String.Format(
				CultureInfo.CurrentUICulture,
				"The \"{0}\" process is reserved.",
				processName),
				argumentName);
		}

		public static Exception MultidimensionalArrayNotSupported(string parameterName)
		{
			return new ArgumentException(
				"Arrays with multiple dimensions are not supported.", parameterName);
		}
	}
}
