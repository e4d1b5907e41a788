using System;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Extension methods for objects of <see cref="IpkPackageDependency"/> type.
    /// </summary>
    public static class IpkPackageDependencyExtensions
    {
        /// <summary>
        /// The {0} placeholder receives the enum member name, so the message ends with constraint
        /// "Earlier".
        /// </summary>
        internal static string DeprecatedConstraintEarlierInternalErrorMessage => string.Format(CultureInfo.InvariantCulture, "'<' is a deprecated constraint, and has the same meaning as '<=', use '<<' for constraint \"{0}\"", Constraint.Earlier);

        internal static string DeprecatedConstraintLaterInternalErrorMessage => string.Format(CultureInfo.InvariantCulture, "'>' is a deprecated constraint, and has the same meaning as '>=', use '>>' for constraint \"{0}\"", Constraint.Later);

        /// <summary>
        /// Generates the string representation of an <see cref="IpkPackageDependency"/> object.
        /// </summary>
        /// <param name="dependency"> The object to be converted to a string.</param>
        /// <returns> The string representation.</returns>
        public static string GenerateString(this IpkPackageDependency dependency)
        {
            // With no constraint the version is left out entirely, for example "libfoo".
            if (dependency.Constraint == Constraint.None)
            {
                return dependency.PackageName;
            }
            // Example: name "libfoo" with LaterEqual gives "libfoo (>= ", then Version.ToString(),
            // then ")".
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1} {2})", dependency.PackageName, dependency.Constraint.GenerateString(), dependency.Version.ToString());
        }

        /// <summary>
        /// Generates the string representation of an <see cref="Constraint"/> object.
        /// </summary>
        /// <param name="constraint"> The object to be converted to a string.</param>
        /// <returns> The string representation.</returns>
        public static string GenerateString(this Constraint constraint)
        {
            switch (constraint)
            {
                case Constraint.None:
                    return string.Empty;
                case Constraint.Earlier:
                    return "<<";
                case Constraint.EarlierEqual:
                    return "<=";
                case Constraint.Equal:
                    return "=";
                case Constraint.LaterEqual:
                    return ">=";
                case Constraint.Later:
                    return ">>";
                default:
                    Log.ReportError(3534477820u, "Unknown {0} value \"{1}\"", nameof(Constraint), constraint);
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parses the Dependency.
        /// </summary>
        /// <param name="arg">The argument.</param>
        /// <returns>The parsed dependency.</returns>
        public static IpkPackageDependency ParseIpkPackageDependency(this string arg)
        {
            // Without "(" the whole trimmed text becomes the name and is validated by the implicit
            // conversion. A null arg throws NullReferenceException here.
            if (!arg.Contains("("))
            {
                return new IpkPackageDependency(arg.Trim());
            }
            // Group 1 is the text before "(", group 2 the operator, with groups 3 and 4 nested
            // inside it, and group 5 the version up to ")". For "libfoo (>= 1.0)" this gives
            // "libfoo ", ">=" and " 1.0", all trimmed below. Text after ")" is ignored because the
            // pattern has no end anchor.
            Match match = Regex.Match(arg, "(^[^(]+)\\(\\s*(<(<|=){0,1}|>(>|=){0,1}|=)([^)]+)\\)");
            if (!match.Success)
            {
                // Parentheses without an operator, such as "libfoo (1.0)", end up here.
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid dependency syntax: \"{0}\"", arg));
            }
            return new IpkPackageDependency { PackageName = new IpkPackageName(match.Groups[1].Value.Trim()), Constraint = match.Groups[2].Value.Trim().ParseConstraint(), Version = IpkPackageVersion.Parse(match.Groups[5].Value.Trim()) };
        }

        /// <summary>
        /// Parses the Constraint.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The parsed constraint.</returns>
        /// <exception cref="System.ArgumentException">The value is not a valid constraint.</exception>
        public static Constraint ParseConstraint(this string value)
        {
            // Trimming maps whitespace-only input to None. Bare "<" and ">" are accepted but
            // logged, and they map to the inclusive EarlierEqual and LaterEqual, not to the strict
            // forms.
            switch (value.Trim())
            {
                case "<<":
                    return Constraint.Earlier;
                case "<":
                    Log.ReportErrorInternal(3143340379u, DeprecatedConstraintEarlierInternalErrorMessage);
                    return Constraint.EarlierEqual;
                case "<=":
                    return Constraint.EarlierEqual;
                case "=":
                    return Constraint.Equal;
                case ">=":
                    return Constraint.LaterEqual;
                case ">>":
                    return Constraint.Later;
                case ">":
                    Log.ReportErrorInternal(2049988097u, DeprecatedConstraintLaterInternalErrorMessage);
                    return Constraint.LaterEqual;
                case "":
                    return Constraint.None;
                default:
                    throw new ArgumentException(value + " is not a valid Constraint");
            }
        }
    }
}
