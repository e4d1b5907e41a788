/*
 * Exception whose message is either given directly or built with string.Format.
 */
using System;

#nullable disable
internal class RecipeProcessorException : Exception
{
  public RecipeProcessorException(string message)
    : base(message)
  {
  }

  /// <summary>
  /// A placeholder index past the end of arguments makes string.Format throw FormatException.
  /// </summary>
  public RecipeProcessorException(string message, params object[] arguments)
    : base(string.Format(message, arguments))
  {
  }
}
