/*
 * Extends PathData with an IsNamespace flag that takes part in equality, hashing and ordering. Two
 * paths with the same elements but different flags are distinct. When the base comparison ties, a
 * namespace sorts after a non-namespace. A parent path counts as a namespace unless it is empty.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Design
{
    internal class ComponentPathData : PathData
    {
        public ComponentPathData(IEnumerable<string> elements, string separator, bool isNamespace)
            : base(elements, separator)
        {
            IsNamespace = isNamespace;
        }

        /// <summary>
        /// Clone a PathData, with a new last name
        /// </summary>
        /// <param name="lastName">This name will be the value of the last element in the path</param>
        public ComponentPathData(PathData pathData, string lastName, bool isNamespace)
            : base(pathData, lastName)
        {
            IsNamespace = isNamespace;
        }

        public bool IsNamespace { get; }

        /// <summary>
        /// Returns 0 for equal flags, 1 when only this is a namespace and -1 when only the comparee
        /// is, so namespaces sort last among otherwise equal paths.
        /// </summary>
        public int CompareNamespaces(ComponentPathData comparee)
        {
            if (IsNamespace == comparee.IsNamespace)
            {
                return 0;
            }

            return IsNamespace ? 1 : -1;
        }

        public override PathData GetParentPath()
        {
            var pathData = base.GetParentPath();
            // An empty parent string is the root, which is not treated as a namespace.
            bool isNamespace = !string.IsNullOrEmpty(pathData.ToString());
            return new ComponentPathData(pathData, null, isNamespace);
        }

        public override bool Equals(object obj)
        {
            ComponentPathData comparee = obj as ComponentPathData;
            // Requires the flags to match before the base element comparison runs.
            return comparee != null && IsNamespace == comparee.IsNamespace && base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), IsNamespace.GetHashCode());
        }

        public override int CompareTo(object obj)
        {
            var result = base.CompareTo(obj);
            if (result == 0
                && obj is ComponentPathData comparee)
            {
                // Because result is 0 here, this acts as an assignment that breaks the tie; a
                // non-ComponentPathData argument keeps the base result.
                result += CompareNamespaces(comparee);
            }
            return result;
        }

        public static bool operator ==(ComponentPathData first, ComponentPathData second)
        {
            if (first is null
                && second is null)
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (first is null || second is null)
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
        /// Unlike ==, these operators call CompareTo on the left operand, so a null left operand
        /// throws NullReferenceException.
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
