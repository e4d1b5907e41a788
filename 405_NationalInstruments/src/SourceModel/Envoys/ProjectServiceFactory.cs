using NationalInstruments.Composition;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Creates a <see cref="IProjectService"/>
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public abstract class ProjectServiceFactory : IProjectServiceFactory, IEnvoyServiceFactory
    {
        /// <summary>
        /// Returns a <see cref="IProjectService"/> creating it if necessary.
        /// </summary>
        /// <returns>A <see cref="IProjectService"/></returns>
        /// <remarks>Does not check binding keywords, use the <see cref="BindToEnvoy"/>
        /// method for that.</remarks>
        protected abstract IProjectService CreateService();

        /// <summary>
        /// Filled in by MEF when the factory is composed; it is null before that.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns the instance of <see cref="IProjectServiceFactory"/>.
        /// </summary>
        /// <returns>An instance of <see cref="IProjectServiceFactory"/>.</returns>
        public virtual IProjectServiceFactory Clone()
        {
            // Factories are shared by default; override to hand out a separate instance.
            return this;
        }

        /// <summary>
        /// Returns a <see cref="IProjectService"/> creating it if necessary subject to 
        /// keyword filtering on the given <see cref="Envoy"/>.
        /// </summary>
        /// <returns>A <see cref="IProjectService"/></returns>
        public IProjectService BindToEnvoy(Envoy envoy)
        {
            // A factory that rejects the envoy yields null, not an exception.
            if (VerifyBinding(envoy))
            {
                return CreateService();
            }
            return null;
        }

        /// <inheritdoc />
        EnvoyService IEnvoyServiceFactory.BindToEnvoy(Envoy envoy)
        {
            // Project services are envoy services; a factory whose service is not one binds nothing.
            return BindToEnvoy(envoy) as EnvoyService;
        }

        /// <inheritdoc />
        IEnvoyServiceFactory IEnvoyServiceFactory.Clone()
        {
            return Clone() as IEnvoyServiceFactory;
        }

        /// <summary>
        /// Called to verify binding to the given <see cref="Envoy"/>.
        /// </summary>
        /// <param name="envoy">An <see cref="Envoy"/> which to verify binding to.</param>
        /// <returns>True if binding should be allowed, else False.</returns>
        protected virtual bool VerifyBinding(Envoy envoy)
        {
            return true;
        }
    }
}
