using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// StringExtension class.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Gets the first x characters of a string.
        /// </summary>
        /// <param name="self">The string instance itself.</param>
        /// <param name="headLength">The number of characters to read from the start of the string</param>
        /// <returns>First x characters of the string.</returns>
        public static string GetFirst(this string self, int headLength)
        {
            // A headLength at or past the end returns the whole string instead of throwing. A null
            // self throws when Length is read, and a negative headLength makes Substring throw.
            if (headLength >= self.Length)
            {
                return self;
            }

            return self.Substring(0, headLength);
        }

        /// <summary>
        /// Gets the last x characters of a string.
        /// </summary>
        /// <param name="self">The string instance itself</param>
        /// <param name="tailLength">The number of characters to read from the end of the string</param>
        /// <returns>Last x characters of the string.</returns>
        public static string GetLast(this string self, int tailLength)
        {
            // A tailLength at or past the end returns the whole string. A negative tailLength
            // pushes the start index past Length, and Substring then throws.
            if (tailLength >= self.Length)
            {
                return self;
            }

            return self.Substring(self.Length - tailLength);
        }

        /// <summary>
        /// Splits an <see cref="T:string"/> based on a separator.
        /// </summary>
        /// <returns>An array of split strings.</returns>
        /// <param name="self">Self.</param>
        /// <param name="separator">The separator to look for when splitting the <see cref="T:string"/></param>
        public static string[] Split(this string self, string separator)
        {
            // Passing a string separator calls the framework overload rather than this method
            // again. Empty entries are kept, so "a,,b" split on "," gives three parts.
            return self.Split(new[] { separator }, StringSplitOptions.None);
        }
        
        /// <summary>
        /// Converts a string instance to a list.
        /// </summary>
        /// <param name="self">The target string to convert.</param>
        /// <returns>A list with the single string instance as its only element.</returns>
        public static List<string> ToList(this string self)
        {
            // A null string gives a null list, not an empty list.
            if (self == null)
            {
                return null;
            }

            return new List<string> { self };
        }

        /// <summary>
        /// Checks for string equality ignoring case
        /// </summary>
        /// <param name="self">The target string to compare.</param>
        /// <param name="other">The other string.</param>
        /// <returns>True if the strings are equal, false otherwise.</returns>
        public static bool EqualsIgnoringCase(this string self, string other)
        {
            return string.Equals(self, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts a string instance to camel case.
        /// </summary>
        /// <param name="self">The target string to convert.</param>
        /// <returns>The camel case string.</returns>
        public static string ToCamelCase(this string self)
        {
            if (string.IsNullOrEmpty(self))
            {
                return self;
            }

            // Only the first character changes and it ignores the current culture. For example,
            // "FooBar" becomes "fooBar".
            return char.ToLower(self[0], CultureInfo.InvariantCulture) + self.Substring(1);
        }

        /// <summary>
        /// Converts a string instance to pascal case.
        /// </summary>
        /// <param name="self">The target string to convert.</param>
        /// <returns>The pascal case string.</returns>
        public static string ToPascalCase(this string self)
        {
            if (string.IsNullOrEmpty(self))
            {
                return self;
            }

            return char.ToUpper(self[0], CultureInfo.InvariantCulture) + self.Substring(1);
        }

        /// <summary>
        /// Formats a string with the invariant culture (written new: the messages' log strings call it).
        /// </summary>
        /// <param name="self">The format string.</param>
        /// <param name="args">The values to format.</param>
        /// <returns>The formatted string.</returns>
        public static string FormatWithInvariantCulture(this string self, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, self, args);
        }
    }
}
