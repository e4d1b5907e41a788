using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// What an envoy was when it was read (its identifier, names and kind), so that it can be used after the locks
    /// of its model are released. Two snapshots of one envoy are equal.
    /// </summary>
    public sealed class EnvoyInformation
    {
        private readonly QualifiedName _absoluteQualifiedName;

        /// <summary>Reads the envoy; a null envoy gives an empty snapshot.</summary>
        /// <param name="envoy">The envoy, or null.</param>
        public EnvoyInformation(Envoy envoy)
        {
            if (envoy == null)
            {
                Name = QualifiedName.Empty;
                _absoluteQualifiedName = QualifiedName.Empty;
                return;
            }
            Identifier = envoy.Identifier;
            Name = envoy.Name;
            ModelDefinitionType = envoy.ModelDefinitionType;
            OverridingModelDefinitionType = envoy.OverridingModelDefinitionType;
            IsScopingEnvoy = envoy.QueryService<IQualifiedScopeService>().Any();
            _absoluteQualifiedName = envoy.MakeAbsoluteQualifiedName();
        }

        /// <summary>Gets the envoy's identifier.</summary>
        public ContentId Identifier { get; }

        /// <summary>Gets the envoy's name.</summary>
        public QualifiedName Name { get; }

        /// <summary>Gets the envoy's model definition type.</summary>
        public BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the envoy's overriding model definition type.</summary>
        public BindingKeyword OverridingModelDefinitionType { get; }

        /// <summary>Gets whether the envoy scopes the names of the envoys under it (it has a qualified scope service).</summary>
        public bool IsScopingEnvoy { get; }

        /// <summary>Gets the envoy's absolute name (<see cref="Envoy.MakeAbsoluteQualifiedName"/>) as it was read.</summary>
        /// <returns>The name.</returns>
        public QualifiedName MakeAbsoluteQualifiedName() => _absoluteQualifiedName;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is EnvoyInformation other && Equals(Identifier, other.Identifier);

        /// <inheritdoc />
        public override int GetHashCode() => Identifier.GetHashCode();
    }
}
