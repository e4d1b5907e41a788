using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Defines an immutable structure for providing binding keywords that can be
    /// used for adding services to the binding context of an element.
    /// </summary>
    /// <remarks>
    /// Is serializable and XML serializable for use in project related serialization.
    /// Both forms store the expanded name "{namespace}localName", or "localName" when no namespace is specified.
    /// We chose this normalized format to enable forward proof serialization.
    /// </remarks>
    [Serializable]
    public struct BindingKeyword : IEquatable<BindingKeyword>, IComparable<BindingKeyword>, ISerializable, IXmlSerializable
    {
        /// <summary>
        /// Invariant: neither field is ever null after a constructor, Parse, ReadXml or the
        /// ISerializable path, and _localName never starts with '{'. A default(BindingKeyword) is
        /// the exception: both fields are null there, which is why the readers below still guard
        /// with ?? and IsNullOrEmpty.
        /// </summary>
        private string _localName;
        private string _namespaceName;

        /// <summary>
        /// Returns a new BindingKeyword that has interned this BindingKeyword's local and namespace names.
        /// </summary>
        /// <param name="keyword">Original BindingKeyword</param>
        /// <returns>New interned BindingKeyword</returns>
        public static BindingKeyword Intern(BindingKeyword keyword)
        {
            // string.Intern throws on null, so a default(BindingKeyword) with null fields can't be
            // interned. A keyword built by any constructor is fine.
            return new BindingKeyword(
                string.Intern(keyword.LocalName),
                string.Intern(keyword.NamespaceName));
        }

        /// <summary>
        /// Converts an enumerable list of expanded names to an enumerable list of binding keywords.
        /// </summary>
        /// <param name="keywords">Expanded names to convert.</param>
        /// <returns>An enumerable list of binding keywords.</returns>
        public static IEnumerable<BindingKeyword> ToBindingKeywords(IEnumerable<string> keywords)
        {
            // A null sequence gives an empty result, not an exception. Parsing is deferred, so a
            // bad entry only throws when the result is enumerated.
            if (keywords == null) { return Enumerable.Empty<BindingKeyword>(); }
            return keywords.Select(k => Parse(k));
        }

        /// <summary>
        /// Initializes a new instance of the BindingKeyword structure
        /// using the specified keyword name and an empty namespace name.
        /// </summary>
        /// <param name="name">
        /// The keyword name.  May be empty or null.
        /// If empty or null, <see cref="LocalName"/> is empty.
        /// </param>
        public BindingKeyword(string name) : this(name, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BindingKeyword structure.
        /// </summary>
        /// <param name="name">
        /// The local name of the keyword.
        /// May be empty or null.
        /// If empty or null, <see cref="LocalName"/> is empty.
        /// </param>
        /// <param name="namespaceName">
        /// The namespace name of the keyword.
        /// May be empty or null.
        /// If empty or null, <see cref="NamespaceName"/> is empty.
        /// </param>
        public BindingKeyword(string name, string namespaceName)
        {
            // Null is stored as empty, so null and "" keywords compare, hash and print alike.
            _localName = name ?? string.Empty;
            _namespaceName = namespaceName ?? string.Empty;

            // A leading '{' is reserved for the "{namespace}local" form. Allowing it here would
            // make ToString output that Parse reads back as a different keyword.
            if (!string.IsNullOrEmpty(_localName) && _localName[0] == '{')
            {
                throw new ArgumentException("keyword names can't start with '{'", nameof(name));
            }

            if (!string.IsNullOrEmpty(_namespaceName))
            {
                // Braces in the namespace would break the round trip. For example, namespace "a}b"
                // with local "c" would print "{a}b}c", which parses back as namespace "a" and
                // local "b}c".
                if (_namespaceName.Contains("{") || _namespaceName.Contains("}"))
                {
                    throw new ArgumentException("namespace names can't contain '{' or '}'", nameof(namespaceName));
                }
            }
        }

        /// <summary>
        /// Private constructor for <see cref="ISerializable"/> reconstruction.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        private BindingKeyword(SerializationInfo info, StreamingContext context)
        {
            // The payload is the single expanded-name string written by GetObjectData, so it goes
            // through the same Parse as the XML form.
            var serializedBindingKeyword = info.GetValue("Keyword", typeof(string)) as string;
            if (!string.IsNullOrEmpty(serializedBindingKeyword))
            {
                var binding = Parse(serializedBindingKeyword);
                _localName = binding.LocalName;
                _namespaceName = binding.NamespaceName;
            }
            else
            {
                _localName = string.Empty;
                _namespaceName = string.Empty;
            }
        }

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Keyword", ToString());
        }

        /// <summary>
        /// This method is reserved and should not be used.
        /// When implementing the IXmlSerializable interface,
        /// you should return null (Nothing in Visual Basic) from this method,
        /// and instead, if specifying a custom schema is required,
        /// apply the XmlSchemaProviderAttribute to the class.
        /// </summary>
        /// <returns>An XmlSchema that describes the XML representation of the object that is produced by the WriteXml method and consumed by the ReadXml method.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            // This consumes the whole element, including its end tag, which is what XmlSerializer
            // expects from ReadXml.
            var serializedBindingKeyword = reader.ReadElementContentAsString();
            if (!string.IsNullOrEmpty(serializedBindingKeyword))
            {
                var binding = Parse(serializedBindingKeyword);
                _localName = binding.LocalName;
                _namespaceName = binding.NamespaceName;
            }
            else
            {
                _localName = string.Empty;
                _namespaceName = string.Empty;
            }
        }

        /// <summary>
        /// When overridden in a derived class, converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Only text content is written; the enclosing element is written by the caller.
            writer.WriteString(ToString());
        }

        /// <summary>
        /// Gets an empty binding keyword.
        /// </summary>
        public static readonly BindingKeyword Empty = new BindingKeyword(string.Empty);

        /// <summary>
        /// Gets the keyword that the categories of the modes palette require (the items of a node's modes; 334's search
        /// settings leave them out of the quick-drop elements).
        /// </summary>
        public static readonly BindingKeyword Modes = new BindingKeyword("Modes");

        /// <summary>
        /// Gets the keyword of a diagram being edited (not running): the diagram edit controls add it to their menus'
        /// keywords, and the editors' context menu items ask for it (309's DiagramDocumentEditControl.EditingKeyword).
        /// </summary>
        public static readonly BindingKeyword Editing = new BindingKeyword("Editing");

        /// <summary>
        /// Gets the keyword's local name.
        /// </summary>
        public string LocalName => _localName;

        /// <summary>
        /// Gets the keyword's namespace name.
        /// </summary>
        public string NamespaceName => _namespaceName;

        /// <summary>
        /// Returns true if this instance does not contain a valid keyword.
        /// </summary>
        /// <returns>True if this instance does not contain a valid keyword.</returns>
        public bool IsEmpty()
        {
            // A keyword with only a namespace and no local name still counts as empty.
            return string.IsNullOrEmpty(LocalName);
        }

        /// <summary>
        /// Determines whether the current instance is greater than,
        /// less than, or the same as another instance.
        /// </summary>
        /// <param name="other">
        /// The specified instance.
        /// </param>
        /// <returns>
        /// -1 if this instance is less than the specified instance.
        /// 0 if this instance is equal to the specified instance.
        /// 1 if this instance is greater than the specified instance.
        /// </returns>
        public int CompareTo(BindingKeyword other)
        {
            // The namespace sorts first and the local name is the tie-break, both ordinal. For
            // example, "{a}z" comes before "{b}a", and "z" (no namespace) comes before "{a}a".
            var result = Compare(NamespaceName, other.NamespaceName);
            return result == 0 ? Compare(LocalName, other.LocalName) : result;
        }

        /// <summary>
        /// Compare first to second to determine their relative order.
        /// </summary>
        /// <param name="first">The first string to compare.</param>
        /// <param name="second">The second string to compare.</param>
        /// <returns>
        /// Zero if first == second.
        /// A negative value if first is before second.
        /// And a positive value if first is after second.
        /// </returns>
        /// <remarks>
        /// Strings that are empty or null are before all other strings.
        /// </remarks>
        private static int Compare(string first, string second)
        {
            // Null and empty are treated as equal here, so a default instance equals Empty.
            // Otherwise ordinal comparison puts null before any string.
            return (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(second))
                ? 0 : string.Compare(first, second, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns a string representation of this BindingKeyword.
        /// </summary>
        /// <returns>
        /// A string in the form "{namespace}name" or "name" -
        /// if NamespaceName is empty - that represents this keyword.
        /// </returns>
        /// <remarks>
        /// Will return an empty string if this instance is empty (see <see cref="IsEmpty()"/>).
        /// </remarks>
        public override string ToString()
        {
            string name = LocalName ?? string.Empty;
            if (string.IsNullOrEmpty(NamespaceName))
            {
                return name;
            }

            // "{{" and "}}" are escaped braces. Namespace "ns" with local "k" gives "{ns}k".
            return string.Format(
                CultureInfo.InvariantCulture,
                "{{{0}}}{1}",
                NamespaceName, name);
        }

        /// <summary>
        /// Parses an expanded name (format: {namespace}localName) and returns a
        /// <see cref="BindingKeyword"/> instance that represents the parsed result.
        /// </summary>
        /// <param name="value">
        /// The expanded name of the keyword to parse.
        /// In the form "{namespace}localName" or "localName".
        /// </param>
        /// <returns>
        /// A <see cref="BindingKeyword"/> that represents an expanded name.
        /// </returns>
        public static BindingKeyword Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new BindingKeyword(string.Empty);
            }

            var namespaceStartIndex = -1;
            // A namespace is recognised only when the value starts with '{'. "a{b}c" is taken
            // whole as a local name.
            if (value[0] == '{')
            {
                namespaceStartIndex = value.IndexOf('}');
            }

            string localName, namespaceName;
            // A leading '{' with no closing '}' falls through to here. The constructor then throws
            // because the local name starts with '{'.
            if (namespaceStartIndex < 0)
            {
                namespaceName = string.Empty;
                localName = value;
            }
            else
            {
                // For "{ns}k" the closing index is 3, giving namespace value[1..2] = "ns" and
                // local "k". "{}k" gives an empty namespace.
                namespaceName = value.Substring(1, namespaceStartIndex - 1);
                localName = value.Substring(namespaceStartIndex + 1);
            }

            return new BindingKeyword(localName, namespaceName);
        }

        /// <summary>
        /// Defines an implicit conversion from a <see cref="string"/> to
        /// a <see cref="BindingKeyword"/>.
        /// </summary>
        /// <param name="expandedName">The keyword name in the form "{namespace}localName" or "localName".</param>
        /// <returns>
        /// A <see cref="BindingKeyword"/> that represents an expanded name.
        /// </returns>
        public static implicit operator BindingKeyword(string expandedName)
        {
            // A null string converts to Empty rather than throwing.
            return Parse(expandedName);
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another instance of the same type.
        /// </summary>
        /// <param name="other">The specified instance.</param>
        /// <returns>
        /// True if the current instance represents the exact same reference, or contains the
        /// same values, as the specified instance. False if it does not.
        /// </returns>
        public bool Equals(BindingKeyword other)
        {
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another instance of the same type.
        /// </summary>
        /// <param name="obj">The specified object.</param>
        /// <returns>
        /// True if the current instance represents the exact same reference, or contains the
        /// same values, as the specified object or the keyword parsed from the specified string.
        /// False if the other object is null or neither a keyword nor a string, or does not have the same values.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is BindingKeyword)
            {
                return Equals((BindingKeyword)obj);
            }

            // A string is compared by its parsed form, so Equals("{ns}k") holds for the matching
            // keyword. This makes Equals asymmetric with string.Equals, so don't mix strings and
            // keywords in the same hash set.
            if (!(obj is string))
            {
                return false;
            }

            // A string that isn't a well-formed expanded name equals no keyword.
            try
            {
                return Equals(Parse(obj as string));
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the hash code for this binding keyword.
        /// </summary>
        /// <returns>
        /// The hash code for this binding keyword.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is ordinal to match CompareTo. A null field and an empty one hash alike, so
            // a default instance and Empty agree.
            return HashCodeHelper.CombineHashCodes(
                (LocalName ?? string.Empty).GetHashCode(),
                (NamespaceName ?? string.Empty).GetHashCode());
        }

        /// <summary>
        /// Test for equality between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true if equal; false otherwise.</returns>
        public static bool operator ==(BindingKeyword first, BindingKeyword second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Test for inequality between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true if unequal; false otherwise.</returns>
        public static bool operator !=(BindingKeyword first, BindingKeyword second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Test for before between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true when first compares less than second; false otherwise.</returns>
        public static bool operator <(BindingKeyword first, BindingKeyword second)
        {
            return first.CompareTo(second) < 0;
        }

        /// <summary>
        /// Test for after between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true when first compares greater than second; false otherwise.</returns>
        public static bool operator >(BindingKeyword first, BindingKeyword second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Test for before or equal between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true when first compares less than or equal to second; false otherwise.</returns>
        public static bool operator <=(BindingKeyword first, BindingKeyword second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Test for after or equal between two BindingKeyword structures.
        /// </summary>
        /// <param name="first">The first BindingKeyword structure to compare.</param>
        /// <param name="second">The second BindingKeyword structure to compare.</param>
        /// <returns>true when first compares greater than or equal to second; false otherwise.</returns>
        public static bool operator >=(BindingKeyword first, BindingKeyword second)
        {
            return first.CompareTo(second) >= 0;
        }

        /// <summary>
        /// Returns whether an object with the given keywords should bind to a service with the given keywords.
        /// The keywords are strings, which will be parsed into a BindingKeyword object.
        /// </summary>
        /// <returns>True iff the object should bind to the service.</returns>
        /// <remarks>
        /// Explicit match, required, excluding and binds to are all treated as hash tables for fast performance
        /// regardless of how many keywords are specified.
        /// </remarks>
        public static bool ShouldBind(
            IEnumerable<string> bindingKeywords,
            IEnumerable<string> requiredKeywords,
            IEnumerable<string> bindsToKeywords,
            IEnumerable<string> excludingKeywords)
        {
            return BindingKeyword.ShouldBind(
                BindingKeyword.ToBindingKeywords(bindingKeywords),
                BindingKeyword.ToBindingKeywords(requiredKeywords),
                BindingKeyword.ToBindingKeywords(bindsToKeywords),
                BindingKeyword.ToBindingKeywords(excludingKeywords));
        }

        /// <summary>
        /// Returns whether an object with the given keywords should bind to a service with the given keywords.
        /// </summary>
        /// <returns>True iff the object should bind to the service.</returns>
        /// <remarks>
        /// Explicit match, required, excluding and binds to are all treated as hash tables for fast performance
        /// regardless of how many keywords are specified.
        /// </remarks>
        public static bool ShouldBind(
            IEnumerable<BindingKeyword> bindingKeywords,
            IEnumerable<BindingKeyword> requiredKeywords,
            IEnumerable<BindingKeyword> bindsToKeywords,
            IEnumerable<BindingKeyword> excludingKeywords)
        {
            // A null set of element keywords is treated as empty. The set gives O(1) lookups for
            // each of the checks below.
            HashSet<BindingKeyword> bindingKeywordSet = new HashSet<BindingKeyword>(bindingKeywords ?? Enumerable.Empty<BindingKeyword>());

            // Check required
            if (requiredKeywords != null && !(ContainsAllRequired(bindingKeywordSet, requiredKeywords)))
            {
                return false;
            }

            // Check binds to (if any)
            if (bindsToKeywords != null && !(IntersectOrEmpty(bindingKeywordSet, bindsToKeywords)))
            {
                return false;
            }

            // Check excluding
            if (excludingKeywords != null && ContainsExcluded(bindingKeywordSet, excludingKeywords))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns whether an object with the given keywords should bind to a particular service.
        /// </summary>
        /// <returns>True iff the object should bind to the service.</returns>
        /// <remarks>
        /// Explicit match, required, excluding and binds to are all treated as hash tables for fast performance
        /// regardless of how many keywords are specified.
        /// </remarks>
        public static bool ShouldBind(IEnumerable<BindingKeyword> bindingKeywords, IBindableService service)
        {
            // service must not be null; it is dereferenced directly.
            return BindingKeyword.ShouldBind(bindingKeywords, service.RequiredKeywords, service.BindsToKeywords, service.ExcludedIfKeywords);
        }

        /// <summary>
        /// Returns whether an object with the given keywords should bind to something that binds to
        /// <paramref name="bindsToKeywords"/> (one keyword in common, or none given), with nothing required or excluded
        /// (390's distribution member content types match an item's keywords so).
        /// </summary>
        /// <returns>True iff the object should bind.</returns>
        public static bool ShouldBind(IEnumerable<BindingKeyword> bindingKeywords, IEnumerable<BindingKeyword> bindsToKeywords)
        {
            return BindingKeyword.ShouldBind(bindingKeywords, null, bindsToKeywords, null);
        }

        private static bool ContainsAllRequired(HashSet<BindingKeyword> bindingKeywords, IEnumerable<BindingKeyword> requiredKeywords)
        {
            return requiredKeywords.All(bindingKeywords.Contains);
        }

        private static bool IntersectOrEmpty(HashSet<BindingKeyword> bindingKeywords, IEnumerable<BindingKeyword> bindsToKeywords)
        {
            // This stays true only when bindsToKeywords yields nothing. That distinguishes "no
            // restriction" from "no match".
            bool emptyIntersect = true;
            foreach (var keyword in bindsToKeywords)
            {
                emptyIntersect = false;
                if (bindingKeywords.Contains(keyword))
                {
                    return true;
                }
            }

            return emptyIntersect;
        }

        private static bool ContainsExcluded(HashSet<BindingKeyword> bindingKeywords, IEnumerable<BindingKeyword> excludingKeywords)
        {
            return excludingKeywords.Any(bindingKeywords.Contains);
        }
    }
}
