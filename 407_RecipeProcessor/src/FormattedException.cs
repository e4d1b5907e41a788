using System;

#nullable disable
internal class FormattedException : Exception
{
  public FormattedException(string message)
    : base(message)
  {
  }

  /// <summary>
  /// Message is a format pattern; bad placeholders throw FormatException here.
  /// </summary>
  public FormattedException(string message, params object[] arguments)
    : base(string.Format(message, arguments))
  {
  }
}
