using System;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Defines logs for the compiler.
    /// </summary>
    public static class CompilerTracing
    {
        /// <summary>
        /// Because this is a constant false, every child log starts disabled.
        /// </summary>
        private const bool EnableAll = false;

        private static readonly ThreadLabeledTrace _compile = new ThreadLabeledTrace(
            Log.Global.AddChildLog("Compile", EnableAll));

        private static readonly ThreadLabeledTrace _criticalSection = new ThreadLabeledTrace(
            Log.Global.AddChildLog("CriticalSection", EnableAll));

        /// <summary>
        /// Some names carry a trailing space, "Detail " and "Txform " among them; they are used
        /// exactly as written when the child logs are added.
        /// </summary>
        private static readonly ThreadLabeledTrace _detail = new ThreadLabeledTrace(
            Log.Global.AddChildLog("Detail ", EnableAll));

        private static readonly ThreadLabeledTrace _transform = new ThreadLabeledTrace(
            Log.Global.AddChildLog("Txform ", EnableAll));

        private static readonly ThreadLabeledTrace _targetDfir = new ThreadLabeledTrace(
            Log.Global.AddChildLog("TgtDfir", EnableAll));

        private static readonly ThreadLabeledTrace _dependency = new ThreadLabeledTrace(
            Log.Global.AddChildLog("Depend ", EnableAll));

        private static readonly ThreadLabeledTrace _semanticCache = new ThreadLabeledTrace(
            Log.Global.AddChildLog("SemanticCache ", EnableAll));

        private static readonly ThreadLabeledTrace _generic = new ThreadLabeledTrace(
            Log.Global.AddChildLog("Generic", EnableAll));

        /// <summary>
        /// Gets the Log used for vi compilation logging.
        /// </summary>
        public static ThreadLabeledTrace Compile
        {
            get { return _compile; }
        }

        /// <summary>
        /// Gets the Log used for compilation critical sections.
        /// </summary>
        public static ThreadLabeledTrace CriticalSection
        {
            get { return _criticalSection; }
        }

        /// <summary>
        /// Gets the Log used for compilation transform logging.
        /// </summary>
        public static ThreadLabeledTrace Transform
        {
            get { return _transform; }
        }

        /// <summary>
        /// Gets the Log used for generating target dfir.
        /// </summary>
        public static ThreadLabeledTrace TargetDfir
        {
            get { return _targetDfir; }
        }

        /// <summary>
        /// Gets the Log used for Source Code Dependency events.
        /// </summary>
        public static ThreadLabeledTrace Dependency
        {
            get { return _dependency; }
        }

        /// <summary>
        /// Gets the Log used for the semantic artifact cache manager.
        /// </summary>
        public static ThreadLabeledTrace SemanticCache
        {
            get { return _semanticCache; }
        }

        /// <summary>
        /// Gets the Log used for detail messages.
        /// </summary>
        public static ThreadLabeledTrace Detail
        {
            get { return _detail; }
        }

        /// <summary>
        /// Gets the Log used generic messages.
        /// </summary>
        public static ThreadLabeledTrace Generic
        {
            get { return _generic; }
        }

        /// <summary>
        /// Creates a helpful trace message for logging exceptions on background threads.
        /// </summary>
        /// <param name="exception">The exception for which to log messages.</param>
        /// <returns>The created message.</returns>
        public static string CreateExceptionMessage(Exception exception)
        {
            // The leading blank lines set the message apart from whatever trace text comes before
            // it.
            var sb = new StringBuilder("\n\nException: ");
            // An empty message falls back to the type name, so each line always names something.
            sb.Append(exception.Message.Length == 0 ? exception.GetType().Name : exception.Message);
            // The whole inner chain is walked, one line per level, outermost first.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
                sb.AppendLine().Append("Inner exception: ");
                sb.Append(exception.Message.Length == 0 ? exception.GetType().Name : exception.Message);
            }

            // This reassigns the parameter while walking, so the stack trace written here is the
            // innermost exception's, not the outer one's.
            sb.AppendLine().Append(exception.StackTrace);
            return sb.ToString();
        }
    }
}
