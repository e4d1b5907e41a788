/*
 * Extends PathData with a flag marking a path as a namespace, and folds that flag into equality,
 * hashing and ordering. Two paths are equal only when the base paths are equal and the flags
 * match, and the hash combines both so equal objects hash alike. CompareTo orders by the base path
 * first and uses the flag only to break ties, so a namespace sorts after a non-namespace with the
 * same elements.
 */
using NationalInstruments;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class ComponentPathData : PathData
    {
        public ComponentPathData(IEnumerable<string> elements, string separator, bool isNamespace)
            : base(elements, separator)
        {
            IsNamespace = isNamespace;
        }

        public ComponentPathData(PathData pathData, string lastName, bool isNamespace)
            : base(pathData, lastName)
        {
            IsNamespace = isNamespace;
        }

        public bool IsNamespace { get; }

        /// <summary>
        /// Returns 0 for equal flags, 1 when only this path is a namespace, and -1 when only
        /// comparee is.
        /// </summary>
        public int CompareNamespaces(ComponentPathData comparee)
        {
            if (IsNamespace == comparee.IsNamespace)
            {
                return 0;
            }
            if (IsNamespace)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        public override PathData GetParentPath()
        {
            var parentPath = base.GetParentPath();
            // Only a parent whose string form is empty is marked as not a namespace; every other
            // ancestor counts as one.
            var isNamespace = !string.IsNullOrEmpty(parentPath.ToString());
            return new ComponentPathData(parentPath, null, isNamespace);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ComponentPathData;
            if (other == null)
            {
                return false;
            }

            // A namespace and a non-namespace with the same elements are unequal, even though the
            // base comparison would match them.
            return IsNamespace == other.IsNamespace && base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), IsNamespace.GetHashCode());
        }

        public override int CompareTo(object obj)
        {
            var result = base.CompareTo(obj);

            if (result == 0)
            {
                var other = obj as ComponentPathData;
                if (other != null)
                {
                    // Adding to zero simply yields the flag comparison; an obj that is not a
                    // ComponentPathData keeps the base result.
                    result += CompareNamespaces(other);
                }
            }

            return result;
        }

        public static bool operator ==(ComponentPathData first, ComponentPathData second)
        {
            // Casting to object compares references without calling this operator again; two nulls
            // are equal, and exactly one null is not.
            if ((object)first == (object)second)
            {
                return true;
            }
            if (((object)first == null) || ((object)second == null))
            {
                return false;
            }

            return first.Equals(second);
        }

        public static bool operator !=(ComponentPathData first, ComponentPathData second)
        {
            return !(first == second);
        }

        /// <summary>
        /// The relational operators call CompareTo on first, so first must not be null.
        /// </summary>
        public static bool operator <(ComponentPathData first, ComponentPathData second)
        {
            return first.CompareTo(second) < 0;
        }

        public static bool operator >(ComponentPathData first, ComponentPathData second)
        {
            return first.CompareTo(second) > 0;
        }

        public static bool operator <=(ComponentPathData first, ComponentPathData second)
        {
            return first.CompareTo(second) <= 0;
        }

        public static bool operator >=(ComponentPathData first, ComponentPathData second)
        {
            return first.CompareTo(second) >= 0;
        }
    }
}
