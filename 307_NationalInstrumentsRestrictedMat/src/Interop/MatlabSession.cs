using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Matlab.Interop
{
    /// <summary>
    /// One caller's exclusive hold on the numeric program's automation server, handed out by
    /// <see cref="MatlabSessionManager.BeginExclusiveAccess"/>; disposing it gives the hold back.
    /// </summary>
    public sealed class MatlabSession : IDisposable
    {
        // The automation server's Feval takes at most this many arguments.
        private const int MaxFunctionArguments = 32;

        private readonly MLApp.DIMLApp _app;
        private readonly IDisposable _release;

        internal MatlabSession(MLApp.DIMLApp app, IDisposable release)
        {
            _app = app;
            _release = release;
        }

        /// <summary>
        /// Runs one command and returns what the server printed for it.
        /// </summary>
        public string Execute(string command)
        {
            return _app.Execute(command);
        }

        /// <summary>
        /// Calls the function <paramref name="name"/> with <paramref name="args"/> and returns its
        /// first <paramref name="resultCount"/> results.
        /// </summary>
        public IEnumerable<object> RunFunction(string name, int resultCount, params object[] args)
        {
            if (args.Length > MaxFunctionArguments)
            {
                throw new ArgumentOutOfRangeException(nameof(args));
            }

            var a = Enumerable.Range(0, MaxFunctionArguments).Select(i => i < args.Length ? args[i] : Type.Missing).ToArray();
            _app.Feval(name, resultCount, out object results,
                a[0], a[1], a[2], a[3], a[4], a[5], a[6], a[7], a[8], a[9], a[10], a[11], a[12], a[13], a[14], a[15],
                a[16], a[17], a[18], a[19], a[20], a[21], a[22], a[23], a[24], a[25], a[26], a[27], a[28], a[29], a[30], a[31]);
            return (results as object[]) ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// Returns the error that the output of <see cref="Execute"/> reports, or null when it
        /// reports none.
        /// </summary>
        public static string GetExceuteError(string executeOutput)
        {
            var output = executeOutput?.Trim();
            return !string.IsNullOrEmpty(output) && (output.StartsWith("???", StringComparison.Ordinal)
                || output.StartsWith("Error", StringComparison.Ordinal)) ? output : null;
        }

        /// <summary>
        /// Ends the caller's exclusive access.
        /// </summary>
        public void Dispose()
        {
            _release.Dispose();
        }
    }

    /// <summary>
    /// The numeric program's automation server could not be reached or refused a step.
    /// </summary>
    public class MatlabInteropException : Exception
    {
        public MatlabInteropException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
