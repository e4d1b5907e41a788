namespace NationalInstruments.ComponentEditor.Design
{
  #region using
  using System;
  using System.IO;

  using NationalInstruments.ComponentEditor.Resources;
  using NationalInstruments.Core;
  using NationalInstruments.SourceModel.Envoys;
  using NationalInstruments.Shell;
  #endregion

  /// <summary>
  /// Provides a mechanism to produce user visible messages from exceptions.
  /// </summary>
  internal static class ExceptionLocalizer
  {
    #region Public Method

    /// <summary>
    /// Get the user visible message string from the specified exception
    /// </summary>
    /// <param name="exception">The exception to retrieve error message from</param>
    public static string GetUserVisibleMessage(Exception exception)
    {
      // Messages from a UserVisibleException are already meant for users and are returned
      // unchanged.
      if (exception is UserVisibleException)
      {
        return ((UserVisibleException)exception).UserVisibleMessage;
      }

      // IO failures get the storage manager's wording.
      if (exception is IOException)
      {
        return StorageManagerException.GetUserVisibleMessage(exception);
      }

      // Any other exception, including null, gets the generic localized text.
      String message = LocalizedStrings.UnknownExceptionMessage;

      // The raw exception text is appended only under tests, with a debugger attached, or when
      // diagnostics are enabled.
      if (exception != null &&
          (GlobalTestingState.IsInTestCode ||
          PlatformDebuggerAttached.IsAttached ||
          StartupInfo.IncludeDiagnostics))
      {
        return message + "(" + exception.Message + ")";
      }

      return message;
    }

    #endregion
  }
}
