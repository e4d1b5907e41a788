using System;
using System.Runtime.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Implementation of UserVisibleException for <see cref="IRunTimeEngine"/> Deploy failure errors.
	/// </summary>
	[Serializable]
	public class DeployFailedException : UserVisibleException
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DeployFailedException()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="localizedMessage">The Exception message</param>
		public DeployFailedException(string localizedMessage)
			: base(localizedMessage)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="localizedMessage">The Exception message</param>
		/// <param name="innerException">The Exception that caused this exception</param>
		public DeployFailedException(string localizedMessage, Exception innerException)
			: base(localizedMessage, innerException)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context from which the exception will be deserialized</param>
		protected DeployFailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
