using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Logger for dynamic catalog builder errors.
    /// </summary>
    internal static class DynamicCatalogBuilderErrorLogger
    {
        /// <summary>
        /// Error category to use when reporting errors.
        /// </summary>
        public const string ErrorCategory = "DynamicCatalogBuilderError";

        /// <summary>
        /// Gets a collection of the formatted errors logged on the host
        /// </summary>
        /// <param name="host">Host to query for the errors</param>
        /// <returns>Collection of formatted error messages</returns>
        public static IEnumerable<string> GetErrors(ICompositionHost host)
        {
            // A null host, a disposed host, or a host that has not logged anything yields an empty
            // sequence rather than an error.
            return host != null && !host.IsDisposed && _allErrors.TryGetValue(host, out var hostErrors)
                ? hostErrors.FormattedErrors
                : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Logs an error for builder file and host.
        /// </summary>
        /// <param name="filePath">Path to the builder file which reported the error</param>
        /// <param name="message">Message to log</param>
        /// <param name="host">Host where the failure occurred</param>
        public static void LogError(string filePath, string message, ICompositionHost host)
        {
            // Errors reported against a null or disposed host are dropped without being logged.
            if (host == null || host.IsDisposed)
            {
                return;
            }

            if (!_allErrors.TryGetValue(host, out var builderErrors))
            {
                builderErrors = AddNewHost(host);
            }

            builderErrors.AddError(filePath, message);
        }

        private static HostErrors AddNewHost(ICompositionHost host)
        {
            var builderErrors = new HostErrors(host);
            // The static dictionary is not synchronized, so concurrent logging from several
            // threads is not supported.
            _allErrors[host] = builderErrors;
            // The entry is removed before the host disposes, so the static dictionary does not
            // keep disposed hosts alive.
            host.AddPredisposeAction(
                () =>
                    _allErrors.Remove(host));
            return builderErrors;
        }

        /// <summary>
        /// Logs an error for the given file if no errors have been logged for it
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="errorMessage">The error to log if no error has been logged for the file.</param>
        /// <param name="host">The host composition containing the file.</param>
        public static void LogErrorIfNoErrorIsReported(string filePath, string errorMessage, ICompositionHost host)
        {
            // Only the first error for each file is kept through this path; later calls for the
            // same file are dropped.
            if (!HasFileErrors(filePath, host))
            {
                LogError(filePath, errorMessage, host);
            }
        }

        private static bool HasFileErrors(string filePath, ICompositionHost host)
        {
            if (host == null || host.IsDisposed)
            {
                return false;
            }

            return _allErrors.TryGetValue(host, out var builderErrors)
                && builderErrors.GetErrorsForFile(filePath).Any();
        }

        /// <summary>
        /// Adds an event handler to notify when the errors have changed on the provided host.
        /// </summary>
        /// <param name="host">The host containing the errors of interest.</param>
        /// <param name="handler">The handler to add/.</param>
        public static void AddHostErrorsChangedListener(ICompositionHost host, EventHandler handler)
        {
            // No null or disposed check is done here, so listening on a disposed host registers a
            // new entry whose removal callback may never run.
            if (!_allErrors.TryGetValue(host, out var hostErrors))
            {
                hostErrors = AddNewHost(host);
            }

            hostErrors.ErrorsChanged += handler;
        }

        /// <summary>
        /// Removes the event handler to notify when errors have changed on the provided host.
        /// If it wasn't already attached them this is a <c>nop</c>.
        /// </summary>
        /// <param name="host">The host containgin the errors.</param>
        /// <param name="handler">The handler to remove.</param>
        public static void RemoveHostErrorsChangedListener(ICompositionHost host, EventHandler handler)
        {
            if (_allErrors.TryGetValue(host, out var hostErrors))
            {
                hostErrors.ErrorsChanged -= handler;
            }
        }

        private static Dictionary<ICompositionHost, HostErrors> _allErrors = new Dictionary<ICompositionHost, HostErrors>();

        #region Nested Types

        /// <summary>
        /// Per-host logged errors for builder file issues
        /// </summary>
        private class HostErrors
        {
            private readonly ICompositionHost _host;
            private readonly Dictionary<string, List<string>> _filePathToErrorsDictionary;

            public event EventHandler ErrorsChanged;

            public HostErrors(ICompositionHost host)
            {
                _host = host;
                _filePathToErrorsDictionary = new Dictionary<string, List<string>>();
            }

            /// <summary>
            /// Adds an error for the given file
            /// </summary>
            /// <param name="filePath">The file path.</param>
            /// <param name="message">The message to log.</param>
            public void AddError(string filePath, string message)
            {
                if (!_filePathToErrorsDictionary.TryGetValue(filePath, out var fileErrors))
                {
                    fileErrors = new List<string>();
                    _filePathToErrorsDictionary.Add(filePath, fileErrors);
                }
                fileErrors.Add(message);
                // Raised after every single message, with the host as the sender.
                ErrorsChanged?.Invoke(_host, EventArgs.Empty);
            }

            /// <summary>
            /// Gets errors for the given file path
            /// </summary>
            /// <param name="filePath">The file path.</param>
            /// <returns>A collection of errors logged for the provided file path.</returns>
            public IEnumerable<string> GetErrorsForFile(string filePath)
            {
                if (_filePathToErrorsDictionary.TryGetValue(filePath, out var fileErrors))
                {
                    return fileErrors;
                }

                return Enumerable.Empty<string>();
            }

            /// <summary>
            /// Gets a collection of the formatted errors/
            /// </summary>
            public IEnumerable<string> FormattedErrors
            {
                get
                {
                    foreach (var kvp in _filePathToErrorsDictionary)
                    {
                        var filePath = kvp.Key;
                        var errors = kvp.Value;
                        foreach (var errorForFile in errors)
                        {
                            // Each line is the file path, a space, then the message, for example
                            // "a.xml bad kind". Errors are grouped by file, in the order the files
                            // were first logged.
                            yield return filePath + " " + errorForFile;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
