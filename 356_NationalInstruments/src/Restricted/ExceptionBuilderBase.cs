/*
 * Centralizes how the library builds standard .NET exceptions. Each public static factory creates
 * one exception from the argument name, message or inner exception it is given. It passes that
 * exception through Trace, which writes it to Log.Error, and then returns it. The factories return
 * rather than throw, so callers write "throw" with the result, and logging happens when the
 * exception is built. Several convenience overloads fix a message and delegate to a more general
 * factory, so each exception is still logged once.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.Serialization;
using NationalInstruments;
using NationalInstruments.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides a reusable class for building exceptions.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class ExceptionBuilderBase
	{
		protected const int StackFramesToSkip = 2;

		/// <summary>
		/// Logs and then returns the same instance. Every factory funnels through here, and an
		/// exception that is built but never thrown is still logged.
		/// </summary>
		protected static Exception Trace(Exception e) 
		{
			Log.Error(e);
			return e;
		}
		
		#region ArgumentException Exceptions

		/// <summary>
		/// Wraps the component-model LicenseException with the licensed type, the instance and the
		/// message.
		/// </summary>
		public static Exception LicenseException(Type type, object instance, string message) 
		{ 
			return Trace(new LicenseException(type,instance,message)); 
		}

		public static Exception ArgumentNull(string argumentName) 
		{ 
			return Trace(new ArgumentNullException(argumentName)); 
		}

		public static Exception ArgumentNull(string argumentName, string message) 
		{ 
			return Trace(new ArgumentNullException(argumentName, message)); 
		}

		public static Exception ArgumentOutOfRange(string argumentName, string message) 
		{ 
			return Trace(new ArgumentOutOfRangeException(argumentName, message));
		}

		public static Exception ArgumentOutOfRange(string argumentName) 
		{ 
			return Trace(new ArgumentOutOfRangeException(argumentName));
		}
		
		/// <summary>
		/// Delegates to the two-argument ArgumentOutOfRange, so the fixed message is logged once
		/// along with the argument name.
		/// </summary>
		public static Exception ArgumentOutOfRangeNaNOrInfinity(string argumentName) 
		{ 
			return ArgumentOutOfRange(argumentName, "The value cannot be NaN, NegativeInfinity, or PositiveInfinity.");
		}
		
		public static Exception ArgumentOutOfRangeInfinity(string argumentName) 
		{ 
			return ArgumentOutOfRange(argumentName, "The value cannot be NegativeInfinity, or PositiveInfinity.");
		}
		
		public static Exception ArgumentOutOfRangeNaN(string argumentName) 
		{ 
			return ArgumentOutOfRange(argumentName, "The value cannot be NaN.");
		}

		/// <summary>
		/// The name appears both in the invariant-culture message and as the exception's ParamName.
		/// </summary>
		public static Exception EmptyString(string argumentName) 
		{ 
			return Trace(new ArgumentException(String.Format(CultureInfo.InvariantCulture, "The parameter '{0}' cannot be an empty string.", argumentName), argumentName)); 
		}

		/// <summary>
		/// The rejected value is passed as an int together with the enum type, and
		/// InvalidEnumArgumentException uses both in its message.
		/// </summary>
		public static Exception InvalidEnumArgument(string argumentName, int invalidValue, Type enumType)
		{
			return Trace(new InvalidEnumArgumentException(argumentName, invalidValue, enumType));
		}

		/// <summary>
		/// Note the parameter order: the argument name comes first here but is passed second to the
		/// ArgumentException constructor.
		/// </summary>
		public static Exception InvalidArgument(string argumentName, string message, Exception innerException) 
		{ 
			return Trace(new ArgumentException(message, argumentName, innerException)); 
		}

		public static Exception InvalidArgument(string argumentName, string message) 
		{ 
			return Trace(new ArgumentException(message, argumentName)); 
		}

		/// <summary>
		/// Marked as an error, so any call fails to compile and callers must use an overload that
		/// names the argument.
		/// </summary>
		[Obsolete("Always specify an argument name when creating an argument exception.", true)]
		public static Exception InvalidArgument(string message) 
		{ 
			return Trace(new ArgumentException(message)); 
		}

		#endregion

		/// <summary>
		/// Supplies a default message describing the valid index range of zero to count minus one.
		/// </summary>
		public static Exception IndexOutOfRange() 
		{
			return IndexOutOfRange("Value must be non-negative and less than the size of the collection.");
		}
		
		public static Exception IndexOutOfRange(string message) 
		{ 
			return Trace(new IndexOutOfRangeException(message)); 
		}

		/// <summary>
		/// Keeps the rejected value on the exception so handlers can inspect it.
		/// </summary>
		public static Exception NotFiniteNumber(string message, double offendingNumber) 
		{ 
			return Trace(new NotFiniteNumberException(message, offendingNumber)); 
		}

		#region ObjectDisposed Exceptions

		public static Exception ObjectDisposed(string typeName) 
		{ 
			return Trace(new ObjectDisposedException(typeName)); 
		}

		/// <summary>
		/// Uses the object's full runtime type name, or an empty name when the object is null.
		/// </summary>
		public static Exception ObjectDisposed(object obj) 
		{ 
			return Trace(new ObjectDisposedException(obj != null ? obj.GetType().FullName : string.Empty)); 
		}

		#endregion
		
		#region NotSupported/NotImplemented Exceptions

		public static Exception NotSupported(string message) 
		{ 
			return Trace(new NotSupportedException(message)); 
		}

		/// <summary>
		/// Builds the exception with its default framework message.
		/// </summary>
		public static Exception NotSupported()
		{
			return Trace(new NotSupportedException());
		}

		#endregion
		
		#region InvalidOperation Exceptions

		public static Exception InvalidOperation(string message, Exception innerException) 
		{ 
			return Trace(new InvalidOperationException(message, innerException));
		}

		public static Exception InvalidOperation(string message) 
		{ 
			return Trace(new InvalidOperationException(message)); 
		}

		public static Exception InvalidOperation() 
		{ 
			return Trace(new InvalidOperationException()); 
		}

		#endregion InvalidOperation Exceptions
		
		#region TypedCollectionDoesNotSupportType

		/// <summary>
		/// A null collection type or object is reported as "(Unknown)" rather than failing. The
		/// result is a NotSupportedException, not an ArgumentException.
		/// </summary>
		public static Exception TypedCollectionDoesNotSupportType(Type collectionType, object invalidObject)
		{
			String message = String.Format(System.Globalization.CultureInfo.InvariantCulture, "The strongly typed collection {0} does not support objects of type {1}.", collectionType != null ? collectionType.Name : "(Unknown)", invalidObject != null ? invalidObject.GetType().Name : "(Unknown)");
			return Trace(new System.NotSupportedException(message));
		}

		#endregion

		#region Format/Serialization

		public static Exception Format() 
		{
			return Trace(new FormatException()); 
		}

		public static Exception Format(string message) 
		{ 
			return Trace(new FormatException(message)); 
		}

		/// <summary>
		/// Keeps the underlying parse error as the inner exception so its details are not lost.
		/// </summary>
		public static Exception Format(string message, Exception innerException) 
		{ 
			return Trace(new FormatException(message, innerException)); 
		}
		
		/// <summary>
		/// Builds a SerializationException with its default message, for callers that have no
		/// details to add.
		/// </summary>
		public static Exception Serialization() 
		{ 
			return Trace(new SerializationException()); 
		}

		public static Exception Serialization(string message) 
		{ 
			return Trace(new SerializationException(message)); 
		}
		#endregion

		public static Exception NotImplemented()
		{
			return Trace(new NotImplementedException());
		}

		public static Exception NotImplemented(string message)
		{
			return Trace(new NotImplementedException(message));
		}
		
		/// <summary>
		/// Callers name the missing native library in the message, since this overload has no
		/// separate parameter for it.
		/// </summary>
		public static Exception DllNotFound(string message)
		{
			return Trace(new DllNotFoundException(message));
		}

		public static Exception EntryPointNotFound(string message)
		{
			return Trace(new EntryPointNotFoundException(message));
		}
		
		/// <summary>
		/// Both types must be non-null because their Name properties are read directly to build the
		/// invariant-culture message.
		/// </summary>
		public static Exception InvalidCast(string argumentName, Type typeToCastFrom, Type typeToCastTo)
		{
			return Trace(new InvalidCastException(String.Format(CultureInfo.InvariantCulture, "Cannot cast {0} from {1} to {2}.", argumentName, typeToCastFrom.Name, typeToCastTo.Name)));
		}
	}
}
