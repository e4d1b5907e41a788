using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// A mini class to define an identifier to identify a NameScope.
    /// This identifier is point to an explicit namespace.
    /// </summary>
    internal class NamespaceNameScopeIdentifier : NameScopeIdentifier
    {
        private readonly QualifiedName _namespaceName;

        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceNameScopeIdentifier"/> class.
        /// </summary>
        /// <param name="namespaceName">QualifiedName of the namespace</param>
        public NamespaceNameScopeIdentifier(QualifiedName namespaceName)
        {
            _namespaceName = namespaceName;
        }

        /// <inheritdoc/>
        public override bool Equals(NameScopeIdentifier other)
        {
            var id = other as NamespaceNameScopeIdentifier;
            // Equal only to another namespace identifier with the same name, never to other
            // identifier kinds.
            return id != null && id._namespaceName == _namespaceName;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Hashing by the same name keeps hash codes consistent with Equals.
            return _namespaceName.GetHashCode();
        }
    }
}
