/*
 * Application exception that carries a details text alongside its message and reports a stack
 * trace it stores itself. Constructors without a details argument fall back to a resource text.
 * Constructors that take an inner exception record that exception's stack trace.
 */
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.VSDesigner.ErrorHandling
{
	/// <summary>
	/// Application exception carrying a details text and the stack trace of its origin.
	/// </summary>
	[Serializable]
	public class MStudioException : ApplicationException
	{
		private string details;
		private string stackTrace;

		/// <summary>
		/// Deserialization leaves both details and the stored trace null.
		/// </summary>
		public MStudioException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public MStudioException(string errorMessage) : base(errorMessage)
		{
			details = Resources2.RootKeys.Text01;
			stackTrace = base.StackTrace;
		}

		public MStudioException(string errorMessage, string details) : base(errorMessage)
		{
			this.details = details;
			stackTrace = base.StackTrace;
		}

		public MStudioException(string errorMessage, Exception exception) : base(errorMessage, exception)
		{
			details = Resources2.RootKeys.Text01;
			stackTrace = exception.StackTrace;
		}

		public MStudioException(string errorMessage, string details, Exception exception) : base(errorMessage, exception)
		{
			this.details = details;
			stackTrace = exception.StackTrace;
		}

		/// <summary>
		/// Returns the stored trace rather than the live one, so a wrapping exception reports its
		/// inner exception's trace.
		/// </summary>
		public override string StackTrace
		{
			get
			{
				return stackTrace;
			}
		}

		public string Details
		{
			get
			{
				return details;
			}
			set
			{
				details = value;
			}
		}
	}
}
