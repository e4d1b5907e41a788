/*
 * Maps mxSysErrorCode status values to exceptions and messages. SysApiException carries a code,
 * and its code-taking constructor looks up the text with GetMessage. throwSysException turns a
 * code into a thrown exception; for example, HttpPost.ResponseCallback calls it with
 * E_SYSAPI_UNEXPECTED. Most codes have a subclass whose parameterless constructor fixes that code,
 * and the property-mismatch subclass also records the tag and the types involved.
 */
using System;

namespace NationalInstruments.SystemApi
{
	public class SysApiException : Exception
	{
		/// <summary>
		/// Stays at the enum's default value when one of the three message-based constructors is
		/// used, unless a subclass assigns ErrorCode itself.
		/// </summary>
		private mxSysErrorCode _errorCode;

		public SysApiException() { }
		public SysApiException(string message) : base(message) { }
		public SysApiException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// The message comes from GetMessage, so codes that GetMessage does not list produce an
		/// empty message.
		/// </summary>
		public SysApiException(mxSysErrorCode errorCode)
			: this(GetMessage(errorCode))
		{
			this._errorCode = errorCode;
		}

		public mxSysErrorCode ErrorCode
		{
			get { return _errorCode; }
			// Protected so that subclasses chaining to a message-based base constructor can still
			// set the code.
			protected set { _errorCode = value; }
		}

		/// <summary>
		/// Each known error code throws its own exception type, S_OK and S_FALSE return normally,
		/// and any other code throws a plain SysApiException that keeps the code.
		/// </summary>
		public static void throwSysException(mxSysErrorCode errorCode)
		{
			switch (errorCode)
			{
				// NOTIMPL, INVALIDARG and URI_ILLEGAL_SYNTAX throw standard .NET exceptions, so
				// catch blocks for SysApiException will not see them and no ErrorCode travels with
				// them.
				case mxSysErrorCode.E_SYSAPI_NOTIMPL:
				{
					throw new NotImplementedException();
				}
				case mxSysErrorCode.E_SYSAPI_POINTER:
				{
					throw new SysApiPointerException();
				}
				case mxSysErrorCode.E_SYSAPI_FAIL:
				{
					throw new SysApiException(mxSysErrorCode.E_SYSAPI_FAIL);
				}
				case mxSysErrorCode.E_SYSAPI_OUTOFMEMORY:
				{
					throw new SysApiOutOfMemoryException();
				}
				case mxSysErrorCode.E_SYSAPI_INVALIDARG:
				{
					throw new ArgumentException();
				}
				case mxSysErrorCode.E_SYSAPI_UNEXPECTED:
				{
					throw new SysApiUnexpectedException();
				}
				case mxSysErrorCode.E_SYSAPI_PROP_MISMATCH:
				{
					throw new SysApiPropertyMismatchException();
				}
				case mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST:
				{
					throw new SysApiPropertyDoesNotExistException();
				}
				case mxSysErrorCode.E_SYSAPI_URI_ILLEGAL_SYNTAX:
				{
					throw new UriFormatException();
				}
				case mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST:
				{
					// HttpPost maps an HTTP 404 to this code, so a missing target reaches callers
					// as SysApiConnectionException.
					throw new SysApiConnectionException();
				}
				case mxSysErrorCode.E_SYSAPI_URI_EXPERT_NOT_EXIST:
				{
					throw new SysApiExpertDoesNotExistException();
				}
				case mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST:
				{
					throw new SysApiItemDoesNotExistException();
				}
				case mxSysErrorCode.E_SYSAPI_INV_MODE:
				{
					throw new SysApiInvalidModeException();
				}
				case mxSysErrorCode.E_SYSAPI_REFRESH_PENDING:
				{
					throw new SysApiRefreshPendingException();
				}
				case mxSysErrorCode.E_SYSAPI_NOT_INSTALLED:
				{
					throw new SysApiNotInstalledException();
				}
				case mxSysErrorCode.E_SYSAPI_CALLBACK_INSTALLED:
				{
					throw new SysApiCallbackAlreadyInstalledException();
				}
				case mxSysErrorCode.E_SYSAPI_NAME_SYNTAX:
				{
					throw new SysApiInvalidNameSyntaxException();
				}
				case mxSysErrorCode.E_SYSAPI_NAME_COLLISION:
				{
					throw new SysApiNameCollisionException();
				}
				case mxSysErrorCode.E_SYSAPI_NO_TAG_VALIDATED:
				{
					throw new SysApiNoTagValidatedException();
				}
				case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
				{
					throw new SysApiUriUnauthorizedException();
				}
				// Both success codes fall through to here, so a caller can pass any result code
				// without checking for success first.
				case mxSysErrorCode.S_OK:
				case mxSysErrorCode.S_FALSE:
				{
					break;
				}
				default:
				{
					// Keeps the raw code on a generic SysApiException, which lets codes without
					// their own subclass still be told apart through ErrorCode.
					throw new SysApiException(errorCode);
				}
			}
		}

