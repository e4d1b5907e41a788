using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// MEF exportable base class for model services that require envoy awareness.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506: Avoid excessive class coupling.", Justification = "This is currently required because of the number of IProjectService classes we support.")]
    public abstract class ModelProjectService : ProjectService, IModelProjectService
    {
        /// <summary>
        /// Calls the <see cref="ModelLoaded"/>.
        /// </summary>
        /// <param name="envoy"></param>
        public virtual void ModelLoaded(Envoy envoy)
        {
            // The envoy overloads are public entry points that drop the envoy and forward to the
            // parameterless hooks, so subclasses can override either level.
            ModelLoaded();
        }

        /// <summary>
        /// Calls the <see cref="ModelClosing"/>.
        /// </summary>
        /// <param name="envoy"></param>
        public virtual void ModelClosing(Envoy envoy)
        {
            ModelClosing();
        }
        
        /// <summary>
        /// Calls the <see cref="ModelClosed"/>.
        /// </summary>
        /// <param name="envoy"></param>
        public virtual void ModelClosed(Envoy envoy)
        {
            ModelClosed();
        }

        /// <summary>
        /// Calls the <see cref="ModelSavedAsync"/>.
        /// </summary>
        /// <param name="envoy"></param>
        public virtual Task ModelSavedAsync(Envoy envoy)
        {
            // Overrides of the envoy overload should return a task rather than null, because
            // callers await the result.
            return ModelSavedAsync();
        }
        
        /// <summary>
        /// Calls the <see cref="ModelSavingAsync"/>.
        /// </summary>
        /// <param name="envoy"></param>
        public virtual Task ModelSavingAsync(Envoy envoy)
        {
            return ModelSavingAsync();
        }

        /// <summary>
        /// Called after the <see cref="Container"/> model has been loaded.
        /// </summary>
        protected virtual void ModelLoaded()
        {
        }

        /// <summary>
        /// Called before the <see cref="Container"/> model has been closed.
        /// </summary>
        protected virtual void ModelClosing()
        {
        }

        /// <summary>
        /// Called after the <see cref="Container"/> model has been closed.
        /// </summary>
        protected virtual void ModelClosed()
        {
        }

        /// <summary>
        /// Support asynchronous subscription to "ModelSaved" event to support awaiting saves.
        /// </summary>
        protected virtual Task ModelSavedAsync()
        {
            // should generally not return null.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Support asynchronous subscription to "ModelSaving" event to support awaiting saves.
        /// </summary>
        protected virtual Task ModelSavingAsync()
        {
            // should generally not return null.
            return AsyncHelpers.CompletedTask;
        }
    }
}
