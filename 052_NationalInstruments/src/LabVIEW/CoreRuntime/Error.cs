using System;
using NationalInstruments.SourceModel.Design;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// A structure containing a Boolean value that specifies whether an error occurred, an
    /// integer that contains an error or warning code, and a string that describes the
    /// conditions under which the error or warning occurred.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Error", Justification = "TODO")]
    public class Error : IComparable, IComparable<Error>, IEquatable<Error>
    {
        /// <summary>
        /// A Boolean that specifies whether an error occurred. This is true if an error
        /// occured. This is false if no error occured, or a warning was returned.
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// An integer that contains an error or warning code. If this is 0 it
        /// represents no error (although a warning may be present in this case).
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// A string that describes the VI, function, or both where the error or warning
        /// occurred.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// No error.
        /// </summary>
        public Error() : this(false, 0, string.Empty) { }

        /// <summary>
        /// Describes the conditions under which an error or warning occurred.
        /// </summary>
        /// <param name="status">A Boolean that specifies whether an error occurred. This is true if an error
        /// occured. This is false if no error occured, or a warning was returned.</param>
        /// <param name="code">An integer that contains an error or warning code. If this is 0 it
        /// represents no error (although a warning may be present in this case).</param>
        /// <param name="source">A string that describes the VI, function, or both
        /// where the error or warning occurred.</param>
        public Error(bool status, int code, string source)
        {
            Status = status;
            Code = code;
            Source = source;
        }

        /// <summary>
        /// Specifies what error and warning conditions ocurred
        /// </summary>
        /// <param name="status">A Boolean that specifies whether an error occurred. You can pass in true if
        /// an error occured, or signal a warning by passing in false.</param>
        /// <param name="code">An integer that contains an error or warning code. Pass in 0 if
        /// you want no error returned (although a warning may be present in this case).</param>
        /// <param name="source">A string that describes the VI, function, or both
        /// where the error or warning occurred.</param>
        /// <returns>An error containing new conditions.</returns>
        [VirtualInstrument("Bundle\\ Error")]
        public static Error SetError(bool status, int code, string source)
        {
            return new Error(status, code, source);
        }

        /// <summary>
        /// Determines if an error occurred and provides information about the error.
        /// </summary>
        /// <param name="error">The error input cluster.</param>
        /// <param name="status">A Boolean that specifies whether an error occurred. It is true if an error
        /// occured. It is false if no error occured, or a warning was returned.</param>
        /// <param name="code">An integer that contains an error or warning code. If the value is 0,
        /// no error or warning was returned.</param>
        /// <param name="source">A string that describes the VI or function where the error or warning
        /// occurred.</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#", Justification = "Have to"), SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#", Justification = "Have to"), SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#", Justification = "Have to")]
        [VirtualInstrument("Unbundle\\ Error")]
        public static void GetError([In] Error error, out bool status, out int code, out string source)
        {
            // A null cluster unbundles as no error: false, 0 and an empty source.
            error = error ?? new Error();
            status = error.Status;
            code = error.Code;
            source = error.Source;
        }

        /// <summary>
        /// Only for internal use.
        /// </summary>
        /// <param name="code">The error code</param>
        /// <param name="node">The error source node</param>
        /// <param name="vi">The error source vi</param>
        /// <returns>The provided error</returns>
        public static Error CreateErrorFromCode(RuntimeErrorCode code, string node, string vi)
        {
            // None gives the same value as new Error().
            if (code == RuntimeErrorCode.None)
            {
                return new Error(false, 0, string.Empty);
            }

            string message;
            switch(code)
            {
                case RuntimeErrorCode.BadClassCast:
                    message = "Bad type cast.  The run-time value of this class cannot be treated as an instance of the given class.";
                    break;
                case RuntimeErrorCode.FormatTypeMismatch:
                    message = "Format specifier type mismatch";
                    break;
                case RuntimeErrorCode.FormatTooFewSpecifiers:
                    message = "Too few format specifiers";
                    break;
                case RuntimeErrorCode.FormatTooManySpecifiers:
                    message = "Too many format specifiers";
                    break;
                case RuntimeErrorCode.FormatUnknownConversion:
                    message = "Unknown format specifier";
                    break;
                case RuntimeErrorCode.FormatInvalidSpecifier:
                    message = "The format string has an invalid specifier.";
                    break;
                case RuntimeErrorCode.FormatScanError:
                    message = "Scan failed; the input string does not contain data in the expected format.";
                    break;
                case RuntimeErrorCode.ArgumentError:
                    message = "An input parameter is invalid.";
                    break;
                default:
                    message = @"Unknown error.";
                    break;
            }

            // Code keeps the enum's integer value. Example: ArgumentError at node "Add" in VI
            // "Main" gives the source "Add in Main: An input parameter is invalid."
            return new Error(true, (int)code, node + @" in " + vi + @": " + message);   
        }

        /// <summary>
        /// Returns whether there is an error
        /// </summary>
        /// <param name="error">The error thing to convert into whether there is a bool or not</param>
        /// <returns>True if it is an error, false if it is not an error or if it is null.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification = "Implicit conversion is how our type prop and compiler work through reflection.")]
        public static implicit operator bool(Error error)
        {
            // A null error converts to false. A warning, with Status false and a nonzero Code,
            // also converts to false.
            return error != null && error.Status;
        }

        #region Utilities

        public bool Equals(Error other)
        {
            // A null argument counts as no error, so Equals(null) is true for a no-error value.
            // Source is compared ordinally, and a null Source differs from an empty one.
            other = other ?? new Error();
            return Status == other.Status
                && Code == other.Code
                && Source == other.Source;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification="TODO")]
        public static bool operator==(Error lhs, Error rhs)
        {
            // Two nulls compare equal, and null equals any no-error value (false, 0, empty
            // source).
            lhs = lhs ?? new Error();
            return lhs.Equals(rhs);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification="TODO")]
        public static bool operator!=(Error lhs, Error rhs)
        {
            return !(lhs == rhs);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        public override bool Equals(object obj)
        {
            // Unlike Equals(Error), a null object here always gives false.
            if (!(obj is Error))
            {
                return false;
            }
            else
            {
                return Equals(obj as Error);
            }
        }

        public override int GetHashCode()
        {
            // This agrees with Equals because all three fields feed the hash. The fields are
            // settable, so an Error must not change while it is a key in a hashed collection.
            return Status.GetHashCode() + Code.GetHashCode() + (Source == null ? 0 : Source.GetHashCode());
        }

        // Returns 0 if this instance the same as value; Greater than 0 if
        // this instance follows value in the sort order; and Less than 0 otherwise.
        // A null value is treated as no error.
        public int CompareTo(Error other)
        {
            // The order is Status first (false before true), then Code, then Source ordinally,
            // with a null Source before any string. A null other counts as no error.
            other = other ?? new Error();
            if(Status == other.Status)
            {
                if(Code == other.Code)
                {
                    return String.Compare(this.Source, other.Source, StringComparison.Ordinal);
                }
                else
                {
                    return Code.CompareTo(other.Code);
                }
            }
            else
            {
                return Status.CompareTo(other.Status);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
        public int CompareTo(object obj)
        {
            // A null object fails this test and throws, unlike CompareTo(Error).
            if (obj is Error)
            {
                return CompareTo(obj as Error);
            }
            else
            {
                throw new ArgumentException("An Error object is required for comparison");
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification="TODO")]
        public static bool operator<(Error e1, Error e2)
        {
            if (e1 == null)
            {
                if(e2 == null)
                {
                    return false;
                }
                else
                {
                    // With e1 null the comparison is reversed, so null is ordered as no error.
                    return e2.CompareTo(e1) > 0;
                }
            }

            return e1.CompareTo(e2) < 0;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "e", Justification="TODO")]
        public static bool operator>(Error e1, Error e2)
        {
            if (e1 == null)
            {
                if(e2 == null)
                {
                    return false;
                }
                else
                {
                    return e2.CompareTo(e1) < 0;
                }
            }

            return e1.CompareTo(e2) > 0;
        }

        public Error Clone()
        {
            return new Error(Status, Code, Source);
        }

        public override string ToString()
        {
            // Code is formatted with the current culture, so the text can vary by locale. Example:
            // "True, 42, \"x\"".
            return Status + ", " + Code.ToString(System.Globalization.CultureInfo.CurrentCulture) + ", \"" + Source + "\"";
        }

        #endregion
    }
}
