using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Represents a path composed of a list of names
    /// </summary>
    public class PathData : IComparable
    {
        /// <summary>
        /// Default seperator for the path data
        /// </summary>
        public static readonly string DefaultPathDataSeparator = LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Cached joined string. Every method that changes the element list sets it back to null so
        /// ToString rebuilds it.
        /// </summary>
        private string _pathString;
        /// <summary>
        /// Applies only to the display of the last element. It is never part of ToString, equality
        /// or ordering.
        /// </summary>
        private string _displayName;
        private readonly IList<PathElement> _listElements;
        private string _separator;

        /// <summary>
        /// Gets/Sets the separator string used by the path
        /// </summary>
        public string Separator
        {
            get => _separator;
            set
            {
                _separator = value;
                _pathString = null;
            }
        }

        /// <summary>
        /// Gets the path elements.
        /// </summary>
        public IEnumerable<PathElement> Elements => _listElements;

        /// <summary>
        /// Gets the path element names.
        /// </summary>
        public IEnumerable<string> ElementNames => _listElements.Select(e => e.Name);

        /// <summary>
        /// Gets the number of element in the path
        /// </summary>
        public int ElementCount => _listElements.Count;

        /// <summary>
        /// Gets/Sets the last element in the path
        /// </summary>
        public PathElement Last
        {
            // Null for an empty path.
            get => _listElements.LastOrDefault();
            // This replaces the last element and never appends. On an empty path index 0 is out of
            // range, so setting throws.
            set => SetElement(Math.Max(0, ElementCount - 1), value);
        }

        /// <summary>
        /// Gets/Sets the display name of the last PathElement. If not set, the name of the last PathElement is used.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // On an empty path with no display name set, Last is null and this throws.
                return string.IsNullOrEmpty(_displayName) ? Last.Name : _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        /// <summary>
        /// Similar to <see cref="PathData(IEnumerable{PathElement}, string)"/> except it initializes the list of PathElement from a list of strings.
        /// </summary>
        /// <param name="elements">A list of strings to initialize the strings that comprise the path.</param>
        /// <param name="separator">
        /// The separator used in the string path, this separator is used by default for all transformations between string and PathData
        /// unless another separator is specified.
        /// </param>
        public PathData(IEnumerable<string> elements, string separator)
        {
            // Each name becomes an element without identifier, in a new list independent of the
            // source.
            _listElements = elements.Select(e => new PathElement(e)).ToList();
            Separator = separator;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="elements">The list of PathElement to create the path data out of</param>
        /// <param name="separator">
        /// The separator used in the string path, this separator is used by default for all transformations between string and PathData
        /// unless another separator is specified.
        /// </param>
        public PathData(IEnumerable<PathElement> elements, string separator)
        {
            // The list is copied but the PathElement instances are shared.
            _listElements = elements.ToList();
            Separator = separator;
        }

        /// <summary>
        /// Create a new path data object with a last name specified
        /// The default directory separator character will be used to separate the path elements
        /// </summary>
        /// <param name="lastName">
        /// The name to assign to the last name in the path - you can ignore this parameter and just specify
        /// the path data to be an empty path.
        /// </param>
        public PathData(string lastName)
            : this(DefaultPathDataSeparator, lastName)
        {
        }

        /// <summary>
        /// Create a new path data with a separator and a last name specified
        /// </summary>
        /// <param name="separator">The separator to use to separate path elements</param>
        /// <param name="lastName">The name to assign to the last name in the path</param>
        public PathData(string separator, string lastName)
        {
            _listElements = new List<PathElement>();
            // A null or empty name gives an empty path, the form IsEmpty compares against.
            if (!string.IsNullOrEmpty(lastName))
            {
                _listElements.Add(new PathElement(lastName));
            }
            Separator = separator;
        }

        /// <summary>
        /// Copy the given pathData, adding a new child element
        /// </summary>
        public PathData(PathData pathData, string lastName)
        {
            // The list is copied so appending here leaves the source path unchanged. The display
            // name is not copied.
            _listElements = pathData._listElements.ToList();

            if (!string.IsNullOrEmpty(lastName))
            {
                _listElements.Add(new PathElement(lastName));
            }
            Separator = pathData.Separator;
        }

        /// <summary>
        /// Adds a PathElement to the end of the list of elements
        /// </summary>
        /// <param name="element">Element to add</param>
        public void AddElement(PathElement element)
        {
            _listElements.Add(element);
            _pathString = null;
        }

        /// <summary>
        /// Adds a string element to the end of the list of elements
        /// </summary>
        /// <param name="elementName">Name of the element element to add</param>
        public void AddElement(string elementName)
        {
            _listElements.Add(new PathElement(elementName));
            _pathString = null;
        }

        /// <summary>
        /// Gets an Element from the PathData
        /// </summary>
        /// <param name="index">0 based index of the element</param>
        /// <returns>An Element</returns>
        public string GetElementName(int index)
        {
            return _listElements[index].Name;
        }

        /// <summary>
        /// Gets a copy of the PathData without its last element
        /// </summary>
        /// <returns>A copy of the PathData without its last element</returns>
        public virtual PathData GetParentPath()
        {
            PathData parentPath;
            if (ElementCount > 1)
            {
                // Reached only with two or more elements. The list is copied, then its last
                // element is dropped.
                parentPath = new PathData(_listElements, Separator);
                parentPath._listElements.RemoveAt(parentPath.ElementCount - 1);
            }
            else
            {
                // A path of zero or one element has an empty parent. That parent uses the default
                // separator, but Equals ignores separators, so it still equals any empty path.
                parentPath = new PathData(string.Empty);
            }

            return parentPath;
        }

        /// <summary>
        /// Sets an Element to the PathData. For list wires, this Element will be a
        /// list index.
        /// </summary>
        /// <param name="index">0 based index of the element</param>
        /// <param name="element">New element to replace at the specified index</param>
        public void SetElement(int index, PathElement element)
        {
            if (index < 0 || index >= _listElements.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            _listElements[index] = element;
            _pathString = null;
        }

        /// <summary>
        /// Sets an Element to the PathData. For list wires, this string will be a
        /// list index.
        /// </summary>
        /// <param name="index">0 based index of the element</param>
        /// <param name="elementName">New element name to replace at the specified index</param>
        public void SetElement(int index, string elementName)
        {
            if (index < 0 || index >= _listElements.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }

            // The identifier of the replaced element is kept, so renaming preserves its identity.
            var oldID = _listElements[index].Identifier;
            _listElements[index] = new PathElement(elementName, oldID);
            _pathString = null;
        }

        /// <summary>
        /// Returns the fully qualified path separated by the separator character.
        /// </summary>
        /// <returns>path string separated by the separator character</returns>
        public override string ToString()
        {
            if (_pathString == null)
            {
                // For example, elements a, b and c with ":" give "a:b:c". An empty path gives "".
                _pathString = string.Join(Separator, ElementNames);
            }
            return _pathString;
        }

        /// <summary>
        /// Overrides Equals
        /// </summary>
        /// <param name="obj">
        /// The value to compare.
        /// </param>
        /// <returns>
        /// Returns true if value is equal to this PathData
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as PathData;
            // Count is checked first, so a single element named "a:b" differs from elements "a"
            // and "b" joined by ":".
            var equal = other != null && ElementCount == other.ElementCount;
            if (equal)
            {
                // Names are compared case-insensitively through the joined text, so "A:b" equals
                // "a:B".
                equal = string.Equals(ToString(), other.ToString(), StringComparison.OrdinalIgnoreCase);
            }

            if (equal)
            {
                int i = 0;
                foreach (var element in _listElements)
                {
                    // The identifiers at each position must also match. Null matches only null.
                    equal = Equals(element.Identifier, other._listElements[i].Identifier);
                    if (!equal)
                    {
                        break;
                    }
                    ++i;
                }
            }
            return equal;
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 23 + ElementCount.GetHashCode();
            hash = hash * 23 + StringComparer.OrdinalIgnoreCase.GetHashCode(ToString());
            return hash;
        }

        /// <summary>
        /// Compares two <see cref="PathData"/> instances to determine their order in a sorted list.
        /// </summary>
        /// <param name="obj">The object to be compared</param>
        /// <returns>an integer that indicates whether this instance precedes, follows, or appears in the same position in the sort order as an object being compared. </returns>
        public virtual int CompareTo(object obj)
        {
            // Anything that is not a PathData, including null, ranks greater, so this path sorts
            // first.
            var retVal = -1;
            var other = obj as PathData;
            if (other != null)
            {
                retVal = 0;
                // i and j always move together. The loop stops at the first element that differs.
                for (int i = 0, j = 0; retVal == 0 && i < ElementCount && j < other.ElementCount; ++i, ++j)
                {
                    retVal = _listElements[i].CompareTo(other._listElements[j]);
                }
                if (retVal == 0)
                {
                    // When one path is a prefix of the other, the shorter sorts first. "a:b"
                    // against "a:b:c" gives 2 - 3 = -1.
                    retVal = ElementCount - other.ElementCount;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Determines whether the first object is the same as the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if both objects are equal; false, otherwise.</returns>
        public static bool operator ==(PathData first, PathData second)
        {
            // The reference check also makes two nulls equal.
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
        public static bool operator !=(PathData first, PathData second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Determines whether the first object is less than the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is less than the second object, otherwise false.</returns>
        public static bool operator <(PathData first, PathData second)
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
        public static bool operator >(PathData first, PathData second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Determines whether the first object is less than or equal to the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is less than or equal to the second object, otherwise false.</returns>
        public static bool operator <=(PathData first, PathData second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Determines whether the first object is greater than or equal to the second object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True, if the first object is greater than or equal to the second object, otherwise false.</returns>
        public static bool operator >=(PathData first, PathData second)
        {
            return first.CompareTo(second) >= 0;
        }
    }
}
