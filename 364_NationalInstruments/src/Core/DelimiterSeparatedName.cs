/*
 * Splits a name into identifiers on the first known delimiter it contains, and lets callers count,
 * remove, replace and rejoin them. A name containing "::" is parsed into a QualifiedName that
 * every member then defers to. A name with no known delimiter becomes one identifier with an empty
 * delimiter. Delimiter, fixed in the constructor, decides which branch each member takes.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Core
{
    internal sealed class DelimiterSeparatedName
    {
        public static readonly IEnumerable<string> KnownDelimiters = new List<string> { "::" };
        private QualifiedName _qualifiedName;
        private List<string> _identifiers;

        public DelimiterSeparatedName(string fullNameSeparatedByDelimiter)
        {
            // Yields the first entry of KnownDelimiters found anywhere in the text, or null when
            // none occurs.
            Delimiter = KnownDelimiters.FirstOrDefault(fullNameSeparatedByDelimiter.Contains);
            if (Delimiter == null)
            {
                // Unknown name
                Identifiers = new List<string> { fullNameSeparatedByDelimiter };
                // Empty rather than null, so IsQualifiedName and ToUserVisibleString can use
                // Delimiter without a null check.
                Delimiter = string.Empty;
            }
            else
            {
                if (IsQualifiedName)
                {
                    var qualifiedName = QualifiedName.Parse(fullNameSeparatedByDelimiter);
                    _qualifiedName = qualifiedName;
                }
                else
                {
                    Identifiers = fullNameSeparatedByDelimiter.Split(Delimiter.ToCharArray()).ToList();
                }
            }
        }

        public List<string> Identifiers
        {
            get
            {
                // For a qualified name a new list is built on each get, so changes to it leave
                // this name as it is; otherwise the stored list itself is returned.
                return IsQualifiedName ? _qualifiedName.Identifiers.ToList() : _identifiers;
            }
            private set
            {
                _identifiers = value;
            }
        }

        private QualifiedName QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }

        public string Delimiter { get; }

        private bool IsQualifiedName
        {
            get
            {
                return Delimiter.Equals("::");
            }
        }

        public string ToUserVisibleString()
        {
            if (IsQualifiedName)
            {
                return QualifiedName.ToUserVisibleString();
            }
            
            var returnString = string.Empty;
            foreach (var id in Identifiers)
            {
                returnString = returnString + id + Delimiter;
            }
            // With an empty delimiter the concatenation is returned as is; otherwise the trailing
            // delimiter is trimmed, so identifiers a and b with "::" give "a::b::" and then
            // "a::b".
            return Delimiter.Length == 0 ? returnString : returnString.TrimEnd(Delimiter.ToCharArray());
        }

        public int NumberOfIdentifiers()
        {
            return IsQualifiedName ? QualifiedName.NumberOfIdentifiers : Identifiers.Count;
        }

        public void RemoveIdentifier(int identifierIndex)
        {
            if (IsQualifiedName)
            {
                // For qualified names the stored value is replaced and nothing further is needed.
                QualifiedName = QualifiedName.RemoveIdentifiers(identifierIndex, 1);
                return;
            }

            // Removes from the stored list that the getter returns, so later indexes shift down by
            // one.
            Identifiers.RemoveAt(identifierIndex);
        }

        public void ReplaceIdentifier(string newIdentifier, int identifierIndex)
        {
            if (IsQualifiedName)
            {
                QualifiedName = QualifiedName.ReplaceIdentifier(newIdentifier, identifierIndex);
            }

            Identifiers[identifierIndex] = newIdentifier;
        }
    }
}
