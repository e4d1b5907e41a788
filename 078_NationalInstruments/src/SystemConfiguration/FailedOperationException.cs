namespace NationalInstruments.SystemConfiguration
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// This exception is thrown when the System Configuration server is unable to perform an operation.
	/// </summary>
	[Serializable]
	public class FailedOperationException : SystemConfigurationException
	{
		/// <summary>
		/// Serialization key; it must stay the same in GetObjectData and the deserializing
		/// constructor, or old payloads cannot be read.
		/// </summary>
		private const string DetailedDescriptionKey = "DetailedDescription";

		private readonly string _detailedDescription;

		/// <summary>
		/// Initializes a new instance of the <see cref="FailedOperationException"/> class.
		/// </summary>
		public FailedOperationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FailedOperationException"/> class.
		/// </summary>
		/// <param name="message">An error message.</param>
		/// <param name="status">The status code for this error.</param>
		/// <param name="detailedDescription">The detailed description for this error.</param>
		public FailedOperationException(string message, int status, string detailedDescription) : base(message, (ErrorCode)status)
		{
			_detailedDescription = detailedDescription;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FailedOperationException"/> class.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> that stores the serialized data for the exception.</param>
		/// <param name="context">The context information for the serialized stream.</param>
		protected FailedOperationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// base(info, context) runs before this check, so a null info is checked by the base
			// constructor first.
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// Reads the value that GetObjectData wrote under the same key.
			_detailedDescription = info.GetString(DetailedDescriptionKey);
		}

		/// <summary>
		/// Sets the specified <see cref="SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> that stores the serialized data for the exception.</param>
		/// <param name="context">The context information for the serialized stream.</param> 
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base state is written first, and then the extra field; both are needed to
			// round-trip.
			base.GetObjectData(info, context);
			info.AddValue(DetailedDescriptionKey, _detailedDescription);
		}
		
		/// <summary>
		/// Gets the detailed description for this error.  The description is in English.
		/// </summary>
		public string DetailedDescription
		{
			get
			{
				return _detailedDescription;
			}
		}
	}
}
