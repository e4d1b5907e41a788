using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
	/// <summary>
	/// The exception that is thrown when an unknown DLL error occurs.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class LogosXTErrorException : DSCErrorException
	{
		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified error message.
		/// </summary>
		public LogosXTErrorException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified message created from the specified error code.
		/// </summary>
		public LogosXTErrorException(int errorCode) : this(errorCode, string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified error message.
		/// </summary>
		public LogosXTErrorException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified error message.
		/// </summary>
		public LogosXTErrorException(int errorCode, string message) : this(errorCode, message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with the 
		/// specified status chain.
		/// </summary>
		public LogosXTErrorException(StatusChain status) : this(status.Status, status.Message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public LogosXTErrorException(string message, Exception innerException) : this(-1967370240, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with a 
		/// specified error code, error message and inner exception.
		/// </summary>
		public LogosXTErrorException(int errorCode, string message, Exception innerException) : base(errorCode, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LogosXTErrorException class with serialized data.
		/// </summary>
		protected LogosXTErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The exception that is thrown when the LogosXT runtime failed to match an outgoing message to
	/// a corresponding binding.  This error indicates that a subscribed service listed in the bundle
	/// was not started.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class DisconnectedException : LogosXTErrorException
	{
		/// <summary>
		/// Initializes a new instance of the DisconnectedException class with a 
		/// specified error message.
		/// </summary>
		public DisconnectedException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// initializes a new instance of the DisconnectedException class with a 
		/// specified error message.
		/// </summary>
		public DisconnectedException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DisconnectedException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public DisconnectedException(string message, Exception innerException) : base(-1967370237, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DisconnectedException class with serialized data.
		/// </summary>
		protected DisconnectedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The exception that is thrown when an attempt is made to register a service
	/// used by the LogosXT framework after the framework has already been initialized.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class DuplicateServiceRegistrationException : LogosXTErrorException
	{
		/// <summary>
		/// Initializes a new instance of the DuplicateServiceRegistrationException class with a 
		/// specified error message.
		/// </summary>
		public DuplicateServiceRegistrationException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// initializes a new instance of the DuplicateServiceRegistrationException class with a 
		/// specified error message.
		/// </summary>
		public DuplicateServiceRegistrationException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DuplicateServiceRegistrationException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public DuplicateServiceRegistrationException(string message, Exception innerException) : base(-1967370224, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the DuplicateServiceRegistrationException class with serialized data.
		/// </summary>
		protected DuplicateServiceRegistrationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The exception that is thrown when an attempt is made by the LogosXT framework to access a
	/// service through the service locator when it is not registered.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class NoSuchServiceException : LogosXTErrorException
	{
		/// <summary>
		/// Initializes a new instance of the NoSuchServiceException class with a 
		/// specified error message.
		/// </summary>
		public NoSuchServiceException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// initializes a new instance of the NoSuchServiceException class with a 
		/// specified error message.
		/// </summary>
		public NoSuchServiceException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoSuchServiceException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public NoSuchServiceException(string message, Exception innerException) : base(-1967390703, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoSuchServiceException class with serialized data.
		/// </summary>
		protected NoSuchServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The exception that is thrown when the LogosXT runtime attempts to process operation
	/// of the framework but a shutdown is in progress.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class ShutdownInProgressException : LogosXTErrorException
	{
		/// <summary>
		/// Initializes a new instance of the ShutdownInProgressException class with a 
		/// specified error message.
		/// </summary>
		public ShutdownInProgressException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// initializes a new instance of the ShutdownInProgressException class with a 
		/// specified error message.
		/// </summary>
		public ShutdownInProgressException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ShutdownInProgressException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public ShutdownInProgressException(string message, Exception innerException) : base(-1967370233, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ShutdownInProgressException class with serialized data.
		/// </summary>
		protected ShutdownInProgressException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The exception that is thrown when the LogosXT runtime attempts to bind static 
	/// ports and the port is already owned by another application.
	/// </summary>
	[System.Serializable]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT012:SerializableTypesFollowConventions", Justification = "Unnecessary")]
	public class UnableToBindPortException : LogosXTErrorException
	{
		/// <summary>
		/// Initializes a new instance of the UnableToBindPortException class with a 
		/// specified error message.
		/// </summary>
		public UnableToBindPortException() : this(string.Empty, (Exception)null)
		{
		}

		/// <summary>
		/// initializes a new instance of the UnableToBindPortException class with a 
		/// specified error message.
		/// </summary>
		public UnableToBindPortException(string message) : this(message, (Exception)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UnableToBindPortException class with a 
		/// specified error message and inner exception.
		/// </summary>
		public UnableToBindPortException(string message, Exception innerException) : base(-1967370234, message, innerException)
		{
		}

		/// <summary>
		/// Initializes a new instance of the UnableToBindPortException class with serialized data.
		/// </summary>
		protected UnableToBindPortException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
