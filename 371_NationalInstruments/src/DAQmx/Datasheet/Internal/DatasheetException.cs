using System;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
  /// <summary>
  /// Exceptions for datasheet translation layer.
  /// </summary>
  internal class DatasheetException : Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DatasheetException"/> class.
    /// </summary>
    public DatasheetException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DatasheetException"/> class with
    /// a specified error message.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    public DatasheetException(string message) : base(message)
    {
    }
  }
}
