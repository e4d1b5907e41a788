using System;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio
{
	/// <summary>
	/// Provides the exception class for errors that occur within NationalInstruments.MeasurementStudio.
	/// </summary>
	public class MStudioException : Exception, IMsException
	{
		private string _suggestion;
		private ErrorType _errorType;

		/// <summary>
		/// Initializes a new instance of the <see cref="MStudioException" /> class
		/// with a specified error message, suggestion to display and error type.
		/// </summary>
		/// <remarks>
		/// Resulting exception cannot provide an innerException nor its stackTrace.
		/// </remarks>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="suggestion">The suggestion that recovers from the error.</param>
		/// <param name="errorType">The <see cref="ErrorType"/> to handle the error.</param>
		public MStudioException(string message, string suggestion, ErrorType errorType) 
			: base(message)
		{
			// Validation runs after the base constructor, so the base message is already set when
			// a check fails.
			ParameterCheck.ValidateNotEmpty(message, "message");
			ParameterCheck.ValidateNotEmpty(suggestion, "suggestion");
			ParameterCheck.ValidateEnum(errorType, "errorType");

			// Fields are assigned only once all checks pass and are never changed afterwards.
			_suggestion = suggestion;
			_errorType = errorType;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MStudioException" /> class
		/// with a specified error message, suggestion to display and error type and a 
		/// reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <remarks>
		/// Resulting exception can provide an innerException and its stackTrace.
		/// </remarks>
		/// <param name="message">The message that describes the error</param>
		/// <param name="suggestion">The suggestion that recovers from the error.</param>
		/// <param name="errorType">The <see cref="ErrorType"/> to handle the error.</param>
		/// <param name="exception">The exception that is the cause of the current exception. If the innerException 
		/// parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public MStudioException(string message, string suggestion, ErrorType errorType, Exception exception) 
			: base(message, exception)
		{
			ParameterCheck.ValidateNotEmpty(message, "message");
			ParameterCheck.ValidateNotEmpty(suggestion, "suggestion");
			// Unlike the base Exception constructor, this overload requires a non-null inner
			// exception; callers without one use the three-argument overload.
			ParameterCheck.ValidateNotNull(exception, "exception");
			ParameterCheck.ValidateEnum(errorType, "errorType");
			_suggestion = suggestion;
			_errorType = errorType;
		}

		#region IMsException Members

		/// <summary>
		/// Gets the suggested course of action to resolve the problem reported by the exception.
		/// </summary>
		/// <value>A <see cref="System.String"/> that represents the suggestion to recover from the exception.</value>
		public string Suggestion
		{
			get
			{
				// Never null or empty for a constructed instance, because both constructors
				// validate it; GetErrorMessage shows it instead of any caller-supplied suggestion.
				return _suggestion;
			}
		}

		/// <summary>
		/// Gets the <see cref="ErrorType"/> that indicates how important the exception is and the severity of the problem.
		/// </summary>
		/// <value>A <see cref="ErrorType"/> that indicates how the error should be handled by the error service.</value>
		public ErrorType ErrorType
		{
			get
			{
				return _errorType;
			}
		}
		#endregion
	}
}
