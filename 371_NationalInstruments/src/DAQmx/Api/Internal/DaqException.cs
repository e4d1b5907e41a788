/*
 * Turns a DAQmx status code into an outcome. Negative codes are thrown as a DaqException that
 * keeps the code, positive codes go to the logger as warnings, and zero does nothing.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Defines the exception thrown when the DAQmx driver reports a status code.
	/// </summary>
	[Serializable]
	internal sealed class DaqException : InvalidOperationException, ISerializable
	{
		public static readonly ILogger NullLogger = new NullLogger();

		public DaqException(int code)
		{
			Code = code;
		}

		public DaqException(int code, string debugMessage)
			: base(debugMessage)
		{
			Code = code;
		}

		/// <summary>
		/// Warnings are logged with an empty message, so the logger must not be null when the code
		/// is positive; pass NullLogger to drop them.
		/// </summary>
		public static void ThrowOnError(int code, ILogger logger)
		{
			if(IsFailed(code))
			{
				throw new DaqException(code);
			}
			else if (IsWarning(code))
			{
				logger.Warn(code, string.Empty);
			}
		}

		public static bool IsFailed(int code)
		{
			return code < 0;
		}

		public static bool IsWarning(int code)
		{
			return code > 0;
		}

		public int Code { get; private set; }
	}
}
