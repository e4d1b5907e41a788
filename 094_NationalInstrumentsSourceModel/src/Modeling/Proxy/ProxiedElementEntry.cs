/*
 * Mutable record that pairs a proxied object with its editing element, plus an id and a flag for
 * whether the entry came from a template. Equality and hashing use only the two elements, compared
 * with == on object, which is reference identity. Entries that differ only in Id or flag are
 * therefore equal.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "TODO", MessageId = "Proxied")]
    public sealed class ProxiedElementEntry
    {
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "TODO", MessageId = "Proxied")]
        public object ProxiedElement
        {
            get;
            set;
        }

        public object EditingElement
        {
            get;
            set;
        }

        public int Id
        {
            get;
            set;
        }

        public bool GeneratedFromTemplate
        {
            get;
            set;
        }

        public ProxiedElementEntry()
        {
            ProxiedElement = null;
            EditingElement = null;
            // -1 lies outside the ids the proxy code assigns from entry counts, which start at 0.
            Id = -1;
            GeneratedFromTemplate = false;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "TODO", MessageId = "proxied")]
        public ProxiedElementEntry(object proxiedElement, object editingElement, int id, bool generatedFromTemplate)
        {
            ProxiedElement = proxiedElement;
            EditingElement = editingElement;
            Id = id;
            GeneratedFromTemplate = generatedFromTemplate;
        }

        public bool Equals(ProxiedElementEntry other)
        {
            return other.ProxiedElement == ProxiedElement && other.EditingElement == EditingElement;
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override bool Equals(object obj)
        {
            if (obj is ProxiedElementEntry)
            {
                return Equals((ProxiedElementEntry)obj);
            }
            // Any other type falls back to object's reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hash uses only the element pair, as Equals does; both elements must be non-null here.
            return ProxiedElement.GetHashCode() ^ EditingElement.GetHashCode();
        }
    }
}
