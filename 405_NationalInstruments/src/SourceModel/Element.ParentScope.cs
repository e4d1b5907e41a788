using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel
{
    // Written new: the scope an element's names are resolved in, which the qualified sources of the model's
    // common layer (literals, data items) and terminals use; the dependency contents and visual models give the same,
    // the envoys and definitions their services' scope.
    public abstract partial class Element
    {
        /// <summary>
        /// Gets the qualified scope of the element: the target scope of the envoy its definition is referenced by when that
        /// envoy scopes a target (a build specification's references resolve in it), else its services' scope; null when
        /// it is in none.
        /// </summary>
        public IQualifiedScope ParentScope => GetElementScope();

        /// <summary>Gets the scope the element's names resolve in (see <see cref="ParentScope"/>).</summary>
        /// <returns>The scope, or null.</returns>
        internal IQualifiedScope GetElementScope()
        {
            var services = ElementServices;
            var targetScope = services?.ReferencingEnvoy.GetTargetScopeService();
            return targetScope != null ? targetScope.Scope : services?.Scope;
        }
    }
}
