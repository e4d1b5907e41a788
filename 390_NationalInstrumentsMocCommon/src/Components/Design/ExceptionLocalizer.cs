using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Provides helper methods for localizing exceptions.
    /// </summary>
    public static class ExceptionLocalizer
    {
        /// <summary>
        /// Given an Exception will return it's user visible message.
        /// Otherwise will return a generic string.
        /// </summary>
        /// <param name="exception">An Exception</param>
        /// <returns>The user visible message.</returns>
        public static string GetUserVisibleMessage(Exception exception)
        {
            // The generic message is the default, returned when no other branch applies.
            string message = LocalizedStrings.UnknownExceptionMessage;
            if (exception is UserVisibleException userVisibleException)
            {
                return userVisibleException.UserVisibleMessage;
            }

            // Storage errors have their own user message, which takes priority over the
            // diagnostics text.
            if (exception.IsStorageException())
            {
                return StorageManagerException.GetUserVisibleMessage(exception);
            }
            else if (GlobalTestingState.IsInTestCode || PlatformDebuggerAttached.IsAttached ||
                     StartupInfo.IncludeDiagnostics)
            {
                // The full exception is shown only in tests, under a debugger or with diagnostics
                // enabled; end users get the generic message.
                return string.Format(CultureInfo.InvariantCulture,
                    "{0} ({1}), see log for exception callstack.", message, exception);
            }

            return message;
        }
    }
}
