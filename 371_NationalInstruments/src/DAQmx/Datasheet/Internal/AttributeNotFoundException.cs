using System;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
  /// <summary>
  /// Exception for datasheet translation layer.
  /// </summary>
  internal sealed class AttributeNotFoundException : DatasheetException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AttributeNotFoundException"/> class.
    /// </summary>
    public AttributeNotFoundException(string attributeName)
    {
      // The name is kept so callers can report which attribute lookup failed; no message is
      // passed, so the base Exception supplies its default text.
      AttributeName = attributeName;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AttributeNotFoundException"/> class with
    /// a specified error message.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    public AttributeNotFoundException(string attributeName, string message) :
      base(message)
    {
      // The same attribute name is recorded as in the parameterless-message constructor, so both
      // paths expose AttributeNotFoundException.AttributeName consistently.
      AttributeName = attributeName;
    }

    /// <summary>
    /// Gets the attribute name for which the value cannot be found.
    /// </summary>
    public string AttributeName { get; }
  }
}
