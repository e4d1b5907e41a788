using System;
using System.ComponentModel;
using NationalInstruments.MeasurementStudio.AssistantFramework;
using NationalInstruments.MeasurementStudio.Interfaces80;
using NationalInstruments.MeasurementStudio.VisualStudio.Shell;
using NationalInstruments.MeasurementStudio.Win32;

namespace NationalInstruments.MeasurementStudio
{
	/// <summary>
	/// Provides stuffs for managing exceptions reporting like in a MessageBox or EventLog.
	/// </summary>
	public static class ExceptionHandler
	{
		/// <summary>
		/// Returns null when no provider is given, so callers fall through to the message-box or
		/// event-log paths instead of throwing.
		/// </summary>
		private static object GetService(System.IServiceProvider serviceProvider, Type serviceType)
		{
			if (serviceProvider == null)
			{
				return null;
			}
			return serviceProvider.GetService(serviceType);
		}

		/// <overloads>
		/// Handles the exception based on IMsError and IMsProduct service implementation of the application. 
		/// If these services are not defined, opens a smart message-box else logs it into EventLog.
		/// If exception is an MxwException then the product name is displayed by the exception handler.
		/// </overloads>
		/// <summary>
		/// Handles the exception.
		/// </summary>
		/// <param name="serviceProvider">
		/// The service provider. 
		/// </param>
		/// <param name="exception">
		/// The exception to handle. 
		/// </param>
		/// <param name="suggestion">
		/// The suggestion to display. 
		/// </param>
		/// <param name="errorType">
		/// The error type.
		/// </param>
		public static void HandleException(System.IServiceProvider serviceProvider, Exception exception, string suggestion, ErrorType errorType)
		{
			// These checks only record the arguments; a null exception or suggestion still reaches
			// GetErrorMessage, which substitutes resource text for each.
			ParameterCheck.NoValidation(serviceProvider, "serviceProvider");
			ParameterCheck.NoValidation(exception, "exception");
			ParameterCheck.NoValidation(suggestion, "suggestion");
			ParameterCheck.NoValidation(errorType, "errorType");
			try
			{
				// MxwException is routed to its own handler and never reaches the error service,
				// so the suggestion and errorType arguments are ignored for it.
				if ((exception as MxwException) is MxwException)
				{
					IMsProduct product = GetService(serviceProvider, typeof(IMsProduct)) as IMsProduct;
					// Falls back to the resource product name when the provider is null or offers
					// no IMsProduct.
					string productName = PublicResources.MeasurementStudio;
					if (product is IMsProduct)
					{
						productName = product.ProductName;
					}

					MxwExceptionHandler.HandleException(exception as MxwException, productName);
				}
				else
				{
					// An IMsError service takes priority; the message box and event log are used
					// only when that service is absent.
					IMsError errorService = GetService(serviceProvider, typeof(IMsError)) as IMsError;
					if (errorService is IMsError)
					{
						errorService.HandleException(exception, suggestion, errorType);
					}
					else if (errorType == ErrorType.Notification)
					{
						// Only Notification errors are shown interactively; every other type
						// without an error service goes to the event log.
						VsMessageBox.Show(serviceProvider, GetErrorMessage(exception, suggestion));
					}
					else
					{
						EnterInEventLog(exception, suggestion);
					}
				}
			}
			catch (Win32Exception win32Exception)
			{
				VsMessageBox.Show(serviceProvider, win32Exception.Message);
			}
		}

		private static string GetErrorMessage(Exception exception, string suggestion)
		{
			string header = exception == null ? PublicResources.Unknown : exception.GetType().Name;
			string exceptionMessage = exception == null ? PublicResources.UnExpectedError : exception.Message;
			suggestion = suggestion == null ? PublicResources.ContactNationalInstruments : suggestion;
			// An IMsException's own Suggestion replaces both the caller's suggestion and the
			// default, even if the caller passed one.
			if ((exception == null ? false : (exception is IMsException)))
			{
				suggestion = (exception as IMsException).Suggestion;
			}

			string trace = exception == null ? string.Empty : exception.StackTrace;
			// Argument order is message, type name, suggestion, stack trace; the format resource
			// must use the same indices.
			return string.Format(PublicResources.ErrorMessageFormat, exceptionMessage, header, suggestion, trace);
		}

		private static void EnterInEventLog(Exception exception, string suggestion)
		{
			ParameterCheck.NoValidation(exception, "exception");
			ParameterCheck.NoValidation(suggestion, "suggestion");
			try
			{
				// Any failure writing the log is swallowed, so the event-log path never throws.
				EventLog.Write(GetErrorMessage(exception, suggestion));
			}
			catch
			{
			}
		}
	}
}
