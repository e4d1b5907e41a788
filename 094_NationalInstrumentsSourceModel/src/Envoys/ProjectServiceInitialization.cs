using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a class that provides services intended to be attached to a project
    /// </summary>
    /// <typeparam name="T">Type used by this factory</typeparam>
    public class ProjectServiceInitialization<T> : IProjectServiceInitialization
        where T : ProjectService, new()
    {
        /// <summary>
        /// Gets and sets the host used to compose the <see cref="NationalInstruments.SourceModel.Envoy"/>'s services
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Binds itself to an item.
        /// </summary>
        /// <param name="envoy">the item to bind</param>
        /// <returns>if the service needs to be bound to the item, then returns the service</returns>
        public IProjectService BindToProjectItem(Envoy envoy)
        {
            // A service is created only when VerifyBinding accepts the item; otherwise null is
            // returned and nothing is attached.
            if (VerifyBinding(envoy))
            {
                ProjectService a = CreateService();
                // Attach runs before the service is returned, so callers always get a service
                // whose AssociatedItem is set.
                a.Attach(envoy);
                return a;
            }
            else
                return null;
        }


        /// <summary>
        /// Creates a new project service to help the project item reacte to a ModelDefinition change
        /// </summary>
        /// <returns>a service</returns>
        protected virtual ProjectService CreateService()
        {
            // Instances come from the composition host rather than new T(), so the service's
            // imports are satisfied; Host must be imported before this is called.
            ProjectService a = (ProjectService)Host.CreateInstance<T>();
            return a;
        }

        /// <summary>
        /// Checks to see if this factory produces a <see cref="NationalInstruments.SourceModel.Envoys.ProjectService"/>
        /// that should be bound to the item.
        /// </summary>
        /// <param name="envoy">the item to check against</param>
        /// <returns>true if <see cref="NationalInstruments.SourceModel.Envoys.ProjectService"/> should be bound, otherwise false</returns>
        protected virtual bool VerifyBinding(Envoy envoy)
        {
            // By default every item gets a service; override to restrict binding.
            return true;
        }
    }
}
