using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A name made of a sequence of identifiers, such as a namespace followed by a type name.
    /// </summary>
    public sealed class QualifiedName : IEquatable<QualifiedName>
    {
        public static readonly QualifiedName Empty = new QualifiedName(new string[0]);

        private readonly string[] _identifiers;

        public QualifiedName(params string[] identifiers)
        {
            _identifiers = (string[])identifiers.Clone();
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

        public override bool Equals(object obj)
        {
            return Equals(obj as QualifiedName);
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
