namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A service bound to an envoy by its factory. The envoy attaches it when it binds, tells it when its definition loads
    /// and closes, and detaches it when the envoy goes away.
    /// </summary>
    public abstract class EnvoyService
    {
        /// <summary>
        /// Gets the envoy the service is attached to, or null.
        /// </summary>
        public Envoy AssociatedEnvoy { get; private set; }

        /// <summary>
        /// Gets whether the service is attached to no envoy (never attached, or detached from its envoy).
        /// </summary>
        public bool IsDetached => AssociatedEnvoy == null;

        /// <summary>
        /// Gets the envoy the service is attached to; null once it is detached.
        /// </summary>
        /// <returns>The envoy, or null.</returns>
        public Envoy GetAssociatedEnvoyIfAttached()
        {
            return IsDetached ? null : AssociatedEnvoy;
        }

        /// <summary>Gets the composition host of the associated envoy.</summary>
        public NationalInstruments.Composition.ICompositionHost Host => AssociatedEnvoy?.Host;

        /// <summary>Gets the project of the envoy the service is attached to, or null.</summary>
        public Project Project => AssociatedEnvoy?.Project;

        /// <summary>
        /// Attaches the service to its envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        public virtual void Attach(Envoy associatedEnvoy)
        {
            AssociatedEnvoy = associatedEnvoy;
            OnAttached(associatedEnvoy);
        }

        /// <summary>
        /// Tells the service that its envoy is being detached.
        /// </summary>
        public virtual void Detaching()
        {
            OnDetaching(AssociatedEnvoy);
        }

        /// <summary>
        /// Detaches the service from its envoy.
        /// </summary>
        public virtual void Detach()
        {
            var envoy = AssociatedEnvoy;
            OnDetach(envoy);
            AssociatedEnvoy = null;
        }

        /// <summary>
        /// Tells the service that its envoy's definition loaded.
        /// </summary>
        public void ModelLoaded()
        {
            OnModelLoaded(AssociatedEnvoy);
        }

        /// <summary>
        /// Tells the service that its envoy's definition is closing.
        /// </summary>
        public void ModelClosing()
        {
            OnModelClosing(AssociatedEnvoy);
        }

        /// <summary>
        /// Tells the service that its envoy's definition was closed (the envoy no longer holds it as its loaded definition).
        /// </summary>
        public void ModelClosed()
        {
            OnModelClosed(AssociatedEnvoy);
        }

        /// <summary>
        /// Tells the service that the project of its envoy is being saved, so that it saves what it holds in memory.
        /// </summary>
        /// <returns>The task of the save.</returns>
        public virtual System.Threading.Tasks.Task OnProjectSaveAsync()
        {
            return OnProjectSaveAsync(AssociatedEnvoy);
        }

        /// <summary>Called when the project of the envoy is being saved.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        /// <returns>The task of the save.</returns>
        protected virtual System.Threading.Tasks.Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Tells the service that its envoy's definition is about to be written to its storage.
        /// </summary>
        /// <returns>The task of the service's preparation.</returns>
        public System.Threading.Tasks.Task ModelSavingAsync()
        {
            return OnModelSavingAsync(AssociatedEnvoy);
        }

        /// <summary>Called before the envoy's definition is written to its storage (309's type definitions mark the envoy
        /// as being saved; 295's .NET interface brings its exported types up to date); does nothing by default.</summary>
        /// <param name="associatedEnvoy">The envoy whose file is written.</param>
        /// <returns>The task of the preparation.</returns>
        protected virtual System.Threading.Tasks.Task OnModelSavingAsync(Envoy associatedEnvoy)
        {
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Tells the service that its envoy's definition was saved.
        /// </summary>
        /// <returns>The task of the service's work.</returns>
        public System.Threading.Tasks.Task ModelSavedAsync()
        {
            return OnModelSavedAsync(AssociatedEnvoy);
        }

        /// <summary>
        /// Tells the service that the project of its envoy is closing.
        /// </summary>
        /// <returns>The task of the service's work.</returns>
        public System.Threading.Tasks.Task ProjectCloseAsync()
        {
            OnProjectClose(AssociatedEnvoy);
            return OnProjectCloseAsync(AssociatedEnvoy);
        }

        /// <summary>Called when the envoy's definition was saved.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        /// <returns>The task of the service's work.</returns>
        protected virtual System.Threading.Tasks.Task OnModelSavedAsync(Envoy associatedEnvoy)
        {
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>Called when the project of the envoy is closing, before <see cref="OnProjectCloseAsync"/> (the form the
        /// services that close synchronously override: 235's, 259's and 341's).</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnProjectClose(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the project of the envoy is closing.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        /// <returns>The task of the service's work.</returns>
        protected virtual System.Threading.Tasks.Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>Called when the service was attached.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnAttached(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the envoy is being detached.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnDetaching(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the service is detached.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnDetach(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the envoy's definition loaded.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnModelLoaded(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the envoy's definition is closing.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnModelClosing(Envoy associatedEnvoy)
        {
        }

        /// <summary>Called when the envoy's definition was closed.</summary>
        /// <param name="associatedEnvoy">The envoy.</param>
        protected virtual void OnModelClosed(Envoy associatedEnvoy)
        {
        }
    }
}
