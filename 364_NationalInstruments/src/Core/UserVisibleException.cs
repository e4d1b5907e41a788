using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Base exception convention for user visible messages
  /// </summary>
  [Serializable]
  public class UserVisibleException : InvalidOperationException
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public UserVisibleException()
    {
    }

    /// <summary>
    /// Constructor that allows a user visible message to be set.
    /// </summary>
    /// <param name="userVisibleMessage">The message to be displayed to the user.</param>
    public UserVisibleException(string userVisibleMessage)
      : base(userVisibleMessage)
    {
    }

    /// <summary>
    /// Constructor that allows a user visible message and inner exception to be set.
    /// </summary>
    /// <param name="userVisibleMessage">The message to be displayed to the user.</param>
    /// <param name="innerException">The inner exception for this exception.</param>
    public UserVisibleException(string userVisibleMessage, Exception innerException)
      : base(userVisibleMessage, innerException)
    {
    }

    /// <summary>
    /// Constructor that deserializes the exception.
    /// </summary>
    /// <param name="serializationInfo">The serialization info.</param>
    /// <param name="streamingContext">The streaming context.</param>
    protected UserVisibleException(SerializationInfo serializationInfo, StreamingContext streamingContext)
      : base(serializationInfo, streamingContext)
    {
    }

    /// <summary>
    /// A message suitable to be displayed to a user.
    /// </summary>
    public virtual string UserVisibleMessage
    {
      // By default this is the same as Message. Subclasses can override it to show users different
      // wording from the diagnostic message.
      get
      {
        return this.Message;
      }
    }
  }
}