		/// <summary>
		/// Returns fixed English text for each listed code, and an empty string otherwise;
		/// NOT_INSTALLED, NAME_SYNTAX, NO_TAG_VALIDATED, S_OK and S_FALSE have no case here.
		/// </summary>
		public static string GetMessage(mxSysErrorCode errorCode)
		{
			string message = "";

			switch (errorCode)
			{
				case mxSysErrorCode.E_SYSAPI_NOTIMPL:
					message = "Method has not been implemented yet";
					break;
				case mxSysErrorCode.E_SYSAPI_POINTER:
					message = "Null object refernce passed as argument";
					break;
				case mxSysErrorCode.E_SYSAPI_FAIL:
					message = "Generic failure";
					break;
				case mxSysErrorCode.E_SYSAPI_OUTOFMEMORY:
					message = "System run out of memory";
					break;
				case mxSysErrorCode.E_SYSAPI_UNEXPECTED:
					message = "Unexpected error";
					break;
				case mxSysErrorCode.E_SYSAPI_PROP_MISMATCH:
					message = "The property exists with a different type";
					break;
				case mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST:
					message = "The property does not exist in the bag";
					break;
				case mxSysErrorCode.E_SYSAPI_URI_ILLEGAL_SYNTAX:
					message = "The URI syntax contains illegal characters or sections";
					break;
				case mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST:
					message = "Could not contact the System API at the specified target";
					break;
				case mxSysErrorCode.E_SYSAPI_URI_EXPERT_NOT_EXIST:
					message = "One or more of the specified experts is not installed";
					break;
				case mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST:
					message = "The specified item name does not exist";
					break;
				case mxSysErrorCode.E_SYSAPI_INV_MODE:
					message = "The specified mode is invalid";
					break;
				case mxSysErrorCode.E_SYSAPI_REFRESH_PENDING:
					message = "The value 'allowAsyncNotification' was TRUE and the attribute is not ready.";
					break;
				case mxSysErrorCode.E_SYSAPI_CALLBACK_INSTALLED:
					message = "You cannot install more than one callback handler per framework instance.";
					break;
				case mxSysErrorCode.E_SYSAPI_NAME_COLLISION:
					message = "The suggested name contains illegal characters.";
					break;
				case mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED:
					message = "Unauthorized URI";
					break;
			}

			return message;
		}
	}

	/// <summary>
	/// Each subclass below passes a single fixed code to the base constructor, so its type and
	/// ErrorCode always agree.
	/// </summary>
	public class SysApiPointerException : SysApiException
	{
		public SysApiPointerException()
			: base(mxSysErrorCode.E_SYSAPI_POINTER)
		{
		}
	}

	public class SysApiOutOfMemoryException : SysApiException
	{
		public SysApiOutOfMemoryException()
			: base(mxSysErrorCode.E_SYSAPI_OUTOFMEMORY)
		{
		}
	}

	public class SysApiUnexpectedException : SysApiException
	{
		public SysApiUnexpectedException()
			: base(mxSysErrorCode.E_SYSAPI_UNEXPECTED)
		{
		}
	}

	public class SysApiPropertyMismatchException : SysApiException
	{
		/// <summary>
		/// Used by throwSysException, which has no property details, so the tag and both types are
		/// recorded as None.
		/// </summary>
		public SysApiPropertyMismatchException()
			: this(GetMessage(mxSysErrorCode.E_SYSAPI_PROP_MISMATCH), AttributeTagID.None, AttributeType.None, AttributeType.None)
		{
		}

		/// <summary>
		/// Takes only the expected type; GivenType is left as None and the message omits the
		/// "Received" part.
		/// </summary>
		public SysApiPropertyMismatchException(AttributeTagID propertyTag, AttributeType expectedType)
			: this(FormatMessage(propertyTag, expectedType), propertyTag, expectedType, AttributeType.None)
		{
		}
		
		/// <summary>
		/// For example, tag T, expected A and given B produce "The property exists with a different
		/// type. Property: T, Expected: A, Received: B".
		/// </summary>
		public SysApiPropertyMismatchException(AttributeTagID propertyTag, AttributeType expectedType, AttributeType givenType)
			: this(FormatMessage(propertyTag, expectedType, givenType),  propertyTag, expectedType, givenType)
		{
		}

