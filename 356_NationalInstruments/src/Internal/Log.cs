using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Logging;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Helper for <see cref="NILog"/> that provides a simplified interface.
    /// </summary>
    internal class Log
    {
        /// <summary>
        /// Returns an empty string if <paramref name="count"/> is 1 or <paramref name="pluralSuffix"/> otherwise.
        /// </summary>
        public static string Plural(int count, string pluralSuffix = "s")
        {
            // Only exactly 1 is treated as singular, so 0 and negative counts both get the suffix,
            // as in "0 items".
            return count == 1 ? string.Empty : pluralSuffix;
        }

        /// <remarks>
        /// The collection is passed-through (but not evaluated) unless logging at the <see cref="NILogMessageLevel.Info"/>
        /// level or greater is enabled, which could require enumeration. For example, . <c>Log.Info(string, string, object, object)</c>
        /// accepts a collection as an argument. When formatting a string for logging using
        /// <see cref="string.Format(IFormatProvider, string, object[])"/>, the overload of called
        /// is a no-op if the log level has not been enabled.
        /// </remarks>
        public static object Format(IEnumerable<Type> types)
        {
            // Ideally we wouldn't cause eager enumeration here because the call is done eagerly to string.Format,
            // which results in this code being hit and the types being enumerated whether or not logging has been
            // enabled. We only need convert them to names and we can't precall Select because then the collection
            // would be enumerated and copied first.
            return Format(types, GetDisplayNames);
        }

        /// <inheritdoc cref="EnumerableFormatter{T}.EnumerableFormatter(IEnumerable{T},Func{T,string}))"/>
        public static object Format(IEnumerable<int> collection)
        {
            // Integers are sorted ascending before formatting, so {3,1,2} logs as "1,2,3". The
            // sort is deferred and runs only when the formatter's ToString enumerates it.
            return Format(collection.OrderBy(i => i), null);
        }

        /// <inheritdoc cref="EnumerableFormatter{T}.EnumerableFormatter(IEnumerable{T},Func{T,string}))"/>
        public static object Format<T>(IEnumerable<T> collection, Func<T, string> elementFormatter = null)
        {
            // Returns a struct that holds only the collection and delegate. Enumeration happens
            // only when ToString is called, which string.Format does only if the level check
            // passed. The struct is boxed when returned as object.
            return new EnumerableFormatter<T>(collection, elementFormatter);
        }

        /// <summary>Provides a reference to method reference cache for the anonymous delegate.</summary>
        private static readonly Func<Type, string> GetDisplayNames = type => type.GetDisplayName();

        /// <summary>Formats strings to be more human-readable.</summary>
        private struct EnumerableFormatter<T>
        {
            /// <summary>Initializes a new instance of the <see cref="EnumerableFormatter{T}"/> class.</summary>
            /// <param name="collection">A list of items.</param>
            /// <param name="elementFormatter">
            /// An optional delegate to prepare each item before it is added to the final string. If this parameter is
            /// <see langword="null"/>, <see cref="string.Join{T}(string,IEnumerable{T})"/> is used.
            /// </param>
            public EnumerableFormatter(IEnumerable<T> collection, Func<T, string> elementFormatter)
            {
                _collection = collection;
                _elementFormatter = elementFormatter;
            }

            /// <inheritdoc />
            public override string ToString()
            {
                // Without a formatter, each element's own ToString is used via string.Join<T>.
                // Null elements become empty entries between the commas.
                if (_elementFormatter == null)
                {
                    return string.Join<T>(",", _collection);
                }

                // Elements are joined with a bare comma and no space, so {a,b} becomes "a,b". An
                // empty collection yields an empty string.
                return string.Join(",", _collection.Select(_elementFormatter));
            }

            /// <summary>Backing field for the <see cref="EnumerableFormatter{T}(IEnumerable{T},Func{T,string})"/>
            /// constructor parameter.</summary>
            private readonly IEnumerable<T> _collection;

            /// <summary>Optional backing field for the
            /// <see cref="EnumerableFormatter{T}(IEnumerable{T},Func{T,string})"/> constructor parameter.</summary>
            private readonly Func<T, string> _elementFormatter;
        }

        /// <summary>
        /// Normalizes a format argument before string.Format. Null becomes the literal
        /// "&lt;null&gt;", a Type becomes its display name, and anything else is passed through
        /// unchanged.
        /// </summary>
        private static object Localize<T>(T arg)
        {
            if (arg == null)
            {
                return "<null>";
            }

            // Type arguments would otherwise print their full reflection name, so they are swapped
            // for the shorter display name.
            Type t = arg as Type;
            if (t != null)
            {
                return t.GetDisplayName();
            }

            return arg;
        }

        /// <summary>
        /// Gets a value indicating whether messages at the <see cref="NILogMessageLevel.Verbose"/> level a enabled.
        /// Client code can use this property to chose to call the <see cref="Log.Verbose(string, string)"/> method
        /// overloads without first checking the level. This is useful for logging messages after computation of the
        /// log message. In other methods, for example messages including arguments logged using the
        /// <c><see cref="Log.Verbose{T0,T1,T2}(string,string,T0,T1,T2)"/></c> method, the argument list is processed
        /// prior to entry into the logging method; that creates a circular problem that isn't helped by checking the
        /// level before calling the method.
        /// </summary>
        public static bool IsVerboseEnabled
        {
            get { return NILog.IsLevelEnabled(NILogMessageLevel.Verbose); }
        }

        /// <summary>
        /// Gets a value indicating whether messages at the <see cref="NILogMessageLevel.Info"/> level a enabled.
        /// Client code can use this property to chose to call the <see cref="Log.Info(string, string)"/> method
        /// overloads without first checking the level. This is useful for logging messages after computation of the
        /// log message. In other methods, for example messages including arguments logged using the
        /// <c><see cref="Log.Info{T0,T1,T2}(string,string,T0,T1,T2)"/></c> method, the argument list is processed
        /// prior to entry into the logging method; that creates a circular problem that isn't helped by checking the
        /// level before calling the method.
        /// </summary>
        public static bool IsInfoEnabled
        {
            get { return NILog.IsLevelEnabled(NILogMessageLevel.Info); }
        }

        /// <summary>
        /// Gets a value indicating whether messages at the <see cref="NILogMessageLevel.Warning"/> level a enabled.
        /// Client code can use this property to chose to call the <see cref="Log.Warning(string, string)"/> method
        /// overloads without first checking the level. This is useful for logging messages after computation of the
        /// log message. In other methods, for example messages including arguments logged using the
        /// <c><see cref="Log.Warning{T0,T1,T2}(string,string,T0,T1,T2)"/></c> method, the argument list is processed
        /// prior to entry into the logging method; that creates a circular problem that isn't helped by checking the
        /// level before calling the method.
        /// </summary>
        public static bool IsWarningEnabled
        {
            get { return NILog.IsLevelEnabled(NILogMessageLevel.Warning); }
        }

        /// <summary>
        /// Gets a value indicating whether messages at the <see cref="NILogMessageLevel.Error"/> level a enabled.
        /// Client code can use this property to chose to call the <see cref="Log.Error(System.Exception)"/> method
        /// overloads without first checking the level. This is useful for logging messages after computation of the
        /// log message. In other methods, for example messages including arguments logged using the
        /// <c><see cref="Log.Error{T0,T1,T2}(string,string,T0,T1,T2)"/></c> method, the argument list is processed
        /// prior to entry into the logging method; that creates a circular problem that isn't helped by checking the
        /// level before calling the method.
        /// </summary>
        public static bool IsErrorEnabled
        {
            get { return NILog.IsLevelEnabled(NILogMessageLevel.Error); }
        }

        /// <summary>
        /// Logs an error. The <see cref="Exception.ToString()" qualifyHint="true"/> value and stack trace are used
        /// as the error message.
        /// </summary>
        public static void Error(Exception exception)
        {
            // Checked first so the exception formatting and stack walk are skipped entirely when
            // errors are not logged. Message checks the level again.
            if (IsErrorEnabled)
            {
                // Includes exception name and all properties.
                string category = exception.GetType().FullName;
                // The exception's full type name serves as the category when the caller does not
                // supply one.
                Message(NILogMessageLevel.Error, category, FormatException(exception));
            }
        }

        /// <summary>
        /// Logs an error. The <see cref="Exception.ToString()" qualifyHint="true"/> value and stack trace are used
        /// as the error message.
        /// </summary>
        public static void Error(string category, Exception exception)
        {
            if (IsErrorEnabled)
            {
                Message(NILogMessageLevel.Error, category, FormatException(exception));
            }
        }

        /// <summary>
        /// Logs informational diagnostics messages. Call <see cref="Log.IsVerboseEnabled"/> to avoid overhead of
        /// processing verbose messages.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="message">A message to log. </param>
        public static void Verbose(string category, string message)
        {
            Message(NILogMessageLevel.Verbose, category, message);
        }

        /// <summary>
        /// Logs informational diagnostics messages. Call <see cref="Log.IsVerboseEnabled"/> to avoid overhead of
        /// processing verbose messages.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        public static void Verbose<T0>(string category, string format, T0 arg0)
        {
            Message(NILogMessageLevel.Verbose, category, format, arg0);
        }

        /// <summary>
        /// Logs informational diagnostics messages. Call <see cref="Log.IsVerboseEnabled"/> to avoid overhead of
        /// processing verbose messages.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        public static void Verbose<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            Message(NILogMessageLevel.Verbose, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs informational diagnostics messages. Call <see cref="Log.IsVerboseEnabled"/> to avoid overhead of
        /// processing verbose messages.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        /// <param name="arg2">Another argument to the <paramref name="format"/> string.</param>
        public static void Verbose<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Message(NILogMessageLevel.Verbose, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs informational diagnostics messages. Call <see cref="Log.IsVerboseEnabled"/> to avoid overhead of
        /// processing verbose messages.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="args">An array of argument to the <paramref name="format"/> string.</param>
        public static void Verbose(string category, string format, params object[] args)
        {
            Message(NILogMessageLevel.Verbose, category, format, args);
        }

        /// <summary>
        /// Logs informational message.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="message">A message to log.</param>
        public static void Info(string category, string message)
        {
            Message(NILogMessageLevel.Info, category, message);
        }

        /// <summary>
        /// Logs informational message.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        public static void Info<T0>(string category, string format, T0 arg0)
        {
            Message(NILogMessageLevel.Info, category, format, arg0);
        }

        /// <summary>
        /// Logs informational message.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        public static void Info<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            Message(NILogMessageLevel.Info, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs informational message.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        /// <param name="arg2">Another argument to the <paramref name="format"/> string.</param>
        public static void Info<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Message(NILogMessageLevel.Info, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs informational message.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method.</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="args">An array of arguments to the <paramref name="format"/> string.</param>
        public static void Info(string category, string format, params object[] args)
        {
            Message(NILogMessageLevel.Info, category, format, args);
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        public static void Warning(string category, string message)
        {
            Message(NILogMessageLevel.Warning, category, message);
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        public static void Warning<T0>(string category, string format, T0 arg0)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0);
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        public static void Warning<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        /// <param name="arg2">Another argument to the <paramref name="format"/> string.</param>
        public static void Warning<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs a warning.
        /// </summary>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="args">An array of arguments to the <paramref name="format"/> string.</param>
        public static void Warning(string category, string format, params object[] args)
        {
            Message(NILogMessageLevel.Warning, category, format, args);
        }

        /// <summary>
        /// Logs a message at the specified level.
        /// </summary>
        public static void Message(NILogMessageLevel level, string category, string message)
        {
            // The level is checked here so callers that pass a plain string can skip the check.
            // NILog is only reached when the level is enabled.
            if (NILog.IsLevelEnabled(level))
            {
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Logs a message at the specified level wth a single argument.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        public static void Message<T0>(NILogMessageLevel level, string category, string format, T0 arg0)
        {
            if (NILog.IsLevelEnabled(level))
            {
                // A null format is replaced with "<null>" so a missing format still logs instead
                // of throwing. Invariant culture keeps numbers and dates stable across machines.
                string message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Localize(arg0));
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Logs a message at the specified level with two arguments.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        public static void Message<T0, T1>(NILogMessageLevel level, string category, string format, T0 arg0, T1 arg1)
        {
            if (NILog.IsLevelEnabled(level))
            {
                string message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Localize(arg0), Localize(arg1));
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Logs a message at the specified level with three arguments.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="arg0">An argument to the <paramref name="format"/> string.</param>
        /// <param name="arg1">Another argument to the <paramref name="format"/> string.</param>
        /// <param name="arg2">Another argument to the <paramref name="format"/> string.</param>
        public static void Message<T0, T1, T2>(NILogMessageLevel level, string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            if (NILog.IsLevelEnabled(level))
            {
                string message = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Localize(arg0), Localize(arg1), Localize(arg2));
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Logs a message at the specified level with an array of arguments.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">A category of messages. This is usually the name of the method</param>
        /// <param name="format">A <see cref="string.Format(string, object)">format string</see> for logging message.</param>
        /// <param name="args">An array of arguments to the <paramref name="format"/> string.</param>
        public static void Message(NILogMessageLevel level, string category, string format, params object[] args)
        {
            if (NILog.IsLevelEnabled(level))
            {
                // The caller's args array is overwritten in place with the localized values.
                // Unlike the generic overloads, a null format or a null args array is not
                // substituted here.
                for (int i = 0; i < args.Length; i++)
                {
                    args[i] = Localize(args[i]);
                }

                string message = string.Format(CultureInfo.InvariantCulture, format, args);
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Formats the exception with message, stack trace, and properties.
        /// </summary>
        /// <remarks>The method is not inlined so that the skipped stack frames stay predictable.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string FormatException(Exception exception)
        {
            // StackTrace(2) skips this frame and the Error overload that called it, so the trace
            // starts at the caller of Log.Error. This relies on both methods staying uninlined and
            // on being called directly from an Error overload.
            return $"{exception}{Environment.NewLine}{new StackTrace(2)}";
        }
    }
}
