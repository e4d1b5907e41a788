using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A name made of a sequence of identifiers, such as a namespace followed by a type name.
    /// </summary>
    [Serializable]
    public sealed class QualifiedName : IEquatable<QualifiedName>
    {
        public static readonly QualifiedName Empty = new QualifiedName(new string[0]);

        private readonly string[] _identifiers;

        public QualifiedName(params string[] identifiers)
        {
            _identifiers = (string[])identifiers.Clone();
        }

        public QualifiedName(IEnumerable<string> identifiers)
            : this(identifiers.ToArray())
        {
        }

        /// <summary>
        /// The text between two identifiers.
        /// </summary>
        private const string Separator = "::";

        public IEnumerable<string> Identifiers => _identifiers;

        public int NumberOfIdentifiers => _identifiers.Length;

        public bool IsEmpty => _identifiers.Length == 0;

        public bool IsSingle => _identifiers.Length == 1;

        /// <summary>
        /// A name that starts at the root, written with a leading separator: its first identifier is empty.
        /// </summary>
        public bool IsAbsolute => _identifiers.Length > 0 && _identifiers[0].Length == 0;

        /// <summary>
        /// The last identifier, such as the name of a type after its namespace.
        /// </summary>
        public string Last => _identifiers.Length == 0 ? string.Empty : _identifiers[_identifiers.Length - 1];

        /// <summary>
        /// The name without its last identifier, such as the namespace of a type.
        /// </summary>
        public QualifiedName BeginningSegment => new QualifiedName(_identifiers.Take(Math.Max(0, _identifiers.Length - 1)).ToArray());

        /// <summary>
        /// The name without its first identifier (the counterpart of <see cref="BeginningSegment"/>).
        /// </summary>
        public QualifiedName EndingSegment => new QualifiedName(_identifiers.Skip(Math.Min(1, _identifiers.Length)).ToArray());

        /// <summary>
        /// The first identifier, or an empty string.
        /// </summary>
        public string First => _identifiers.Length == 0 ? string.Empty : _identifiers[0];

        /// <summary>
        /// The name without the identifiers it shares at its beginning with another name.
        /// </summary>
        public QualifiedName TrimCommonBeginningSegment(QualifiedName other)
        {
            var common = 0;
            var otherIdentifiers = other?._identifiers ?? new string[0];
            while (common < _identifiers.Length && common < otherIdentifiers.Length && _identifiers[common] == otherIdentifiers[common])
            {
                ++common;
            }
            return RemoveIdentifiers(0, common);
        }

        /// <summary>
        /// The identifiers the name shares at its beginning with another name (the part <see cref="TrimCommonBeginningSegment"/>
        /// takes away).
        /// </summary>
        public QualifiedName GetCommonBeginningSegment(QualifiedName other)
        {
            var common = 0;
            var otherIdentifiers = other?._identifiers ?? new string[0];
            while (common < _identifiers.Length && common < otherIdentifiers.Length && _identifiers[common] == otherIdentifiers[common])
            {
                ++common;
            }
            return RemoveIdentifiers(common, _identifiers.Length - common);
        }

        /// <summary>
        /// The name's identifiers, each as a name of its own (a name of one identifier is itself).
        /// </summary>
        public IEnumerable<QualifiedName> Split()
        {
            return _identifiers.Length == 1 ? Enumerable.Repeat(this, 1) : _identifiers.Select(identifier => new QualifiedName(identifier));
        }

        /// <summary>
        /// Whether another name has the same identifiers, compared as <paramref name="comparison"/> says.
        /// </summary>
        public bool TestEquality(QualifiedName other, StringComparison comparison)
        {
            if (other == null || other._identifiers.Length != _identifiers.Length)
            {
                return false;
            }
            for (var i = 0; i < _identifiers.Length; ++i)
            {
                if (!string.Equals(_identifiers[i], other._identifiers[i], comparison))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The name relative to a basis (e.g. an envoy's absolute name relative to its target's): the name without the
        /// identifiers it shares at its beginning with the basis.
        /// </summary>
        public static QualifiedName MakeRelativeQualifiedName(QualifiedName basis, QualifiedName name)
        {
            return name.TrimCommonBeginningSegment(basis);
        }

        /// <summary>
        /// Whether the name's first identifiers are those of another name (a name begins with itself).
        /// </summary>
        public bool BeginsWith(QualifiedName beginning)
        {
            var beginningIdentifiers = beginning?._identifiers ?? new string[0];
            if (beginningIdentifiers.Length > _identifiers.Length)
            {
                return false;
            }
            for (var i = 0; i < beginningIdentifiers.Length; ++i)
            {
                if (_identifiers[i] != beginningIdentifiers[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the name's last identifiers are those of another name (a name ends with itself).
        /// </summary>
        public bool EndsWith(QualifiedName ending)
        {
            var endingIdentifiers = ending?._identifiers ?? new string[0];
            var offset = _identifiers.Length - endingIdentifiers.Length;
            if (offset < 0)
            {
                return false;
            }
            for (var i = 0; i < endingIdentifiers.Length; ++i)
            {
                if (_identifiers[offset + i] != endingIdentifiers[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The name without its first identifiers when they are those of a prefix (the name relative to the prefix).
        /// </summary>
        /// <param name="prefix">The identifiers the name must begin with.</param>
        /// <param name="rest">The name without them; null when the name doesn't begin with them.</param>
        /// <returns>Whether the name begins with the prefix.</returns>
        public bool TryTrimBeginningSegment(QualifiedName prefix, out QualifiedName rest)
        {
            rest = BeginsWith(prefix) ? RemoveIdentifiers(0, prefix?._identifiers.Length ?? 0) : null;
            return rest != null;
        }

        /// <summary>
        /// The count of identifiers the name shares at its end with another name, counted from the last.
        /// </summary>
        /// <param name="other">The other name.</param>
        /// <returns>The count.</returns>
        public int MatchFromLast(QualifiedName other)
        {
            var otherIdentifiers = other?._identifiers ?? new string[0];
            var count = 0;
            while (count < _identifiers.Length && count < otherIdentifiers.Length
                && _identifiers[_identifiers.Length - 1 - count] == otherIdentifiers[otherIdentifiers.Length - 1 - count])
            {
                ++count;
            }
            return count;
        }

        /// <summary>
        /// Whether the name is another name, or its ending identifiers (a type definition's relative name matches the
        /// absolute name a dependency holds).
        /// </summary>
        public bool MatchesAllOrEndingSegmentOf(QualifiedName other)
        {
            return other != null && !IsEmpty && other.EndsWith(this);
        }

        /// <summary>
        /// Whether the name is another name, or its beginning identifiers (the counterpart of
        /// <see cref="MatchesAllOrEndingSegmentOf"/>; the common model matches a base type dependency's target so).
        /// </summary>
        public bool MatchesAllOrBeginningSegmentOf(QualifiedName other)
        {
            return other != null && !IsEmpty && other.BeginsWith(this);
        }

        public QualifiedName Add(string identifier)
        {
            return new QualifiedName(_identifiers.Concat(new[] { identifier }).ToArray());
        }

        public static QualifiedName Join(QualifiedName first, QualifiedName second)
        {
            return new QualifiedName(first._identifiers.Concat(second._identifiers).ToArray());
        }

        /// <summary>
        /// Joins a target's name and a runtime name, removing the runtime name's first identifier: the owning
        /// component's runtime name, which stands in the target's place.
        /// </summary>
        public static QualifiedName JoinWhileRemoving(QualifiedName first, QualifiedName second)
        {
            return Join(first, second.IsEmpty ? second : second.RemoveIdentifiers(0, 1));
        }

        public QualifiedName RemoveIdentifiers(int index, int count)
        {
            var identifiers = _identifiers.ToList();
            identifiers.RemoveRange(index, count);
            return new QualifiedName(identifiers.ToArray());
        }

        public QualifiedName ReplaceIdentifier(string newIdentifier, int index)
        {
            var identifiers = (string[])_identifiers.Clone();
            identifiers[index] = newIdentifier;
            return new QualifiedName(identifiers);
        }

        /// <summary>
        /// A name that resolves upward through its enclosing scopes: a name has no resolve-up markers (the scopes that
        /// a name resolves upward through say so themselves), so this is the name itself.
        /// </summary>
        public static QualifiedName CreateAutomaticallyResolveUpQualifiedName(QualifiedName name)
        {
            return name;
        }

        /// <summary>
        /// A name has no resolve-up markers, so this is <see cref="Equals(QualifiedName)"/>.
        /// </summary>
        public bool EqualsIgnoreResolveUp(QualifiedName other)
        {
            return Equals(other);
        }

        /// <summary>
        /// The identifiers joined by the separator.
        /// </summary>
        public string ToUserVisibleString()
        {
            return string.Join(Separator, _identifiers);
        }

        public override string ToString()
        {
            return ToUserVisibleString();
        }

        /// <summary>
        /// The identifiers joined by the given separator (295's .NET palette ids and 351's class asset ids join them by ':').
        /// </summary>
        public string ToString(string separator)
        {
            return string.Join(separator, _identifiers);
        }

        /// <summary>
        /// The text <see cref="Parse"/> reads back: ':' and '\' in an identifier are escaped with '\'.
        /// </summary>
        public string ToEncodedString()
        {
            return string.Join(Separator, _identifiers.Select(identifier => identifier.Replace("\\", "\\\\").Replace(":", "\\:")));
        }

        /// <summary>
        /// The text that stays the same across sessions: <see cref="ToEncodedString"/>, which <see cref="Parse"/> reads back.
        /// </summary>
        public string ToSerializedString()
        {
            return ToEncodedString();
        }

        /// <summary>
        /// Reads a name written by <see cref="ToEncodedString"/>; empty text is <see cref="Empty"/>.
        /// </summary>
        /// <summary>
        /// Parses <paramref name="text"/>; an empty or null text does not parse and gives <see cref="Empty"/>.
        /// </summary>
        public static bool TryParse(string text, out QualifiedName result)
        {
            result = Parse(text);
            return !string.IsNullOrEmpty(text);
        }

        public static QualifiedName Parse(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return Empty;
            }
            var identifiers = new List<string>();
            var identifier = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    identifier.Append(text[++i]);
                }
                else if (string.CompareOrdinal(text, i, Separator, 0, Separator.Length) == 0)
                {
                    identifiers.Add(identifier.ToString());
                    identifier.Clear();
                    i += Separator.Length - 1;
                }
                else
                {
                    identifier.Append(text[i]);
                }
            }
            identifiers.Add(identifier.ToString());
            return new QualifiedName(identifiers.ToArray());
        }

        public bool Equals(QualifiedName other)
        {
            if (ReferenceEquals(other, null) || other._identifiers.Length != _identifiers.Length)
            {
                return false;
            }
            for (var i = 0; i < _identifiers.Length; i++)
            {
                if (!string.Equals(_identifiers[i], other._identifiers[i], StringComparison.Ordinal))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the names have the same identifiers, compared with or without case (the comparison tells a rename
        /// that changes only the case of a name by it).
        /// </summary>
        public bool Equals(QualifiedName other, bool ignoreCase)
        {
            if (ReferenceEquals(other, null) || other._identifiers.Length != _identifiers.Length)
            {
                return false;
            }
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (var i = 0; i < _identifiers.Length; i++)
            {
                if (!string.Equals(_identifiers[i], other._identifiers[i], comparison))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as QualifiedName);
        }

        public static bool operator ==(QualifiedName left, QualifiedName right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        public static bool operator !=(QualifiedName left, QualifiedName right)
        {
            return !(left == right);
        }

        public override int GetHashCode()
        {
            var hash = 17;
            foreach (var identifier in _identifiers)
            {
                hash = unchecked(hash * 31 + (identifier?.GetHashCode() ?? 0));
            }
            return hash;
        }
    }
}
