using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    // Written new (declared in no part of this generation): the explorer item of an envoy that holds other items (a
    // component, a type definition), from the items of the later parts that derive from it and its item service,
    // ProjectItemContainerInfoDefaultService.

    /// <summary>
    /// An item of the project explorer that stands for an envoy holding other items: its children are the items under
    /// the envoy its service names (<see cref="ProjectItemContainerInfoDefaultService.ParentEnvoyForChildItems"/>); it
    /// observes its envoy (its name and file, its linked envoys) and offers the commands that add items under it.
    /// </summary>
    public class ProjectItemContainerViewModel : ProjectItemViewModel, IProjectItemContainerViewModel, IModelObserver
    {
        private Envoy _attachedEnvoy;

        /// <summary>Initializes a new instance of the <see cref="ProjectItemContainerViewModel"/> class.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="projectExplorerViewModel">The explorer.</param>
        public ProjectItemContainerViewModel(Envoy envoy, ProjectExplorerViewModel projectExplorerViewModel)
            : base(envoy, projectExplorerViewModel)
        {
            ProjectItemChildren.CollectionChanged += OnChildrenCollectionChanged;
            if (envoy != null)
            {
                AttachToEnvoy(envoy);
            }
        }

        /// <summary>Initializes a new instance of the <see cref="ProjectItemContainerViewModel"/> class with no envoy and
        /// no explorer (an item the design services make).</summary>
        protected ProjectItemContainerViewModel()
            : this((Envoy)null, null)
        {
        }

        /// <summary>Gets the container's container service, or null.</summary>
        private ProjectItemContainerInfoDefaultService ContainerInfoService => GetItemInfoService() as ProjectItemContainerInfoDefaultService;

        /// <inheritdoc />
        public override bool CanHaveChildren => GetItemInfoService()?.CanHaveChildren ?? true;

        /// <inheritdoc />
        public override bool CanAddChildren => !IsLocked && (GetItemInfoService()?.CanAddChildren ?? true);

        /// <inheritdoc />
        public override bool MightHaveChildren => ContainerInfoService?.MightHaveChildren ?? (ProjectItemChildren.Any() || base.MightHaveChildren);

        /// <summary>Gets the container as an item.</summary>
        public ProjectItemViewModel ProjectItemViewModel => this;

        /// <summary>Gets the folder that holds the container's links: the link folder under it, if any.</summary>
        public ProjectFolderItemViewModel LinksViewModel => ProjectItemChildren.OfType<ProjectFolderItemViewModel>().FirstOrDefault(folder => folder.IsLink);

        /// <summary>Brings the container's link items up to date.</summary>
        public void RegenerateLinkedItemsIfNecessary()
        {
            ProjectItemContainerHelpers.RegenerateLinkedItemsIfNecessary(this);
        }

        /// <summary>Expands the container; its service is told while an envoy whose file is not loaded is expanded.</summary>
        /// <param name="cancellation">Canceled when another expand starts.</param>
        /// <returns>Completes when the children are listed.</returns>
        public override async Task OnExpandedAsync(CancellationTokenSource cancellation)
        {
            var service = ContainerInfoService;
            if (service != null)
            {
                service.ExpandingUnloadedProjectItem = Envoy != null && Envoy.ReferenceDefinition == null;
            }
            try
            {
                await base.OnExpandedAsync(cancellation);
            }
            finally
            {
                if (service != null)
                {
                    service.ExpandingUnloadedProjectItem = false;
                }
            }
        }

        /// <summary>Gets whether a document of a type can be made under the container; every type can, unless the
        /// container says otherwise.</summary>
        /// <param name="documentTypeInfo">The document type.</param>
        /// <returns>Whether it can.</returns>
        public virtual bool AllowDocumentTypeInfo(IDocumentTypeInfo documentTypeInfo)
        {
            return documentTypeInfo != null;
        }

        /// <summary>Makes the command that adds an existing file under the selected item, or null when the container
        /// offers none of its own.</summary>
        /// <param name="selectedItemViewModel">The selected item.</param>
        /// <returns>The command, or null.</returns>
        protected internal virtual ShellCommandInstance CreateAddFileCommand(ProjectItemViewModel selectedItemViewModel)
        {
            return null;
        }

        /// <summary>Makes the command that adds a new folder under the selected item.</summary>
        /// <param name="selectedItemViewModel">The selected item.</param>
        /// <returns>The command, or null when the item takes no children.</returns>
        protected internal virtual ShellCommandInstance CreateFolderCommand(ProjectItemViewModel selectedItemViewModel)
        {
            if (selectedItemViewModel == null || !selectedItemViewModel.CanAddChildren)
            {
                return null;
            }
            return new ShellCommandInstance(ProjectExplorerCommands.NewFolderCommand, selectedItemViewModel)
            {
                Weight = ProjectExplorerCommands.AddFolderWeight
            };
        }

        /// <summary>Starts observing the envoy: its changes and the changes of its linked envoys.</summary>
        /// <param name="envoy">The envoy.</param>
        protected virtual void AttachToEnvoy(Envoy envoy)
        {
            if (envoy == null || envoy == _attachedEnvoy)
            {
                return;
            }
            DetachFromEnvoy();
            _attachedEnvoy = envoy;
            envoy.AddObserver(this);
            envoy.LinkedEnvoysChangedEvent += HandleLinkedEnvoyChanged;
        }

        /// <summary>Stops observing the envoy.</summary>
        protected virtual void DetachFromEnvoy()
        {
            var envoy = _attachedEnvoy;
            if (envoy == null)
            {
                return;
            }
            _attachedEnvoy = null;
            envoy.RemoveObserver(this);
            envoy.LinkedEnvoysChangedEvent -= HandleLinkedEnvoyChanged;
        }

        /// <summary>Called when the envoy's linked envoys change: the link items and the expander are brought up to date.</summary>
        /// <param name="sender">The envoy.</param>
        /// <param name="args">The change.</param>
        protected virtual void HandleLinkedEnvoyChanged(object sender, LinkedEnvoysChangedEventArgs args)
        {
            RegenerateLinkedItemsIfNecessary();
            NotifyPropertyChanged(nameof(MightHaveChildren));
            RefreshIcon();
        }

        /// <summary>Called when a property of the envoy changes: its name and its file path are shown again.</summary>
        /// <param name="modelElement">The element.</param>
        /// <param name="propertyName">The property.</param>
        /// <param name="transactionItem">The change.</param>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == nameof(SourceModel.Envoys.Envoy.Name))
            {
                RefreshDisplayName();
            }
            RefreshFullPath();
        }

        /// <inheritdoc />
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            NotifyPropertyChanged(nameof(MightHaveChildren));
        }

        /// <inheritdoc />
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            NotifyPropertyChanged(nameof(MightHaveChildren));
        }

        /// <inheritdoc />
        public virtual bool ModelDetached(Element modelElement)
        {
            if (modelElement != null && modelElement == _attachedEnvoy)
            {
                DetachFromEnvoy();
            }
            return false;
        }
    }
}
