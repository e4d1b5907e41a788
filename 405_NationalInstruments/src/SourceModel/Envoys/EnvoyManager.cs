using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The definition that owns the envoys of a project or of a nested scope.
    /// </summary>
    public class EnvoyManager : Definition
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the envoys of the manager's scope.</summary>
        public IEnumerable<Envoy> Envoys => Components.OfType<Envoy>();

        /// <summary>
        /// Adds an envoy to the manager's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void AddEnvoy(Envoy envoy)
        {
            AddComponent(envoy);
        }

        /// <summary>
        /// Removes an envoy from the manager's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it was in the scope.</returns>
        public bool RemoveEnvoy(Envoy envoy)
        {
            return RemoveComponent(envoy);
        }
    }
}
