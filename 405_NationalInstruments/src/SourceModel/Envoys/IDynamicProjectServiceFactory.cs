using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a service that can create project services given a metadata view.
    /// </summary>
    public interface IDynamicProjectServiceFactory
    {
        /// <summary>
        /// Creates a new service given the metadata view of an existing service.
        /// </summary>
        /// <param name="envoy">The envoy to bind the service to.</param>
        Tuple<IProjectService, IProjectServiceMetadataView> CreateService<T>(Envoy envoy) where T : class;
    }

    /// <summary>
    /// Represents a project service that wants to be notified of the lifetime events of the envoy
    /// it is registered with.
    /// </summary>
    public interface IModelProjectService : IProjectService
    {
        /// <summary>
        /// Called after the model of the envoy the service is registered with is inflated and
        /// may not be locked.
        /// </summary>
        void ModelLoaded(Envoy envoy);

        /// <summary>
        /// Called before the model of the envoy the service is registered is going to be asked to save itself.
        /// </summary>
        void ModelClosing(Envoy envoy);

        /// <summary>
        /// Called after the model of the envoy the service is registered with has been asked to save itself.
        /// </summary>
        void ModelClosed(Envoy envoy);

        /// <summary>
        /// Called after the model of the envoy the service is registered with has saved successfully.
        /// </summary>
        System.Threading.Tasks.Task ModelSavedAsync(Envoy envoy);

        /// <summary>
        /// Called before the model of the envoy the service is registered with is about to save
        /// </summary>
        System.Threading.Tasks.Task ModelSavingAsync(Envoy envoy);
    }

    /// <summary>
    /// Represents an action that will be run after a service is fully attached to its envoy.
    /// </summary>
    public interface IPostAttachActions
    {
        /// <summary>
        /// Runs the actions registered by the service.
        /// </summary>
        void RunPostAttachActions();
    }

    /// <summary>
    /// Represents an item that can provide services to anothe class and manage storing
    /// information about acquiring those items.
    /// </summary>
    public interface IProjectService
    {
        /// <summary>
        /// Get the item to retrieve a service for.
        /// </summary>
        Envoy AssociatedItem { get; }

        /// <summary>
        /// Attach, or instantiate an arbitrary service.
        /// </summary>
        /// <param name="envoy">The item to use as a target.</param>
        void Attach(Envoy envoy);

        /// <summary>
        /// Detaching service. Invoked before detach is called.
        /// </summary>
        void Detaching();

        /// <summary>
        /// Detach the target item from the service by disposing it.
        /// </summary>
        void Detach();

        /// <summary>
        /// Called before the envoy is asked to save itself currently unless the envoy will perform save operations in disk and the service have any memory based state it needs to save.
        /// </summary>
        System.Threading.Tasks.Task OnProjectSaveAsync();

        /// <summary>
        /// Called before the envoy is closed currently unless the envoy closes the project and for project services in selective projects.
        /// </summary>
        void OnProjectClose();
    }

    /// <summary>
    /// Represents a service that matches a certain interface or type.
    /// </summary>
    public interface IProjectServiceFactory
    {
        /// <summary>
        /// Clone from an existing factory.
        /// </summary>
        IProjectServiceFactory Clone();

        /// <summary>
        /// Binds the service to the Envoy
        /// </summary>
        IProjectService BindToEnvoy(Envoy envoy);
    }

    /// <summary>
    /// View described metadata that defines how a service is to be provided to a client.
    /// </summary>
    [Preserve(AllMembers = true)]
    [MetadataViewImplementation(typeof(ProjectServiceMetadataView))]
    public interface IProjectServiceMetadataView : NationalInstruments.Core.IServiceProviderMetadataView, NationalInstruments.Core.IBindableService
    {
        /// <summary>
        /// Gets the interfaces provided by the service.
        /// </summary>
        [DefaultValue((string)null)]
        ISet<string> ProvidedInterface { get; }

        /// <summary>
        /// Gets whether the service binds immediately.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<bool> ImmediateBind { get; }

        /// <summary>
        /// Gets the model definition types the service binds to.
        /// </summary>
        [DefaultValue((string)null)]
        IEnumerable<NationalInstruments.Core.BindingKeyword> BindsToModelDefinitionType { get; }

        /// <summary>
        /// Gets whether the service uses keyword binding.
        /// </summary>
        [DefaultValue(true)]
        bool UsesKeywordBinding { get; }
    }
}
