using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Immutable class representing path to a typedef type member from a property node terminal.
    /// Used to sort out terminal list.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Path is used to represent the entire data structure, while paths are representations of traversals to a particular element.")]
    [SuppressMessage("Style", "IDE0066:Convert switch statement to expression", Justification = "converting switch to expression makes code less readable")]
    [SuppressMessage("Style", "IDE0074:Use compound assignment", Justification = "Remove for Core3")]
    public sealed class PropertyPath : IEnumerable<PropertyPathElement>, IEquatable<PropertyPath>
    {
        /// <summary>
        /// Character that separates path elements.
        /// </summary>
        public static readonly string PathElementSeparator = ":";
        /// <summary>
        /// Holds the elements in order; the array is a private copy made by the constructor.
        /// </summary>
        private readonly PropertyPathElement[] _pathElements;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyPath"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "the underlying method checks the argument")]
        public PropertyPath(params string[] path) : this((IEnumerable<string>)path)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyPath"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "the underlying method checks the argument")]
        public PropertyPath(IEnumerable<string> path) :
            this(path.Select(s => new PropertyPathElement(ValriTor.Unset, s)))
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyPath"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "the underlying method checks the argument")]
        public PropertyPath(PropertyPath path) : this(path._pathElements.AsEnumerable())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyPath"/> class.
        /// </summary>
        /// <param name="path">The path as a sequence of <see cref="PropertyPathElement"/> instances.</param>
        public PropertyPath(IEnumerable<PropertyPathElement> path)
        {
            // ToArray copies the sequence, so later changes to the source do not reach this path.
            _pathElements = path.ToArray();
        }

        /// <summary>
        /// Gets the member display names.
        /// </summary>
        public IEnumerable<string> MemberDisplayNames
        {
            get
            {
                // Lazy projection; it re-reads the elements on every enumeration.
                return this.Select(element => element.MemberDisplayName);
            }
        }

        /// <summary>
        /// Gets the member names.
        /// </summary>
        public IEnumerable<string> MemberNames
        {
            get
            {
                return this.Select(element => element.MemberName);
            }
        }

        /// <summary>
        /// Returns textual representation of the <see cref="PropertyPath"/> instance.
        /// </summary>
        public override string ToString()
        {
            // Joins member names, not display names, with ':'; e.g. "a", "b" gives "a:b".
            return JoinStringsAsPath(MemberNames);
        }

        /// <summary>
        /// Splits the given string into the sequence of element strings that constitute a valid <see cref="PropertyPath"/>.
        /// </summary>
        /// <param name="path">The path string to convert.</param>
        /// <returns>The element strings of the path.</returns>
        public static IList<string> SplitStringAsPath(string path)
        {
            // StringSplitOptions.None keeps empty elements, so "a::b" yields three elements and
            // round-trips through JoinStringsAsPath.
            return path.Split(new[] { PathElementSeparator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Joins the given path element strings and returns a full path string.
        /// </summary>
        /// <param name="path">The path elements to convert.</param>
        /// <returns>A full path string formed by concatenating the elements in <paramref name="path"/>.</returns>
        public static string JoinStringsAsPath(IEnumerable<string> path)
        {
            return string.Join(PathElementSeparator, path);
        }

        #region IEnumerable Members

        /// <summary>
        /// Gets a strongly typed enumerator that allows users to walk through the
        /// properties in this optional properties element.
        /// </summary>
        /// <returns>The enumerator</returns>
        public IEnumerator<PropertyPathElement> GetEnumerator()
        {
            // AsEnumerable keeps callers from casting the enumerator source back to the array.
            return _pathElements.AsEnumerable().GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region ItemPath Members

        /// <summary>
        /// Gets the path element count 
        /// </summary>
        public int Count
        {
            get
            {
                return _pathElements.Length;
            }
        }

        /// <summary>
        /// Gets or sets PropertyPath element at specified index
        /// </summary>
        /// <param name="index">Index of the element to retrieve</param>
        /// <returns>Element at specified index</returns>
        public PropertyPathElement this[int index]
        {
            get { return _pathElements[index]; }
            // The setter writes into the shared array, so this path changes in place despite being
            // described as immutable.
            set { _pathElements[index] = value; }
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="other"/>.
        /// </summary>
        /// <param name="other">ItemPath to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public bool Equals(PropertyPath other)
        {
            // CAN'T DO THIS:
            // base.Equals() BECAUSE THIS METHOD IS USED BY OTHER METHODS ON THIS CLASS; Instead, type check is on the generic Equals().
            // ME.Equals() BECAUSE THAT RESULTS IN INFINITE RECURSION <== GOT BIT BY THIS BUG BEFORE WHEN IMPLEMENTING THE GENERIC Equals()
            return other != null && _pathElements.SequenceEqual(other._pathElements);
        }

        /// <summary>
        /// Returns <b>true</b> if this instance has the same value as <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The ItemPath instance to compare against.</param>
        /// <returns><b>true</b> if equal; <b>false</b> otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A non-PropertyPath or null becomes null and compares unequal.
            return Equals(obj as PropertyPath);
        }

        /// <summary>
        /// Returns a hash code for this boundary.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hashtable.</returns>
        public override int GetHashCode()
        {
            // Combines element hashes in order, matching the ordered SequenceEqual in Equals.
            return _pathElements == null ? 0 : HashCodeHelper.CombineHashCodes(0, _pathElements.AsEnumerable());
        }

        #endregion
    }

    /// <summary>
    /// Immutable class representing  a path element to a member of a typedef type
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Path is used to represent the entire data structure, while paths are representations of traversals to a particular element.")]
    public struct PropertyPathElement : IEquatable<PropertyPathElement>
    {
        private readonly ValriTor _member;
        private readonly ValriTorKind _memberKind;
        private readonly string _memberName;

        /// <summary>
        /// Gets or sets the DeclaringType.
        /// </summary>
        public ValriTor DeclaringType { get; set; }

        /// <summary>
        /// Gets the MemberKind.
        /// </summary>
        public ValriTorKind MemberKind
        {
            get { return _memberKind; }
        }

        /// <summary>
        /// Gets the MemberDisplayName.
        /// </summary>
        public string MemberDisplayName
        {
            get
            {
                // Only events declared on user-defined classes get the localized format; every
                // other member shows its plain name.
                if (NationalInstruments.DataTypes.PFTypes.IsUserDefinedClass(DeclaringType) && (MemberKind == ValriTorKind.Event))
                {
                    return string.Format(System.Globalization.CultureInfo.CurrentCulture, NationalInstruments.Compiler.Resources.LocalizedStrings.DataMemberPropertyItemFormat, MemberName);
                }
                return MemberName;
            }
        }

        /// <summary>
        /// Gets whether the MemberKind is known
        /// </summary>
        public bool IsMemberKindKnown
        {
            get { return MemberKind != ValriTorKind.Unknown; }
        }

        /// <summary>
        /// Gets the MemberName.
        /// </summary>
        public string MemberName
        {
            get
            {
                // When a member type is present its user-defined name wins over any stored name
                // string.
                return HasMember ? _member.GetUserDefinedName() : _memberName;
            }
        }
            
        /// <summary>
        /// Gets the Member.
        /// </summary>
        public ValriTor Member
        {
            get { return _member; }
        }

        /// <summary>
        /// Gets whether we have the member reference (the member is needed when generating property items)
        /// </summary>
        public bool HasMember
        {
            // An element built from a name only has an unset member and must not be used where the
            // member type is needed.
            get { return !_member.IsUnset(); }
        }

        /// <summary>
        /// Creates a PropertyPathElement with a specified member ValriTor. The MemberKind will be set
        /// to the passed-in member's ValriTorKind.
        /// </summary>
        /// <param name="declaringType">The declaring type.</param>
        /// <param name="member">The member.</param>
        public PropertyPathElement(ValriTor declaringType, ValriTor member)
            :this()
        {
            DeclaringType = declaringType;
            _member = member;
            // Kind is derived from the member, so it cannot disagree with it.
            _memberKind = _member.GetKind();
        }

        /// <summary>
        /// Creates a PropertyPathElement that only has a member name.
        /// </summary>
        /// <param name="declaringType">The declaring type.</param>
        /// <param name="memberName">Name of the member.</param>
        public PropertyPathElement(ValriTor declaringType, string memberName)
            : this()
        {
            DeclaringType = declaringType;
            _memberName = memberName;
        }

        /// <summary>
        /// Creates a PropertyPathElement that only has a member name and kind.
        /// </summary>
        /// <param name="declaringType">The declaring type.</param>
        /// <param name="memberName">Name of the member.</param>
        /// <param name="kind">The member's kind</param>
        public PropertyPathElement(ValriTor declaringType, string memberName, ValriTorKind kind)
            : this()
        {
            DeclaringType = declaringType;
            _memberName = memberName;
            _memberKind = kind;
        }
            
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyPathElement"/> class.
        /// </summary>
        /// <param name="declaringType">Type of the declaring.</param>
        /// <param name="member">The member.</param>
        /// <param name="memberName">Name of the member.</param>
        /// <param name="memberKind">Kind of the member.</param>
        public PropertyPathElement(ValriTor declaringType, ValriTor member, string memberName, ValriTorKind memberKind)
        {
            DeclaringType = declaringType;
            _member = member;
            _memberName = memberName;
            _memberKind = memberKind;
        }

        #region IEquatable Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(PropertyPathElement other)
        {
            // Member type itself is not compared, so a named element equals a member-built one
            // with the same name, kind and declaring type.
            return string.Equals(MemberName, other.MemberName) 
                && MemberKind.Equals(other.MemberKind) 
                && DeclaringType.Equals(other.DeclaringType);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Boxed nulls and other types are unequal.
            return obj == null ? false : obj is PropertyPathElement && this.Equals((PropertyPathElement)obj);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="element1">The first element.</param>
        /// <param name="element2">The second element.</param>
        /// <returns><c>true</c> if the elements are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(PropertyPathElement element1, PropertyPathElement element2)
        {
            return element1.Equals(element2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="element1">The first element.</param>
        /// <param name="element2">The second element.</param>
        /// <returns><c>true</c> if the elements differ; otherwise, <c>false</c>.</returns>
        public static bool operator !=(PropertyPathElement element1, PropertyPathElement element2)
        {
            return !element1.Equals(element2);
        }

        #endregion
    }
}
