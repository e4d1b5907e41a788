using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Represents file system paths using OS-independent semantics.
    /// </summary>
    [CLSCompliant(true)]
    public sealed class NIPath : IEquatable<NIPath>, IComparable<NIPath>
    {
        /// <summary>
        /// Underlying populated components of the path.
        /// This value can never be null.
        /// The path components are immutable.
        /// </summary>
        public IReadOnlyCollection<string> Components { get; private set; }

        /// <summary>
        /// The type of path this instance represents.
        /// </summary>
        public NIPathType PathType { get; private set; }

        /// <summary>
        /// Constructor.  Defaults to absolute path type.
        /// This will represent a drive with no directory.
        /// </summary>
        public NIPath()
            : this(NIPathType.Absolute, _emptyComponents)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pathType">The type of path this represents.</param>
        /// <param name="components">Populated components of the path.</param>
        public NIPath(NIPathType pathType, params string[] components)
        {
            // The type is stored before the components are checked, so a throw below leaves no
            // usable instance anyway; order here has no observable effect.
            PathType = pathType;

            // Null array or any null element throws before the empty-string check, which would
            // otherwise call Contains on a null array.
            Verifier.VerifyArgumentIsNotNullOrContainsNull(components, "components");

            // Empty components are rejected outright; an empty path is expressed by an empty
            // array, not by an empty element.
            if (components.Contains(string.Empty))
                throw new ArgumentException("elements in components can not be empty");

            // An absolute path with no components stays empty and stands for the bare drive; only
            // relative paths are given "." so they never have zero components.
            if (PathType == NIPathType.Relative && components.Length == 0)
            {
                // A relative Path of just "" is weird, making it represent the current folder is more useful
                components = new[] { "." };
            }

            // UNC consolidation runs last so it sees the already-substituted components; for
            // relative paths it simply wraps the array.
            Components = PreprocessUncComponents(pathType, components);
        }

        /// <summary> Converts to string representation. </summary>
        // the display format is "<Path type>: <path components>"
        public override string ToString()
        {
            var sb = new StringBuilder(1024);
            // Invariant formatting keeps the enum prefix identical across cultures, which matters
            // because CompareTo orders paths by this string.
            sb.Append(FormattableString.Invariant($"{PathType}: "));

            bool firstComponent = true;
            foreach (var component in Components)
            {
                if (firstComponent)
                {
                    firstComponent = false;
                }
                else
                {
                    // We don't want this to be specific to one platform so always use the backslash separator
                    sb.Append(LongPath.DirectorySeparatorChar);
                }
                sb.Append(component);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Checks for equality to another NIPath.
        /// </summary>
        /// <param name="other">The other path.</param>
        /// <returns>True if they are equal.</returns>
        public bool Equals(NIPath other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality is ordinal and case-sensitive on each component, and the path type must
            // match, so Absolute and Relative paths with the same components differ.
            return PathType == other.PathType &&
                   Components.SequenceEqual(other.Components);
        }

        /// <summary>
        /// Checks for equality to another object.
        /// </summary>
        /// <param name="obj">The other object.</param>
        /// <returns>True if the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // Routes through the typed Equals so a null or non-NIPath object returns false.
            return obj is NIPath && Equals((NIPath)obj);
        }

        /// <summary>
        /// Computes a hash code for this path.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // FNV offset basis
            var result = unchecked((int)0x811C9DC5);

            // The path type and each component are folded into the result in order, so equal
            // paths hash alike.
            result = HashCodeHelper.CombineHashCodes(result, PathType.GetHashCode());

            foreach (var xi in Components)
            {
                result = HashCodeHelper.CombineHashCodes(result, xi.GetHashCode());
            }

            return result;
        }

        /// <summary>
        /// Preprocesses string[] components to consolidate UNC prefix. This method is idempotent.
        /// </summary>
        /// <param name="pathType">The type of path this represents.</param>
        /// <param name="components">Populated components of the path.</param>
        public static ReadOnlyCollection<string> PreprocessUncComponents(NIPathType pathType,
            params string[] components)
        {
            // Only absolute paths whose first component starts with a backslash are treated as
            // UNC; all others pass through unchanged.
            if (pathType == NIPathType.Absolute &&
                components.Any() &&
                components.First().StartsWith(@"\", StringComparison.Ordinal))
            {
                // Detect whether UNC prefix has already been consolidated
                bool consolidated = true;

                string firstComponent = components.First();
                // The scan skips indices 0 and 1 and the last character, looking for an inner backslash.
                // Example: "\\server" has none, so it is still split; "\\server\share" has one and
                // is treated as already merged.
                for (int i = firstComponent.Length - 2; i > 1; --i)
                {
                    if (firstComponent[i] == '\\')
                    {
                        consolidated = false;
                        break;
                    }
                }

                if (consolidated)
                {
                    // Return a ReadOnlyCollection the first two components split at the second '\' char
                    int count = components.Count();
                    // With a single component there is nothing to merge, so the default wrap below
                    // is used.
                    if (count > 1)
                    {
                        // Joins the first two components with a backslash. Example: {"\\server",
                        // "share", "dir"} becomes {"\\server\share", "dir"}; capacity count - 1
                        // matches that result.
                        var preprocessedComponents = new List<string>(count - 1) { { firstComponent + @"\" + components[1] } };
                        preprocessedComponents.AddRange(components.Skip(2));
                        return new ReadOnlyCollection<string>(preprocessedComponents);
                    }
                }
            }

            // Default case
            return new ReadOnlyCollection<string>(components);
        }

        /// <summary>
        /// Equality comparison operator
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator ==(NIPath lhs, NIPath rhs)
        {
            // This allows comparison against null values on both side of the copartion.
            // When lhs is null, we cannot call (lhs == rhs)
            return object.Equals(lhs, rhs);
        }

        /// <summary>
        /// Inequality comparison operator
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool operator !=(NIPath lhs, NIPath rhs)
        {
            // object.Equals handles nulls on either side and falls back to the virtual Equals.
            return !object.Equals(lhs, rhs);
        }

        /// <summary>
        /// Less than comparison operator
        /// </summary>
        /// <param name="pathX"></param>
        /// <param name="pathY"></param>
        /// <returns></returns>
        public static bool operator <(NIPath pathX, NIPath pathY)
        {
            // Also covers both sides null, which must not be reported as less.
            if (ReferenceEquals(pathX, pathY))
            {   // same instance - are not less.
                return false;
            }

            // A null left side is never less; together with operator > this places null after
            // every path.
            if (pathX == null)
            {
                return false;
            }

            return pathX.CompareTo(pathY) < 0;
        }

        /// <summary>
        /// Greater than comparison operator
        /// </summary>
        /// <param name="pathX"></param>
        /// <param name="pathY"></param>
        /// <returns></returns>
        public static bool operator >(NIPath pathX, NIPath pathY)
        {
            if (ReferenceEquals(pathX, pathY))
            {   // same instance - are not greater.
                return false;
            }

            // A null left side is greater than any non-null path, matching CompareTo returning -1
            // when the other side is null.
            if (pathX == null)
            {
                return true;
            }

            return pathX.CompareTo(pathY) > 0;
        }

        /// <summary>
        /// Conversion from Windows path, including drive letter to path using platform independent semantics
        /// </summary>
        /// <param name="path">The Windows path</param>
        /// <returns>Parsed path</returns>
        public static NIPath FromWindowsPath(string path)
        {
            // The parser is shared per formatter; parsing rules for drive letters and UNC prefixes
            // live there, not here.
            return (PathParserFactory.CreateOrGetPathParser(NIPathDisplayFormatter.Windows).ParsePath(path));
        }

        /// <summary>
        /// Comparison implementation for string values
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(NIPath other)
        {
            // Non-null paths sort before null.
            if (other == null)
            {
                return -1;
            }
            // Ordering is ordinal over the "Type: components" string, so the path type is the
            // primary sort key and case matters.
            return string.CompareOrdinal(ToString(), other.ToString());
        }

        /// <summary>
        /// Called by the VerifyObjectInvariant procedure to verify that the type instance invariants are being met for all non-private methods.
        /// This method will assert when called in NONDISTRIBUTION build configurations only.
        /// </summary>
        /// <devdoc>
        /// This method can only reference the state accessible in the object's public interface.
        /// Therefore it can only check dependent state invariants. It is possible for internal
        /// state to be corrupted and for this method to not detect it.
        /// </devdoc>
        [Conditional("NONDISTRIBUTION")]
        void CheckObjectInvariants()
        {
            // The check is compiled in only when NONDISTRIBUTION is defined; in other builds calls
            // to this method are removed.
            Verifier.VerifyArgumentIsNotNullOrContainsNull(Components, "Components");
            Verifier.Verify(!Components.Contains(string.Empty), () =>
            {
                Log.ReportError(4051686127u, "elements in components cannot be empty");
                return;
            });
        }

        private static readonly string[] _emptyComponents = new string[0];
    }
}
