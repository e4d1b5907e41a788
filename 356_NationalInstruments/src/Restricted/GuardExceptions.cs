using System;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides a set of exception creators for use by the Guard type.
	/// </summary>
	/// <remarks>
	/// This class is never instantiated.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class GuardExceptions
	{
		/// <summary>
		/// A message that can be optionally specified to any message factory instead of an empty or <see langword="null"/> message.
		/// </summary>
		public const string BlankMessage = " ";

		/// <summary>
		/// Creates a new <see cref="InvalidOperationException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateInvalidOperationException = (value, name, message) => new InvalidOperationException(message);

		/// <summary>
		/// Creates a new <see cref="ArgumentException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateArgumentException = (value, name, message) => new ArgumentException(message, name);

		/// <summary>
		/// Creates a new <see cref="ArgumentNullException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateArgumentNullException = (value, name, message) => new ArgumentNullException(name);

		/// <summary>
		/// Creates a new <see cref="ArgumentOutOfRangeException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateArgumentOutOfRangeException = (value, name, message) => new ArgumentOutOfRangeException(name, value, message);

		/// <summary>
		/// Creates a new <see cref="InvalidEnumArgumentException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateInvalidEnumArgumentException =
			(value, name, message) => new InvalidEnumArgumentException(
				name,
				Convert.ToInt32(value, CultureInfo.InvariantCulture),
				value.GetType());

		/// <summary>
		/// Creates a new <see cref="FormatException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateFormatException = (value, name, message) => new FormatException(message);

		/// <summary>
		/// Creates a new <see cref="ObjectDisposedException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> CreateObjectDisposedException = (value, name, message) => new ObjectDisposedException(name);

		/// <summary>
		/// Creates a new <see cref="ArgumentException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> DefaultParamExceptionCreator = CreateArgumentException;

		/// <summary>
		/// Creates a new <see cref="InvalidOperationException"/> exception.
		/// </summary>
		public static readonly Func<object, string, string, Exception> DefaultValueExceptionCreator = CreateInvalidOperationException;
	}
}
