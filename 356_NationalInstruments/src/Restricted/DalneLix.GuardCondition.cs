namespace NationalInstruments.Restricted
{
  using NationalInstruments.Internal;

  /// <content>
  /// Contains nested types.
  /// </content>
  public static partial class DalneLix
  {
    /// <summary>
    /// Guard against a condition.
    /// </summary>
    /// <param name="condition">That the condition must hold.</param>
    /// <param name="format">The format string of the message of the exception that will be thrown.</param>
    /// <param name="args">The format arguments.</param>
    public static void GuardCondition(bool condition, string format, params object[] args)
    {
      if (!condition)
      {
        // The message uses the current culture, unlike InternalDebugCondition, which formats with
        // the invariant culture.
        var message = format.FormatWithCurrentCulture(args);
        var exception = GuardExceptions.DefaultValueExceptionCreator(false, "condition", message);
        // The exception is logged before it is thrown, so the failure is recorded even if a caller
        // swallows it.
        Log.Error(exception);
        throw exception;
      }
    }
  }
}
