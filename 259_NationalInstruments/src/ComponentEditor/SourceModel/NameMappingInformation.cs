/*
 * An immutable value holding one flag. Equals and GetHashCode depend only on that flag, and the
 * operators delegate to Equals, so any two instances with the same flag are equal. A default
 * instance has the flag false.
 */
namespace NationalInstruments.ComponentEditor.SourceModel
{
    public struct NameMappingInformation
    {
        public NameMappingInformation(bool matchAtNonGlobalNamespace) : this()
        {
            MatchAtNonGlobalNamespace = matchAtNonGlobalNamespace;
        }

        public bool MatchAtNonGlobalNamespace { get; }

        public override bool Equals(object obj)
        {
            // Null or any other type compares unequal, without throwing.
            if (!(obj is NameMappingInformation))
            {
                return false;
            }

            var ni = (NameMappingInformation)obj;

            return MatchAtNonGlobalNamespace == ni.MatchAtNonGlobalNamespace;
        }

        public override int GetHashCode()
        {
            return MatchAtNonGlobalNamespace.GetHashCode();
        }

        public static bool operator ==(NameMappingInformation left, NameMappingInformation right) { return left.Equals(right); }

        public static bool operator !=(NameMappingInformation left, NameMappingInformation right) { return !(left == right); }
    }
}