		/// <summary>
		/// All three public constructors funnel here, passing a message they have already
		/// formatted.
		/// </summary>
		private SysApiPropertyMismatchException(string message, AttributeTagID propertyTag, AttributeType expectedType, AttributeType givenType)
			: base(message)
		{
			// Chaining to base(message) skips the code-setting constructor, so the code is
			// assigned here.
			this.ErrorCode = mxSysErrorCode.E_SYSAPI_PROP_MISMATCH;
			this.PropertyTag = propertyTag;
			this.ExpectedType = expectedType;
			this.GivenType = givenType;
		}

		public AttributeTagID PropertyTag { get; private set; }
		public AttributeType ExpectedType { get; private set; }
		public AttributeType GivenType { get; private set; }

		/// <summary>
		/// The enum values are formatted by string.Format, so each shows as its member name, or as
		/// its number when no member matches.
		/// </summary>
		private static string FormatMessage(AttributeTagID propertyTag, AttributeType expectedType)
		{
			return string.Format("{0}. Property: {1}, Expected: {2}", GetMessage(mxSysErrorCode.E_SYSAPI_PROP_MISMATCH), propertyTag, expectedType);
		}

		private static string FormatMessage(AttributeTagID propertyTag, AttributeType expectedType, AttributeType givenType)
		{
			return string.Format("{0}. Property: {1}, Expected: {2}, Received: {3}", GetMessage(mxSysErrorCode.E_SYSAPI_PROP_MISMATCH), propertyTag, expectedType, givenType);
		}
	}

	public class SysApiPropertyDoesNotExistException : SysApiException
	{
		/// <summary>
		/// This constructor sets ErrorCode to PROP_NOT_EXIST and leaves PropertyTag at its
		/// default.
		/// </summary>
		public SysApiPropertyDoesNotExistException()
			: base(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST)
		{
		}

		/// <summary>
		/// Calls the code-taking base constructor first, so the message stays the generic one and
		/// does not name the tag.
		/// </summary>
		public SysApiPropertyDoesNotExistException(AttributeTagID propertyTag)
			: base(mxSysErrorCode.E_SYSAPI_PROP_NOT_EXIST)
		{
			this.PropertyTag = propertyTag;
		}

		public AttributeTagID PropertyTag { get; private set; }
	}

	public class SysApiIllegalUriSyntaxException : SysApiException
	{
		public SysApiIllegalUriSyntaxException()
			: base(mxSysErrorCode.E_SYSAPI_URI_ILLEGAL_SYNTAX)
		{
		}
	}

	public class SysApiConnectionException : SysApiException
	{
		public SysApiConnectionException()
			: base(mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST)
		{
		}
	}

	public class SysApiExpertDoesNotExistException : SysApiException
	{
		public SysApiExpertDoesNotExistException()
			: base(mxSysErrorCode.E_SYSAPI_URI_EXPERT_NOT_EXIST)
		{
		}
	}

	public class SysApiItemDoesNotExistException : SysApiException
	{
		public SysApiItemDoesNotExistException()
			: base(mxSysErrorCode.E_SYSAPI_ITEM_NOT_EXIST)
		{
		}
	}

	public class SysApiInvalidModeException : SysApiException
	{
		public SysApiInvalidModeException()
			: base(mxSysErrorCode.E_SYSAPI_INV_MODE)
		{
		}
	}

	public class SysApiRefreshPendingException : SysApiException
	{
		public SysApiRefreshPendingException()
			: base(mxSysErrorCode.E_SYSAPI_REFRESH_PENDING)
		{
		}
	}

	public class SysApiNotInstalledException : SysApiException
	{
		public SysApiNotInstalledException()
			: base(mxSysErrorCode.E_SYSAPI_NOT_INSTALLED)
		{
		}
	}

	public class SysApiCallbackAlreadyInstalledException : SysApiException
	{
		public SysApiCallbackAlreadyInstalledException()
			: base(mxSysErrorCode.E_SYSAPI_CALLBACK_INSTALLED)
		{
		}
	}

	public class SysApiInvalidNameSyntaxException : SysApiException
	{
		public SysApiInvalidNameSyntaxException()
			: base(mxSysErrorCode.E_SYSAPI_NAME_SYNTAX)
		{
		}
	}

	public class SysApiNameCollisionException : SysApiException
	{
		public SysApiNameCollisionException()
			: base(mxSysErrorCode.E_SYSAPI_NAME_COLLISION)
		{
		}
	}

	public class SysApiNoTagValidatedException : SysApiException
	{
		public SysApiNoTagValidatedException()
			: base(mxSysErrorCode.E_SYSAPI_NO_TAG_VALIDATED)
		{
		}
	}

	public class SysApiUriUnauthorizedException : SysApiException
	{
		public SysApiUriUnauthorizedException()
			: base(mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED)
		{
		}
	}
}
