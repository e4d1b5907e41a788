using System;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a name element of a path.
    /// For example "C:\Folder\SubFolder" is composed of
    /// 3 Element{string}
    /// </summary>
    public class PathElement : IComparable
    {
        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <returns>String representing the PathData's name</returns>
        public string Name { get; private set; }

        /// <summary>
        /// Gets/Sets the element identifier
        /// </summary>
        public IComparable Identifier { get; internal set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the PathData</param>
        /// <param name="identifier">
        /// Allows a path element to represent an element that is externally identified by 
        /// an object, rather than by string name.
        /// Path elements representing the same element identified using objects must have the same
        /// identifier.
        /// </param>
        public PathElement(string name, IComparable identifier)
        {
            // The name may be null. Equals and GetHashCode both handle it.
            Name = name;
            Identifier = identifier;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the PathData</param>
        public PathElement(string name)
            : this(name, null)
        {
        }

        /// <summary>
        /// Returns a string that represents the PathData
        /// </summary>
        public override string ToString()
        {
            // For example, "r" with no identifier gives "r {}".
            return Name + " {" + Identifier + "}";
        }

        public override bool Equals(object obj)
        {
            var other = obj as PathElement;
            var retVal = other != null;
            if (retVal)
            {
                // Names match ordinally, ignoring case.
                retVal = string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            }

            if (retVal)
            {
                // object.Equals is used, so a null identifier matches only null.
                retVal = Equals(Identifier, other.Identifier);
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            // The name is hashed case-insensitively, in step with the name test in Equals.
            return HashCodeHelper.CombineHashCodes(Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name), Identifier?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Compare to operator for sorting PathData.  
        /// </summary>
        /// <param name="obj">PathData will be compared to the obj</param>
        /// <returns>1 if the object is greater than the comparer, 0 if equal, and -1 if less than.</returns>
        public int CompareTo(object obj)
        {
            var pathElement = obj as PathElement;
            if (pathElement is null)
            {
                // Anything that is not a PathElement, including null, ranks greater.
                return -1;
            }
            // Names are ordered by AlphanumericStringComparer, ignoring case under the invariant
            // culture. Equals instead compares names ordinally, ignoring case.
            var retVal = new AlphanumericStringComparer(StringComparison.InvariantCultureIgnoreCase).Compare(Name, pathElement.Name);

            if (retVal == 0)
            {
                // When names tie, a missing identifier sorts before a present one. Two present
                // identifiers use the identifier's own CompareTo.
                if (Identifier is null && pathElement.Identifier is null)
                {
                    return 0;
                }
                if (Identifier is null)
                {
                    return -1;
                }
                return pathElement.Identifier is null ? 1 : Identifier.CompareTo(pathElement.Identifier);
            }

            return retVal;
        }

        /// <summary>
        /// Determines whether the first object is the same as the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if both objects are equal; false, otherwise.</returns>
        public static bool operator ==(PathElement first, PathElement second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first is null || second is null)
            {
                return false;
            }
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the first object is not the same as the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if both objects are NOT equal; false, otherwise.</returns>
        public static bool operator !=(PathElement first, PathElement second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines whether the first object is less than the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is less than the second object, otherwise false.</returns>
        public static bool operator <(PathElement first, PathElement second)
        {
            // A null left operand throws.
            return first.CompareTo(second) < 0;
        }

        /// <summary>
        /// Determines whether the first object is greater than the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is greater than the second object, otherwise false.</returns>
        public static bool operator >(PathElement first, PathElement second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Determines whether the first object is less than or equal to the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is less than or equal to the second object, otherwise false.</returns>
        public static bool operator <=(PathElement first, PathElement second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Determines whether the first object is greater than or equal to the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is greater than or equal to the second object, otherwise false.</returns>
        public static bool operator >=(PathElement first, PathElement second)
        {
            return first.CompareTo(second) >= 0;
        }

    }
}
