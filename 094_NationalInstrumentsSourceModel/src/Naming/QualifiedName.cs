using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.SourceModel.Naming
{
    /// <summary>
    /// Represents a qualified name in an application domain
    /// </summary>
    /// <remarks>
    /// A qualified name is a sequence of one or more names. A single
    /// name is referred to a leaf name. A sequence is referred to 
    /// as a branch name. It is convention to refer to a sequence as
    /// a branch of names. A qualified name that refers to no names
    /// in the hierarchy is referred to as being "Empty".  
    /// </remarks>
    [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = "It doesn't help")]
    public sealed class QualifiedName : IEquatable<QualifiedName>, IEquatable<string>
    {
        /// <summary>
        /// A identifier representing an empty string
        /// </summary>
        public static readonly QualifiedName Empty = new QualifiedName();

        /// <summary>
        /// A identifier representing the root of all names
        /// </summary>
        public static readonly QualifiedName Root = new QualifiedName(string.Empty);
        /// <summary>
        /// Null only for Empty. Root is a one-element array holding the empty string, and every
        /// other name has at least one element and is never that single empty string.
        /// </summary>
        private readonly string[] _identifiers;

        /// <summary>
        /// Used only to build Empty, which is told apart from Root by its null identifier array.
        /// </summary>
        private QualifiedName()
        {
            _identifiers = null;
        }
        
        /// <summary>
        /// Creates a new QualifiedName, and a defensive copy of the identifiers.
        /// </summary>
        /// <param name="identifiers">a comma seperated series of string to represent the individual identifiers</param>
        public QualifiedName(string[] identifiers) : this(identifiers, true) {}

        /// <summary>
        /// Creates a new QualifiedName, with optional defensive copy
        /// </summary>
        /// <param name="identifiers">a comma seperated series of string to represent the individual identifiers</param>
        /// <param name="copyIdentifiers">True to copy the identifiers, false to use the same array.</param>
        /// <remarks>
        /// This create method allows for an optimization when the caller can guarantee
        /// that the identifier array is not modifable by other parties.
        /// </remarks>
        public QualifiedName(string[] identifiers, bool copyIdentifiers)
        {
            if (identifiers == null) throw new ArgumentNullException("identifiers");
            if (identifiers.Length == 0) throw new ArgumentException("cannot be zero length", "identifiers");
            // A lone empty identifier is how Root is stored, so it is refused here to keep Root as
            // the only instance of that shape.
            if (identifiers.Length == 1 && string.IsNullOrEmpty(identifiers[0]))
                throw new ArgumentException("There can be only one Root QualifiedName", "identifiers");

            if (copyIdentifiers)
            {
                _identifiers = new string[identifiers.Length];
                identifiers.CopyTo(_identifiers, 0);
            }
            else
            {
                // Without a copy the name shares the caller's array, so later writes to that array
                // would change this name and its hash code.
                _identifiers = identifiers;
            }
        }
        
        /// <summary>
        /// Creates a new QualifiedName
        /// </summary>
        /// <param name="identifiers">an enumerable of string names to represent a name</param>
        public QualifiedName(IEnumerable<string> identifiers)
        {
            if (identifiers == null) throw new ArgumentNullException("identifiers");
            if (!identifiers.Any()) throw new ArgumentException("cannot be zero length", "identifiers");
            // Count and ElementAt walk the sequence again, so a lazy source is enumerated several
            // times and must give the same items each time.
            if (identifiers.Count() == 1 && string.IsNullOrEmpty(identifiers.ElementAt(0)))
                throw new ArgumentException("There can be only one Root QualifiedName", "identifiers");

            _identifiers = new string[identifiers.Count()];
            var i = 0;
            foreach (var name in identifiers)
            {
                _identifiers[i] = name;
                i++;
            }
        }

        /// <summary>
        /// Creates a new Qualified name given a single identifier this would be considered
        /// a leaf name
        /// </summary>
        /// <param name="identifier">the string representing a name</param>
        public QualifiedName(string identifier)
        {
            // During static setup Root is still null, which lets the Root field itself be built
            // with an empty identifier. After that any empty or null identifier throws.
            if (string.IsNullOrEmpty(identifier) && Root != null)
                throw new ArgumentException("Cannot create two root qualified identifiers", "identifier");

            _identifiers = new string[1];
            _identifiers[0] = identifier;
        }

        /// <summary>
        /// Determines if the qualified name is absolute. A qualified name that starts at the root and ends there is considered absolute.
        /// </summary>
        public bool IsAbsolute
        {
            get
            {
                if (_identifiers == null) return false;
                // Root is absolute. Any branch whose first identifier is empty, as Parse gives for
                // ":A", is also absolute.
                if (_identifiers.Length == 1 && string.IsNullOrEmpty(_identifiers[0])) return true;
                return string.IsNullOrEmpty(_identifiers[0]);
            }
        }

        /// <summary>
        /// Determines if a qualified name is a branch. Note that a qualified name that refers to the root is not considered a branch.
        /// </summary>
        public bool IsBranch
        {
            get
            {
                if (_identifiers == null) return false;
                return (_identifiers.Length > 1);
            }
        }

        /// <summary>
        /// Determines if the qualified name is a leaf.
        /// </summary>
        public bool IsLeaf
        {
            get
            {
                if (_identifiers == null) return false;
                return (_identifiers.Length == 1);
            }
        }

        /// <summary>
        /// Determines if the qualified name has a tail, that is a trailing portion of a branch.
        /// </summary>
        public bool HasTail
        {
            get
            {
                if (_identifiers == null) return false;
                return (_identifiers.Length > 1);
            }
        }

        /// <summary>
        /// Get first part of the qualified name
        /// </summary>
        /// <remarks>
        /// If the qualified name is a branch, this is the first identifier in the branch. 
        /// If the name is a leaf, this name is the same as the name. 
        /// If the name is Empty, this is an empty string.
        /// </remarks>
        public string Head
        {
            get
            {
                if (_identifiers == null) return string.Empty;
                return _identifiers[0];
            }
        }

        /// <summary>
        /// Gets the tail of the qualified name
        /// </summary>
        public QualifiedName Tail
        {
            get
            {
                // A leaf or Empty has no tail. For A:B:C the tail is B:C.
                if (_identifiers == null || _identifiers.Length < 2) return Empty;
                var identifiers = new string[_identifiers.Length - 1];
                Array.Copy(_identifiers, 1, identifiers, 0, _identifiers.Length - 1);
                return new QualifiedName(identifiers);
            }
        }

        /// <summary>
        /// Gets the branch of the qualified name
        /// </summary>
        public QualifiedName Branch
        {
            get
            {
                // For A:B:C the branch is A:B, and a leaf gives Empty rather than itself.
                if (_identifiers == null || _identifiers.Length < 2) return Empty;
                var tail = new string[_identifiers.Length - 1];
                Array.Copy(_identifiers, 0, tail, 0, _identifiers.Length - 1);
                // A two-part name that starts at the root, such as ":A", gives a one-element empty
                // array here, which is returned as the shared Root.
                if (tail.Length == 1 && string.IsNullOrEmpty(tail[0])) return Root;
                return new QualifiedName(tail);
            }
        }

        /// <summary>
        /// Gets the leaf of the qualified name
        /// </summary>
        public string Leaf
        {
            get
            {
                if (_identifiers == null) return string.Empty;
                return _identifiers[_identifiers.Length - 1];
            }
        }

        /// <summary>
        /// Makes the qualified name in a string that can be passed into Type.GetType or Activator.CreateInstance
        /// </summary>
        /// <param name="name">a qualified name, created by Qualify.  This cannot be Empty or Root.</param>
        /// <returns>a string that can be passed to Type.GetType or Activator.CreateInstance</returns>
        public static string MakeTypeName(QualifiedName name)
        {
            // Null, Empty and Root all give an empty ToString and so return null.
            if (name != null && !string.IsNullOrEmpty(name.ToString()))
            {
                string makeName = null;
                foreach (QualifiedName nameNode in name.Split())
                {
                    // Root parts are skipped, so ":A:B" becomes "A.B". Identifiers are joined
                    // unescaped.
                    if (!string.IsNullOrEmpty(nameNode.ToString()))
                    {
                        makeName = makeName + nameNode.ToString() + ".";
                    }
                }
                // Drops the trailing '.' that was added after the last part.
                makeName = makeName.Remove(makeName.Length - 1);
                return makeName;
            }
            return null;
        }

        /// <summary>
        /// Given a collection of qualified names, create a single name from them
        /// </summary>
        /// <param name="names">a collection of names</param>
        /// <returns>A qualified name that joins all collection into a single hierarchy</returns>
        public static QualifiedName Join(QualifiedName[] names)
        {
            if (names == null) throw new ArgumentNullException("names");
            if (names.Length == 0) return Empty;
            // Compares by value, so Root is returned only when it is the sole input.
            if (names.Length == 1 && names[0] == Root) return Root;

            // First we count the number of strings required
            var count = 0;
            for (var i = 0; i < names.Length; i++)
            {
                if (names[i] == null) throw new ArgumentException("One of the qualified names is null", "names");
                // Only Empty has null identifiers, so the message text does not match the check.
                // Root passes and is counted as one empty identifier.
                if (names[i]._identifiers == null) throw new ArgumentException("Cannot join roots", "names");
                count += names[i]._identifiers.Length;
            }

            // Next we build up the array of strings
            var resultIndex = 0;
            var result = new string[count];
            for (var i = 0; i < names.Length; i++)
            {
                for (int j = 0; j < names[i]._identifiers.Length; j++)
                {
                    // An empty identifier marks a root, and it may only appear as the very first
                    // identifier of the result. For example [Root, A] joins to ":A", but [A, Root]
                    // throws.
                    if (resultIndex > 0 && string.IsNullOrEmpty(names[i]._identifiers[j]))
                        throw new ArgumentException("Cannot join multiple roots", "names");
                }

                names[i]._identifiers.CopyTo(result, resultIndex);
                resultIndex += names[i]._identifiers.Length;
            }

            // The array is freshly built and private, so it is handed over without a copy.
            return new QualifiedName(result, false);
        }

        /// <summary>
        /// Splits a QualifiedName into a series of leaf names
        /// </summary>
        /// <returns>an enumerable collection of qualified names representing a leaf</returns>
        public IEnumerable<QualifiedName> Split()
        {
            if (_identifiers == null || _identifiers.Length == 1)
                return Enumerable.Repeat(this, 1);

            // Empty identifiers map back to Root, because the leaf constructor rejects an empty
            // string.
            return _identifiers.Select(i => string.IsNullOrEmpty(i) ? Root : new QualifiedName(i));
        }

        /// <summary>
        /// Creates a new name by combining this branch and a leaf
        /// </summary>
        /// <param name="leaf">a string denoting a leaf</param>
        /// <returns>a QualifiedName that combines this branch and the provided leaf</returns>
        public QualifiedName Combine(string leaf)
        {
            if (string.IsNullOrEmpty(leaf)) throw new ArgumentNullException("leaf");
            // Combining Empty with a leaf gives just that leaf. Root is not special-cased, so
            // Root.Combine("A") gives ":A".
            if (_identifiers == null) return new QualifiedName(leaf);

            var identifiers = new string[_identifiers.Length + 1];
            _identifiers.CopyTo(identifiers, 0);
            identifiers[_identifiers.Length] = leaf;

            return new QualifiedName(identifiers, false);
        }

        /// <summary>
        /// Converts a string into a qualified name
        /// </summary>
        /// <param name="text">a string representing a qualified name</param>
        /// <returns>the parsed qualified name</returns>
        /// <remarks>Format is &lt;Parent&gt;\:&lt;ChildName&gt;</remarks>
        public static QualifiedName Parse(string text)
        {
            // Null or empty text parses to Root, never to Empty.
            if (string.IsNullOrEmpty(text)) return Root;

            var list = new List<string>();
            var name = text.Trim();
            // Trim removes a space that was escaped with a trailing backslash, so one space is put
            // back. For example "A\ " stays "A\ " and parses to "A ".
            if (text[text.Length - 1] == ' ' && name.Length > 0 && name[name.Length - 1] == '\\')
                name = name + ' ';
            
            using (var sr = new StringReader(name))
            {
                var output = new StringBuilder();
                var first = true;

                while (true)
                {
                    var tmp = sr.Read();
                    
                    if (tmp == -1)
                    {
                        // A trailing ':' adds no empty last identifier, so "A:" parses to the leaf
                        // A.
                        if (output.Length > 0) list.Add(output.ToString());
                        break;
                    }

                    if ((char)tmp == ':')
                    {
                        // A ':' always ends an identifier, even an empty one. So ":A" starts with
                        // an empty root identifier and "A::B" keeps an empty middle part.
                        list.Add(output.ToString());
                        output = new StringBuilder();
                        first = true;
                        continue;
                    }

                    if ((char)tmp == '\\')
                    {
                        // An escape takes exactly one following character, and the backslash is
                        // not kept in the output.
                        tmp = sr.Peek();
                        if (tmp == -1)
                            throw new InvalidQualifiedNameException(string.Format(CultureInfo.CurrentCulture, "The identifier '{0}' should not end in '\\'", text));
                        // Only characters that could not appear unescaped in this position may be
                        // escaped, plus ':' and '\'. So "\A" is refused, but "\1" at the start is
                        // accepted.
                        if (IsEscapableChar(first, tmp))
                        {
                            tmp = sr.Read();
                            output.Append((char)tmp);
                        }
                        else
                        {
                            throw new InvalidQualifiedNameException(string.Format(CultureInfo.CurrentCulture, "The character '{0}' should not be escaped with '\\' in '{1}'.", (char)tmp, text));
                        }
                    }
                    else if (IsIdentifierChar(first, tmp))
                    {
                        output.Append((char)tmp);
                    }
                    else
                    {
                        throw new InvalidQualifiedNameException(string.Format(CultureInfo.CurrentCulture, "The character '{0}' should be escaped with '\\'. in '{1}'", (char)tmp, text));
                    }

                    // Also reached after an escaped character, so that character counts as the
                    // identifier's first.
                    first = false;
                }
            }

            // Text such as ":" gives a single empty identifier, which the array constructor throws
            // on as a second Root.
            return list.Count > 0 ? new QualifiedName(list.ToArray()) : Root;
        }

        /// <summary>
        /// Determines of the specified character is a valid identifier character.
        /// </summary>
        /// <param name="first">True if the character is the first character of the identifier.</param>
        /// <param name="c">The character to examine.</param>
        /// <returns>True if the character is valid, false if it is not.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        public static bool IsIdentifierChar(bool first, int c)
        {
            // Matches C#-like identifiers. The first character is a letter or '_', and later
            // characters may also be digits.
            return (first && (char.IsLetter((char)c) || (char)c == '_')) || (!first && (char.IsLetterOrDigit((char)c) || (char)c == '_'));
        }

        /// <summary>
        /// Determines of the specified character is a character that can be escaped in an identifier.
        /// </summary>
        /// <param name="first">True if the character is the first character of the identifier.</param>
        /// <param name="c">The character to examine.</param>
        /// <returns>True if the character is valid, false if it is not.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        public static bool IsEscapableChar(bool first, int c)
        {
            // This is the complement of IsIdentifierChar for the same position, with ':' and '\'
            // always allowed.
            return (first && !char.IsLetter((char)c) && c != '_') || (!first && (!char.IsLetterOrDigit((char)c) && c != '_')) || (c == ':' || c == '\\');
        }

        /// <summary>
        /// Returns a text representation of a qualified name
        /// </summary>
        /// <returns>A string that represents the qualified name</returns>
        public override string ToString()
        {
            // Empty and Root both print as an empty string, so ToString cannot tell them apart.
            if (_identifiers == null) return string.Empty;
            // Identifiers are printed raw. A ':' inside one makes the text parse back as a
            // different name, so ToEncodedString is used to round-trip.
            if (_identifiers.Length == 1) return _identifiers[0];

            var sb = new StringBuilder();
            sb.Append(_identifiers[0]);
            for (var i = 1; i < _identifiers.Length; i++)
            {
                sb.Append(':');
                sb.Append(_identifiers[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns a text representation of a qualified name that is properly esacped.
        /// </summary>
        /// <returns>A string that represents the qualified name</returns>
        public string ToEncodedString()
        {
            if (_identifiers == null) return string.Empty;
            if (_identifiers.Length == 1) return EncodeIdentifier(_identifiers[0]);

            var sb = new StringBuilder();
            sb.Append(EncodeIdentifier(_identifiers[0]));
            for (var i = 1; i < _identifiers.Length; i++)
            {
                sb.Append(':');
                sb.Append(EncodeIdentifier(_identifiers[i]));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Encodes an identifier, making sure that any unsafe code characters are properly escaped.
        /// </summary>
        /// <param name="identifier">The string to encode</param>
        /// <returns>The encoded identifier</returns>
        public static string EncodeIdentifier(string identifier)
        {
            var sb = new StringBuilder();
            bool first = true;
            // Throws on a null identifier. The rules mirror IsIdentifierChar, so Parse accepts
            // every escape produced here. For example "1a:b" encodes as "\1a\:b".
            foreach (var c in identifier)
            {
                if (first && (char.IsLetter(c) || c == '_'))
                {
                    sb.Append(c);
                }
                else if (!first && (char.IsLetterOrDigit(c) || c == '_'))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("\\");
                    sb.Append(c);
                }

                first = false;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Trim name from the start of the qualified name up to the end of the given name
        /// </summary>
        /// <param name="name">The name (or prefix name) to be trimmed</param>
        /// <param name="remainingTail">If true, the given-prefix name was removed from the qualified name, and the tail</param>
        /// <returns>True if the name was removed, false if the given name does not match a prefix of the qualified name</returns>
        public bool TryTrim(QualifiedName name, out QualifiedName remainingTail)
        {
            if (name == null) throw new ArgumentNullException("name");

            // A leaf, Root or Empty can never be trimmed.
            if (IsLeaf || _identifiers == null)
            {
                remainingTail = Empty;
                return false;
            }
            
            if (name._identifiers == null)
            {
                remainingTail = Empty;
                return false;
            }

            // The prefix must be strictly shorter, so trimming a whole name fails and never
            // returns Empty as a success.
            if (name._identifiers.Length >= _identifiers.Length)
            {
                remainingTail = Empty;
                return false;
            }

            // Walks both arrays from the start while they match with case-sensitive ordinal
            // equality. A mismatch ends the loop and falls through to false.
            for (int x = 0, y = 0; _identifiers[x].Equals(name._identifiers[y]); x++, y++)
            {
                // Cannot be reached when the prefix is shorter; it guards the index into
                // _identifiers.
                if ((x + 1) == _identifiers.Length)
                {
                    remainingTail = Empty;
                    return false;
                }
                if ((y + 1) == name._identifiers.Length)
                {
                    var size = (_identifiers.Length - (x + 1));
                    var tail = new string[size];
                    Array.Copy(_identifiers, x + 1, tail, 0, size);
                    // For A:B:C trimmed by A, the tail is B:C. A one-element remainder is stored
                    // as an array, not through the leaf constructor.
                    remainingTail = new QualifiedName(tail, false);
                    return true;
                }
            }
            remainingTail = Empty;
            return false;
        }

        /// <summary>
        /// Trim name from the end of the qualified name up to the end of the given name
        /// </summary>
        /// <param name="name">The name (or suffix name) to be trimmed</param>
        /// <param name="remainingBranch">If true, the given-suffix name was removed from the qualified name, and the branch</param>
        /// <returns>True if the name was removed, false if the given name does not match a suffix of the qualified name</returns>
        public bool TryTrimLeaf(QualifiedName name, out QualifiedName remainingBranch)
        {
            if (name == null) throw new ArgumentNullException("name");

            if (IsLeaf || _identifiers == null)
            {
                remainingBranch = Empty;
                return false;
            }

            if (name._identifiers == null)
            {
                remainingBranch = Empty;
                return false;
            }

            if (name._identifiers.Length >= _identifiers.Length)
            {
                remainingBranch = Empty;
                return false;
            }

            // Same matching as TryTrim, but walking both arrays from the end to match a suffix.
            for (int x = _identifiers.Length - 1, y = name._identifiers.Length - 1; _identifiers[x].Equals(name._identifiers[y]); x--, y--)
            {
                if (x == 0)
                {
                    remainingBranch = Empty;
                    return false;
                }
                if (y == 0)
                {
                    var size = x;
                    var tail = new string[size];
                    Array.Copy(_identifiers, 0, tail, 0, size);
                    // An absolute name such as ":A:B" trimmed by A:B leaves only the root
                    // identifier. That is returned as the shared Root, because the array
                    // constructor would throw on it.
                    if (tail.Length == 1 && string.IsNullOrEmpty(tail[0]))
                        remainingBranch = Root;
                    else
                        remainingBranch = new QualifiedName(tail, false);
                    return true;
                }
            }
            remainingBranch = Empty;
            return false;
        }

        /// <summary>
        /// Trim name from the start of this qualified name up to the end of the given-prefix name
        /// </summary>
        /// <param name="name">The name (or prefix name) to be trimmed</param>
        /// <returns>The QualifiedName without the given-prefix removed</returns>
        public QualifiedName Trim(QualifiedName name)
        {
            QualifiedName tail = null;
            if (!TryTrim(name, out tail))
            {
                throw new ArgumentException("Name cannot be trimmed from qualified name", "name");
            }
            return tail;
        }

		/// <summary>
		/// Enumerate the identifiers in this qualified name.
		/// </summary>
		public IEnumerable<string> Identifiers
		{
			get
			{
				// Empty yields nothing, while Root yields one empty string.
				if (_identifiers == null) yield break;
				foreach (var name in _identifiers)
				{
					yield return name;
				}
			}
		}

        /// <summary>
        /// Determines if two QualifiedNames are equivalent
        /// </summary>
        /// <param name="obj">another object to compare to</param>
        /// <returns>true if the obj is a QualifiedName and the QualifiedNames are equal</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override bool Equals(object obj)
        {
            if (obj is QualifiedName)
                return Equals((QualifiedName)obj);
            if (obj is string)
                return Equals((string)obj);

            // Any other type falls back to reference equality, so it is always false here.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines if two qualified names are equivalent using a culture-insensitive
        /// ordinal comparison.
        /// </summary>
        /// <param name="other">the other name to compare</param>
        /// <returns>true if the other name is equal to this one, false otherwise</returns>
        public bool Equals(QualifiedName other)
        {
            return TestEquality(other, StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines if two qualified names are equivalent using a culture-specific comparison.
        /// </summary>
        /// <param name="other">the other qualified name to compare</param>
        /// <param name="comparison">the type of comparison to use</param>
        /// <returns>true if the other name is equal to this one, false otherwise</returns>
        public bool TestEquality(QualifiedName other, StringComparison comparison)
        {
            if (other == null) return false;
            // Empty equals only Empty, and Root is never equal to Empty.
            if (_identifiers == null && other._identifiers == null) return true;
            if (_identifiers == null || other._identifiers == null) return false;

            if (other._identifiers.Length == _identifiers.Length)
            {
                for (var i = 0; i < _identifiers.Length; i++)
                {
                    if (!string.Equals(other._identifiers[i], _identifiers[i], comparison))
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if two qualified names are equivalent using a case sensitive comparison.
        /// </summary>
        /// <param name="other">the other name to compare</param>
        /// <returns>true if the other name is equal to this one, false otherwise</returns>
        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", Justification = "Empty is a valid string")]
        public bool Equals(string other)
        {
            if (_identifiers == null && string.IsNullOrEmpty(other)) return true;
            if (_identifiers == null && !string.IsNullOrEmpty(other)) return false;
            // Only a leaf or Root can equal a string, compared ordinally on the raw identifier.
            // Root equals "". For Empty the two earlier checks always return, so _identifiers is
            // never null here.
            return (_identifiers.Length == 1 && _identifiers[0].Equals(other));
        }

        /// <summary>
        /// Given a QualifiedName, this method returns an empty string if the name is null or Empty, and returns the string representation of the name otherwise.
        /// </summary>
        /// <remarks>
        /// This is a static method instead of an extension method because all NDLs targeting silverlight
        /// need to compile against a framework that supports extensions, and the Compact Framework does not support the use of extensions.
        /// </remarks>
        /// <param name="name">the name to test and return</param>
        /// <returns>an empty string, or the string representation of the name.</returns>
        public static string ToStringOrDefault(QualifiedName name)
        {
            if (name == null) return string.Empty;
            // Root also gives an empty string, through ToString.
            if (QualifiedName.Empty == name) return string.Empty;
            return name.ToString();
        }

        /// <summary>
        /// Provides a hashcode for this name. Note that hashcodes are not guarenteed to be unique, or distinct.
        /// </summary>
        /// <returns>the hashcode value</returns>
        public override int GetHashCode()
        {
            // Empty is a single instance, so the object hash is stable for it.
            if (_identifiers == null) return base.GetHashCode();
            if (_identifiers.Length == 1) return _identifiers[0].GetHashCode();

            var result = 0;
            int hashBitShiftAmount = 0;
            // Each level gets an equal slice of the 32 bits. For three parts that is 10 bits each.
            var bitsPerLevel = 32 / _identifiers.Length;
            var bitMask = GetBitMask(bitsPerLevel);
            if (_identifiers.Length % 2 == 0)
            {
                result = bitMask & _identifiers[0].GetHashCode();
            }
            else
            {
                // For an odd length this is the 32 bits left over after the equal slices. For
                // three parts it is 32 - 30 = 2 bits, and the shift offset becomes 2 - 10 = -8.
                var bitsInFirstLevel = 32 - (bitsPerLevel * _identifiers.Length);
                result = GetBitMask(bitsInFirstLevel) & _identifiers[0].GetHashCode();
                hashBitShiftAmount = bitsInFirstLevel - bitsPerLevel;
            }

            for (var i = 1; i < _identifiers.Length; i++)
            {
                // The negative offset for odd lengths still leaves shifts of 0 or more, since i
                // starts at 1. For three parts the shifts are 2 and 12. Past 32 parts bitsPerLevel
                // is 0, so only the first identifier counts.
                result |= (bitMask & _identifiers[i].GetHashCode()) << (i * bitsPerLevel + hashBitShiftAmount);
            }

            return result;
        }

        private static int GetBitMask(int bitSize)
        {
            // A 32-bit size gives uint.MaxValue, which is clamped to int.MaxValue and so drops the
            // sign bit.
            var temp = (uint)(Math.Pow(2, bitSize) - 1);
            var numeric = (int)(temp == uint.MaxValue ? int.MaxValue : temp);
            return numeric;
        }

        /// <summary>
        /// Determines if two objects are equal
        /// </summary>
        /// <param name="left">the left object</param>
        /// <param name="right">the right object</param>
        /// <returns>true if the objects are equal, and false otherwise</returns>
        public static bool operator ==(QualifiedName left, QualifiedName right)
        {
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;

            // Skips the element-by-element comparison when both sides are the same object.
            if (ReferenceEquals(left, right))
                return true;

            return left.Equals(right);
        }

        /// <summary>
        /// determines if two objects are not equal
        /// </summary>
        /// <param name="left">the left object</param>
        /// <param name="right">the right object</param>
        /// <returns>true if the objects are not equal, and false otherwise</returns>
        public static bool operator !=(QualifiedName left, QualifiedName right)
        {
            return !(left == right);
        }
    }
}
