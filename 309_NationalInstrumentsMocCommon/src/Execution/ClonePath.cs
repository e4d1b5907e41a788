using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Contains the clone path key which consists of a list of clone path elements indicativ of both call and target paths
    /// across different type declarations.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public sealed class ClonePath : IEquatable<ClonePath>
    {
        /// <summary>
        /// Ordered from outermost caller to the most nested callee; the last element decides
        /// master, stateless or stateful.
        /// </summary>
        private readonly List<ClonePathElement> _elements;

        /// <summary>
        /// Constructs a ClonePath from a set of ClonePathElements. The last element is typically the most nested element in this path.
        /// Must contain at leas one element.
        /// </summary>
        public ClonePath(ClonePathElement element)
        {
            // Null stands for the master, so every constructed path holds at least one element.
            _elements = new List<ClonePathElement> { element };
        }

        /// <summary>
        /// Constructs a ClonePath from a set of ClonePathElements. The last element is typically the most nested element in this path.
        /// Must contain at leas one element.
        /// </summary>
        public ClonePath(IEnumerable<ClonePathElement> path)
        {
            _elements = new List<ClonePathElement>(path);
        }

        private ClonePath(ClonePath parentPath, ClonePathElement childElement)
        {
            // A root child restarts the path, because a non-reentrant or clone-zero call resets
            // the context to the master instance.
            if (childElement.IsRootElement())
            {
                _elements = new List<ClonePathElement>{childElement};
                return;
            }
            _elements = new List<ClonePathElement>(parentPath._elements);
            _elements.Add(childElement);
        }

        /// <summary>
        /// Create child path based on the parent clone path and the called type
        /// </summary>
        public ClonePath CreateChildPath(ClonePathElement child)
        {
            return new ClonePath(this, child);
        }

        #region Equals, == and GetHashCode Overrides

        /// <inheritdoc />
        public bool Equals(ClonePath other)
        {
            // Any two paths whose tails are root elements count as equal, whatever their prefixes.
            // A null argument is treated as master.
            if (other.IsUsingMaster())
                return this.IsUsingMaster();
                
            return _elements.SequenceEqual(other._elements);
        }

        /// <summary> Checks for equality with potentially missing elements in path. Missing elements are assumed to be outermost, root level. </summary>
        /// <param name="clonePathElements"> The set element to compare agains the clone path. Missing elements are assumed to be outermost, root level. </param>
        public bool Equals(IEnumerable<ClonePathElement> clonePathElements)
        {
            // A master path also equals a null or empty sequence, or one ending in a root element.
            if (this.IsUsingMaster())
            {
                if (clonePathElements == null)
                    return true;
                if (!clonePathElements.Any())
                    return true;
                if (clonePathElements.Last().IsRootElement())
                    return true;
            }

            return _elements.SequenceEqual(clonePathElements);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ClonePath)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // Order-sensitive hash: with an element hash of 5 followed by 7, the result is
                // (5*397)^7. Paths that are equal through the master rule share one hash.
                if (this.IsUsingMaster())
                    return 0;
                var hashCode = 0;
                foreach (var element in _elements)
                {
                    hashCode = (hashCode * 397) ^ element.GetHashCode();
                }
                return hashCode;
            }
        }

        /// <inheritdoc />
        public static bool operator ==(ClonePath left, ClonePath right)
        {
            // A null left side is the master, so it equals any right side that is also master or
            // null.
            if (left is null)
                return right.IsUsingMaster();

            return left.Equals(right);
        }

        /// <summary> Checks for equality with potentially missing elements in path. Missing elements are assumed to be outermost, root level. </summary>
        public static bool operator ==(ClonePath left, IEnumerable<ClonePathElement> right)
        {
            if (left is null)
            {
                var elements = right?.ToList();
                return elements is null || elements.Count == 0 || elements.Last().IsRootElement();
            }

            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(ClonePath left, ClonePath right)
        {
            return !(left == right);
        }

        /// <summary> Checks for equality with potentially missing elements in path. Missing elements are assumed to be outermost, root level. </summary>
        public static bool operator !=(ClonePath left, IEnumerable<ClonePathElement> right)
        {
            return !(left == right);
        }

        #endregion == and equals overrides

        /// <summary>
        /// An ordered list of elements, starting at the head and ending at the tail.
        /// Tail element will be where the ClonePath is pointing to.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<ClonePathElement> Path
        {
            get
            {
                return _elements.AsReadOnly();
            }
        }

        /// <summary>
        /// Convenience property for the Master clone, which is represented by <c>null</c>.
        /// </summary>
        public static ClonePath Master
        {
            get { return null; }
        }

        /// <summary>
        /// Human readable format of the ClonePath as a string.  Currently intended for display and debug only.
        /// </summary>
        public override string ToString()
        {
            // Throws on an empty path; the first element gives only its envoy name, and later ones
            // are joined with ":>".
            var sb = new System.Text.StringBuilder(Path.First().Envoy.Name.Last);

            // Start index at 1 since the first element was already added.
            Path.Skip(1).ForEach(element => sb.AppendFormat(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized(":>{0}"), element.ToString()));
            return sb.ToString();
        }

        private string DebuggerDisplay
        {
            get
            {
                var stringToReturn = "ClonePath: ";
                var pathTail = Path.Last();
                // A stateless or stateful tail with clone number zero appends both "Master" and
                // its kind.
                if (pathTail.IsRootElement())
                    stringToReturn += "Master";
                if (pathTail is StatelessClonePathElement)
                    stringToReturn += string.Format(CultureInfo.CurrentCulture, "Stateless with {0} elements.", Path.Count);
                if (pathTail is StatefulClonePathElement)
                    stringToReturn += string.Format(CultureInfo.CurrentCulture, "Stateful with {0} elements.", Path.Count);
                return stringToReturn;
            }
        }
    }
}
