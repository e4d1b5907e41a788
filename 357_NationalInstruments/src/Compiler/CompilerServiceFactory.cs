using System.Collections.Concurrent;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using System.Runtime.Versioning;
using Foundation;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Abstraction of envoy service factory for compiler services.
    /// </summary>
    [Preserve(AllMembers = true)]
    public abstract class CompilerServiceFactory : IEnvoyServiceFactory
    {
        /// <summary>
        /// The composition host supplies this when the factory is created through composition;
        /// until then it is null.
        /// </summary>
        [Import]
        protected ICompositionHost Host { get; set; }

        /// <summary>
        /// Create the compiler service.
        /// </summary>
        /// <returns>Created compiler service or null.</returns>
        protected abstract CompilerService CreateCompilerService();

        /// <inheritdoc/>
        public EnvoyService BindToEnvoy(Envoy envoy)
        {
            // A null result means no service is attached to this envoy.
            return VerifyBinding(envoy) ? CreateService(envoy) : null;
        }

        /// <inheritdoc/>
        public IEnvoyServiceFactory Clone()
        {
            // The same instance is returned, so every clone shares state, including the imported
            // Host.
            return this;
        }

        /// <summary>
        /// Verifies the service can be bound to a given envoy.
        /// </summary>
        /// <param name="envoy">Envoy to bind.</param>
        /// <returns>Value indicating if service can be added to given envoy.</returns>
        protected virtual bool VerifyBinding(Envoy envoy)
        {
            // Derived factories may narrow or widen this; by default binding needs an inherited
            // target compiler service.
            return IsOwnedByCompilingTarget(envoy);
        }

        /// <summary>
        /// Determines if a given envoy is owned by a compiling target.
        /// </summary>
        private static bool IsOwnedByCompilingTarget(Envoy envoy)
        {
            // The query reaches up the envoy's owners, so a service on an enclosing target is
            // enough.
            return envoy.QueryInheritedService<ITargetCompilerServices>().Any();
        }

        /// <summary>
        /// Creates an envoy service for this factory.
        /// </summary>
        /// <returns>Created envoy service.</returns>
        private EnvoyService CreateService(Envoy envoy)
        {
            // The registry hands back the existing service for an envoy, so repeated binding never
            // creates a second one.
            return CompilerServiceRegistry.GetOrAdd(envoy, CreateCompilerService, GetType());
        }
    }
}
