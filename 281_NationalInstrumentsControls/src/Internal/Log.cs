using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Logging;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A thin, static logging class for UI-library behavior.
    /// </summary>
    internal class Log
    {
        /// <summary>
        /// Returns a value indicating whether the given logging level is currently enabled.
        /// This method should be checked before evaluating the format parameters of any logging method.
        /// </summary>
        /// <param name="level">The logging level to check.</param>
        /// <returns>A value indicating whether the given logging level is currently enabled.</returns>
        public static bool IsLevelEnabled(NILogMessageLevel level)
        {
            // Callers should check this before building costly format arguments, so that disabled
            // levels cost almost nothing.
            return NILog.IsLevelEnabled(level);
        }

        /// <summary>
        /// Returns an (s) suffix for pluralizing words in events and requests.
        /// </summary>
        /// <param name="count">The number of items the suffix will modify.</param>
        /// <param name="pluralSuffix">The suffix to use for the plural. Defaults to 's'</param>
        /// <returns>An (s) suffix for pluralizing words in events and requests.</returns>
        public static string Plural(int count, string pluralSuffix = "s")
        {
            // Only exactly one takes the singular form, so 0 and negative counts get the suffix.
            // For example, 0 gives "s".
            return (count != 1) ? pluralSuffix : string.Empty;
        }

        /// <summary>
        /// Formats an object's hash code with an optional leading identifier suitably for logging or debugging purposes.
        /// </summary>
        /// <param name="hashCode">The hash code of the object to format.</param>
        /// <param name="identifier">An optional leading identifier with which to describe the hash code's owner.</param>
        /// <returns>The formatted hash code.</returns>
        public static string FormatHashCode(int hashCode, string identifier = null)
        {
            // The hash code is printed as eight zero-padded hex digits. A null, empty or
            // whitespace identifier is omitted entirely, so 255 gives "[000000ff]", and with "Foo"
            // it gives "[000000ff Foo]".
            return "[{0:x8}{1}]".FormatWithCurrentCulture(
                hashCode,
                String.IsNullOrWhiteSpace(identifier) ? null : (" ".NotLocalized() + identifier.Trim()));
        }

        /// <summary>
        /// Returns a <see cref="DisplayString"/> which holds a string and formats it for logging.
        /// </summary>
        /// <param name="value">The <see cref="String"/> to format for logging.</param>
        /// <returns>A <see cref="DisplayString"/> which holds a string and formats it for logging.</returns>
        public static DisplayString Format(string value)
        {
            // Only wraps the value. Quoting is deferred until ToString, so nothing is formatted
            // unless the message is actually written.
            return new DisplayString(value);
        }

        /// <summary>
        /// Returns a <see cref="DisplayName"/> which holds a display name and formats it for logging.
        /// </summary>
        /// <param name="element">The <see cref="UIElement"/> to format for logging.</param>
        /// <returns>A <see cref="DisplayName"/> which holds a display name and formats it for logging.</returns>
        public static DisplayName Format(UIElement element)
        {
            // Only wraps the element. The name lookup happens lazily in ToString.
            return new DisplayName(element);
        }

        /// <summary>
        /// Returns an <see cref="EnumerableFormatter{T}"/> which holds a collection of types and formats it for logging.
        /// </summary>
        /// <param name="types">The new collection of types to format for logging.</param>
        /// <returns>A <see cref="EnumerableFormatter{T}"/> which holds the new collection of types.</returns>
        public static EnumerableFormatter<Type> Format(IEnumerable<Type> types)
        {
            // Each type is rendered through its display name instead of Type.ToString.
            return Format(types, _typeFormatter);
        }

        /// <summary>
        /// Returns an <see cref="EnumerableFormatter{T}"/> which holds a collection of signed integers and formats it for logging.
        /// </summary>
        /// <param name="collection">The new collection of signed integers to format for logging.</param>
        /// <returns>A <see cref="EnumerableFormatter{T}"/> which holds the new collection of signed integers.</returns>
        public static EnumerableFormatter<int> Format(IEnumerable<int> collection)
        {
            // The integers are sorted ascending, so the output does not depend on the source
            // order. The ordering is lazy, so it runs only when the formatter is turned into text.
            return Format(collection.OrderBy(i => i), elementFormatter: null);
        }

        /// <summary>
        /// Returns an untyped <see cref="EnumerableFormatter{T}"/> which holds a collection of objects and optionally a type
        /// responsible for formatting type-specific elements in the collection, and formats that new collection for logging.
        /// </summary>
        /// <param name="collection">The new collection of objects to format for logging.</param>
        /// <param name="elementFormatter">An optional element formatter that will be invoked for all elements in the collection.</param>
        /// <returns>
        /// An untyped <see cref="EnumerableFormatter{T}"/> which holds the new collection of objects
        /// and an optional element formatter responsible for formatting type-specific elements in the collection.
        /// </returns>
        public static EnumerableFormatter<object> Format(IEnumerable collection, Func<object, string> elementFormatter = null)
        {
            // Cast<object> lets a non-generic collection reuse the generic formatter. Each element
            // is boxed when it is enumerated.
            return Format(collection.Cast<object>(), elementFormatter);
        }

        /// <summary>
        /// Returns a typed <see cref="EnumerableFormatter{T}"/> which holds a collection of objects of a particular type
        /// and optionally a type responsible for formatting type-specific elements in the collection, and formats
        /// that new collection for logging.
        /// </summary>
        /// <param name="collection">The new collection of objects of a particular type to format for logging.</param>
        /// <param name="elementFormatter">An optional element formatter that will be invoked for all elements in the collection.</param>
        /// <returns>
        /// A typed <see cref="EnumerableFormatter{T}"/> which holds the new collection of objects of a particular type
        /// and an optional element formatter responsible for formatting type-specific elements in the collection.
        /// </returns>
        public static EnumerableFormatter<T> Format<T>(IEnumerable<T> collection, Func<T, string> elementFormatter = null)
        {
            // The collection is stored as given and enumerated only on ToString, so later changes
            // to it show up in the logged text.
            return new EnumerableFormatter<T>(collection, elementFormatter);
        }

        /// <summary>
        /// Returns an identifying logging category for an instance which optionally has been named explicitly.
        /// </summary>
        /// <param name="instance">The instance to identify for logging.</param>
        /// <param name="logName">The optional name of the instance which was used to identify it for logging.</param>
        /// <returns>An identifying logging category for an instance (potentially) named explicitly.</returns>
        public static string GetInstanceLogCategory(object instance, string logName = null)
        {
            // The explicit name is used only when it is non-null; otherwise the runtime type name
            // is used. This produces text like "Grid [0000abcd]".
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0} {1}",
                logName ?? instance.GetType().Name,
                FormatHashCode(instance.GetHashCode()));
        }

        /// <summary>
        /// Simplifies formatting of a value for logging with special cases.
        /// </summary>
        /// <typeparam name="T">The type of the value to format for logging.</typeparam>
        /// <param name="formatArgument">The value to format.</param>
        /// <returns>A formatting-simplified value for logging.</returns>
        private static object Simplify<T>(T formatArgument)
        {
            // The "as" cast is done before the null check, but it yields null for a null argument,
            // so the order is harmless.
            Type type = formatArgument as Type;

            if (formatArgument == null)
            {
                // Null is replaced with a visible marker so that a missing value is not logged as
                // an empty field.
                return "<null>";
            }
            else if (type != null)
            {
                return type.GetDisplayName();
            }
            else if ((object)formatArgument == DependencyProperty.UnsetValue)
            {
                // The unset value is compared by reference, because WPF uses a single sentinel
                // object for it.
                return "UnsetValue";
            }
            else if ((object)formatArgument == (object)Unit.None)
            {
                // Unit.None is compared by reference after boxing both sides.
                return "[None]";
            }
            else
            {
                // All other values pass through unchanged, so string.Format applies their own
                // ToString with the invariant culture.
                return formatArgument;
            }
        }

        /// <summary>
        /// Gets whether verbose logging is enabled.
        /// </summary>
        public static bool IsVerboseEnabled
        {
            get
            {
                // Each level property asks the underlying logger every time it is read, so a
                // change in configuration is picked up immediately.
                return IsLevelEnabled(NILogMessageLevel.Verbose);
            }
        }

        /// <summary>
        /// Gets whether info logging is enabled.
        /// </summary>
        public static bool IsInfoEnabled
        {
            get
            {
                return IsLevelEnabled(NILogMessageLevel.Info);
            }
        }

        /// <summary>
        /// Gets whether logging of warnings is enabled.
        /// </summary>
        public static bool IsWarningEnabled
        {
            get
            {
                return IsLevelEnabled(NILogMessageLevel.Warning);
            }
        }

        /// <summary>
        /// Gets whether error logging is enabled.
        /// </summary>
        public static bool IsErrorEnabled
        {
            get
            {
                return IsLevelEnabled(NILogMessageLevel.Error);
            }
        }

        /// <summary>
        /// Logs an exception at errors. Can be used as a callback when catching and handling exceptions of all types.
        /// </summary>
        /// <param name="exception">The exception to log.</param>
        public static void Error(Exception exception)
        {
            // The guard avoids building the exception text, which includes the stack trace, when
            // errors are not logged.
            if (IsErrorEnabled)
            {
                // The exception's full type name serves as the category, so the same kind of
                // failure always groups together.
                string category = exception.GetType().FullName;

                Message(NILogMessageLevel.Error, category, exception.ToString());
            }
        }

        /// <summary>
        /// Logs an exception caught at errors.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullString` value to make parsing the log easier.</param>
        /// <param name="exception">The exception to log.</param>
        public static void Error(string category, Exception exception)
        {
            if (IsErrorEnabled)
            {
                // Unlike the overload that takes only the exception, this one keeps the caller's
                // category.
                Message(NILogMessageLevel.Error, category, exception.ToString());
            }
        }

        /// <summary>
        /// Logs a message at verbose.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="message">The message of the log entry.</param>
        public static void Verbose(string category, string message)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, message);
        }

        /// <summary>
        /// Logs a format string at verbose with one object as an argument.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        public static void Verbose<T0>(string category, string format, T0 arg0)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, format, arg0);
        }

        /// <summary>
        /// Logs a format string at verbose with two objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        public static void Verbose<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs a format string at verbose with three objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        public static void Verbose<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs a format string at verbose with four objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <param name="arg3">The object to format at index 3</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        /// <typeparam name="T3">The type of the arg3 paramter.</typeparam>
        public static void Verbose<T0, T1, T2, T3>(string category, string format, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, format, arg0, arg1, arg2, arg3);
        }

        /// <summary>
        /// Logs a format string at verbose with as many objects as arguments as needed.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void Verbose(string category, string format, params object[] args)
        {
            // We want to log message with category at verbose level logging
            Message(NILogMessageLevel.Verbose, category, format, args);
        }

        /// <summary>
        /// Logs a message at info.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="message">The message of the log entry.</param>
        public static void Info(string category, string message)
        {
            // The level check happens inside Message, so callers don't need to check it
            // themselves. The arguments are still evaluated at the call site.
            Message(NILogMessageLevel.Info, category, message);
        }

        /// <summary>
        /// Logs a format string at info with one object as an argument.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        public static void Info<T0>(string category, string format, T0 arg0)
        {
            // The generic overloads avoid a params array, and for value types they avoid boxing
            // until the level is known to be enabled.
            Message(NILogMessageLevel.Info, category, format, arg0);
        }

        /// <summary>
        /// Logs a format string at info with two objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        public static void Info<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            Message(NILogMessageLevel.Info, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs a format string at info with three objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        public static void Info<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Message(NILogMessageLevel.Info, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs a format string at info with four objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <param name="arg3">The object to format at index 3</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        /// <typeparam name="T3">The type of the arg3 paramter.</typeparam>
        public static void Info<T0, T1, T2, T3>(string category, string format, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            Message(NILogMessageLevel.Info, category, format, arg0, arg1, arg2, arg3);
        }

        /// <summary>
        /// Logs a format string at info with as many objects as arguments as needed.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void Info(string category, string format, params object[] args)
        {
            // We want to log message with category at info level logging
            Message(NILogMessageLevel.Info, category, format, args);
        }

        /// <summary>
        /// Logs a message at warning.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="message">The message of the log entry.</param>
        public static void Warning(string category, string message)
        {
            // This is passed straight through with no formatting, so braces in the message are
            // safe here.
            Message(NILogMessageLevel.Warning, category, message);
        }

        /// <summary>
        /// Logs a format string at warning with one object as an argument.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        public static void Warning<T0>(string category, string format, T0 arg0)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0);
        }

        /// <summary>
        /// Logs a format string at warning with two objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        public static void Warning<T0, T1>(string category, string format, T0 arg0, T1 arg1)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0, arg1);
        }

        /// <summary>
        /// Logs a format string at warning with three objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        public static void Warning<T0, T1, T2>(string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0, arg1, arg2);
        }

        /// <summary>
        /// Logs a format string at warning with four objects as arguments.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <param name="arg3">The object to format at index 3</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        /// <typeparam name="T3">The type of the arg3 paramter.</typeparam>
        public static void Warning<T0, T1, T2, T3>(string category, string format, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            Message(NILogMessageLevel.Warning, category, format, arg0, arg1, arg2, arg3);
        }

        /// <summary>
        /// Logs a format string at warning with as many objects as arguments as needed.
        /// </summary>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void Warning(string category, string format, params object[] args)
        {
            Message(NILogMessageLevel.Warning, category, format, args);
        }

        /// <summary>
        /// Logs a message at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="message">The message of the log entry.</param>
        public static void Message(NILogMessageLevel level, string category, string message)
        {
            // A plain message is never run through string.Format, so literal braces are allowed.
            if (IsLevelEnabled(level))
            {
                NILog.Message(level, category, message);
            }
        }

        /// <summary>
        /// Logs a format string which receives one object as an argument at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        public static void Message<T0>(NILogMessageLevel level, string category, string format, T0 arg0)
        {
            if (IsLevelEnabled(level))
            {
                // A null format is replaced with the text "<null>" instead of letting
                // string.Format throw. In that case the argument is not printed.
                var formattedMessage = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Simplify(arg0));

                NILog.Message(level, category, formattedMessage);
            }
        }

        /// <summary>
        /// Logs a format string which receives two objects as arguments at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        public static void Message<T0, T1>(NILogMessageLevel level, string category, string format, T0 arg0, T1 arg1)
        {
            if (IsLevelEnabled(level))
            {
                // Each argument is simplified separately, so a null shows as "<null>" and a Type
                // shows as its display name.
                var formattedMessage = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Simplify(arg0), Simplify(arg1));

                NILog.Message(level, category, formattedMessage);
            }
        }

        /// <summary>
        /// Logs a format string which receives three objects as arguments at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        public static void Message<T0, T1, T2>(NILogMessageLevel level, string category, string format, T0 arg0, T1 arg1, T2 arg2)
        {
            if (IsLevelEnabled(level))
            {
                // Argument indexes in the format must be 0 to 2 here. A higher index makes
                // string.Format throw a FormatException.
                var formattedMessage = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Simplify(arg0), Simplify(arg1), Simplify(arg2));

                NILog.Message(level, category, formattedMessage);
            }
        }

        /// <summary>
        /// Logs a format string which receives four objects as arguments at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="arg0">The object to format at index 0</param>
        /// <param name="arg1">The object to format at index 1</param>
        /// <param name="arg2">The object to format at index 2</param>
        /// <param name="arg3">The object to format at index 3</param>
        /// <typeparam name="T0">The type of the arg0 parameter.</typeparam>
        /// <typeparam name="T1">The type of the arg1 paramter.</typeparam>
        /// <typeparam name="T2">The type of the arg2 parameter.</typeparam>
        /// <typeparam name="T3">The type of the arg3 paramter.</typeparam>
        public static void Message<T0, T1, T2, T3>(NILogMessageLevel level, string category, string format, T0 arg0, T1 arg1, T2 arg2, T3 arg3)
        {
            if (IsLevelEnabled(level))
            {
                // The invariant culture keeps numbers and dates in logs the same on every machine.
                var formattedMessage = string.Format(CultureInfo.InvariantCulture, format ?? "<null>", Simplify(arg0), Simplify(arg1), Simplify(arg2), Simplify(arg3));

                NILog.Message(level, category, formattedMessage);
            }
        }

        /// <summary>
        /// Logs a format string which receives as many arguments as needed at a given log level.
        /// </summary>
        /// <param name="level">The level at which to log.</param>
        /// <param name="category">The log category. Recommend using the class's `FullName` value to make parsing the log easier.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">The objects to format.</param>
        public static void Message(NILogMessageLevel level, string category, string format, params object[] args)
        {
            if (IsLevelEnabled(level))
            {
                // The caller's args array is overwritten with the simplified values. A params call
                // passes a new array each time, but an explicitly passed array is changed.
                for (int i = 0; i < args.Length; i++)
                {
                    args[i] = Simplify(args[i]);
                }

                // Unlike the fixed-arity overloads, a null format is not replaced here, and args
                // must not be null either.
                var formattedMessage = string.Format(CultureInfo.InvariantCulture, format, args);

                NILog.Message(level, category, formattedMessage);
            }
        }

        /// <summary>
        /// A value type that is only turned into text when the logger formats it. This keeps the
        /// visual-tree name lookup off the path when logging is disabled.
        /// </summary>
        internal struct DisplayName
        {
            private readonly UIElement _element;

            public DisplayName(UIElement element)
            {
                _element = element;
            }

            public override string ToString()
            {
                if (_element == null)
                {
                    // A null element produces a null string, which string.Format renders as empty.
                    return null;
                }

                // The name is appended after the hash code, as in "Button [0000abcd okButton]".
                var name = GetName(_element);

                var hashCode = _element.GetHashCode();

                return "{0} {1}".FormatWithCurrentCulture(_element.GetType().GetDisplayName(), Log.FormatHashCode(hashCode, name));
            }

            private static string GetName(UIElement element)
            {
                // The element's own name wins. The single-child description of a Grid is used only
                // when the element has no usable name.
                return GetElementName(element)
                       ?? GetNestedElementName(element as Grid);
            }

            private static string GetElementName(UIElement element)
            {
                // A whitespace-only x:Name counts as missing, so the ContentPresenter's content is
                // tried next.
                return SimplifyEmptyElementName(GetFrameworkElementName(element as FrameworkElement))
                    ?? SimplifyEmptyElementName(GetContentPresenterName(element as ContentPresenter));
            }

            private static string SimplifyEmptyElementName(string name)
            {
                // Empty and whitespace-only names collapse to null so that the ?? fallback chain
                // moves on to the next source.
                return string.IsNullOrWhiteSpace(name) ? null : name;
            }

            private static string GetFrameworkElementName(FrameworkElement frameworkElement)
            {
                return frameworkElement?.Name;
            }

            private static string GetContentPresenterName(ContentPresenter contentPresenter)
            {
                // The content's ToString serves as the name, so a presenter holding the text "OK"
                // is named "OK".
                return contentPresenter?.Content?.ToString();
            }

            private static string GetNestedElementName(Grid panel)
            {
                if (panel == null)
                {
                    // A non-Grid element reaches this point as null and therefore gets no name.
                    return null;
                }

                string nestedName;

                // Only a single child is described, and that child's own nested children are not
                // inspected.
                if (panel.Children.Count == 1)
                {
                    var child = panel.Children[0];

                    nestedName = "with " + child.GetType().GetDisplayName() + " child";

                    var childName = GetElementName(child);

                    if (childName != null)
                    {
                        // The child name is quoted through DisplayString, which gives text like
                        // with Button child "okButton".
                        nestedName += " " + (string)Log.Format(childName);
                    }
                }
                else
                {
                    // With zero or several children, only the count is reported, for example
                    // "Count=3".
                    nestedName = "Count=" + panel.Children.Count;
                }

                return nestedName;
            }
        }

        internal struct DisplayString
        {
            private readonly string _value;

            public DisplayString(string value)
            {
                _value = value;
            }

            public override string ToString()
            {
                // Quotes keep an empty string and surrounding spaces visible, and null gets a
                // distinct marker. For example, "" logs as two quotes.
                return (_value != null) ? ("\"" + _value + "\"") : "<null>";
            }

            public static implicit operator string(DisplayString displayString)
            {
                // The implicit conversion lets the wrapper be concatenated into a string directly.
                return displayString.ToString();
            }
        }

        internal struct EnumerableFormatter<T>
        {
            private readonly IEnumerable<T> _collection;
            private readonly Func<T, string> _elementFormatter;

            public EnumerableFormatter(IEnumerable<T> collection, Func<T, string> elementFormatter)
            {
                _collection = collection;
                _elementFormatter = elementFormatter;
            }

            public override string ToString()
            {
                // Elements are joined with a bare comma and no spaces. Without a formatter, each
                // element's own ToString is used, so [3,1] sorted gives "1,3".
                return (_elementFormatter != null) ? string.Join(",", _collection.Select(_elementFormatter)) : string.Join(",", _collection);
            }
        }

        // --------------- Private Members(Static) -----------------

        private static readonly Func<Type, string> _typeFormatter = NationalInstruments.Restricted.CommonExtensions.GetDisplayName;
    }
}
