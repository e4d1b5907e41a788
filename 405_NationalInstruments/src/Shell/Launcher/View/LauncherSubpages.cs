using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell.Launcher.View
{
    // Written new (declared in no part): the launcher's subpage and leaf plug-ins, from 341's subpage factory, page and
    // leaf view models and the export caches of 206 and 342 (contract SubpageFactory with TopLevelPageIdentifier and
    // Weight; contract ILeafFactory with PageIdentifier and Weight 0.5).

    /// <summary>The metadata of an exported <see cref="SubpageFactory"/>.</summary>
    public interface ISubpageFactoryMetadata
    {
        /// <summary>Gets the identifier of the top-level page the subpage shows in.</summary>
        string TopLevelPageIdentifier { get; }

        /// <summary>Gets the weight that orders the subpages of a page.</summary>
        double Weight { get; }
    }

    /// <summary>Exports a <see cref="SubpageFactory"/> for a top-level launcher page.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportSubpageFactoryAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportSubpageFactoryAttribute"/> class.</summary>
        /// <param name="topLevelPageIdentifier">The identifier of the top-level page the subpage shows in.</param>
        /// <param name="weight">The weight that orders the subpages of the page.</param>
        public ExportSubpageFactoryAttribute(string topLevelPageIdentifier, double weight)
            : base(typeof(SubpageFactory))
        {
            TopLevelPageIdentifier = topLevelPageIdentifier;
            Weight = weight;
        }

        /// <summary>Gets the identifier of the top-level page the subpage shows in.</summary>
        public string TopLevelPageIdentifier { get; }

        /// <summary>Gets the weight that orders the subpages of a page.</summary>
        public double Weight { get; }
    }

    /// <summary>Makes a subpage of a top-level launcher page: its view and the model it shows.</summary>
    public abstract class SubpageFactory
    {
        /// <summary>Gets or sets the composition host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the identifier of the subpage.</summary>
        public abstract Guid Identifier { get; }

        /// <summary>Gets the text of the subpage's tab.</summary>
        public abstract string NavigationText { get; }

        /// <summary>Gets the model of the subpage.</summary>
        public abstract ILauncherPageModel Model { get; }

        /// <summary>Creates the view of the subpage.</summary>
        public abstract PlatformVisual CreateView();

        /// <summary>Creates the control a top-level page shows for the subpage (its view).</summary>
        public virtual ILauncherPageControl CreateSubpageControl()
        {
            return CreateView().Visual as ILauncherPageControl;
        }

        /// <summary>Gets the subpage factories exported for a top-level page, in the order of their weights.</summary>
        public static IEnumerable<Lazy<SubpageFactory, ISubpageFactoryMetadata>> GetSubpageFactories(ICompositionHost host, Guid topLevelPageIdentifier)
        {
            Guid identifier;
            return host.GetExports<SubpageFactory, ISubpageFactoryMetadata>()
                .Where(export => Guid.TryParse(export.Metadata.TopLevelPageIdentifier, out identifier) && identifier == topLevelPageIdentifier)
                .OrderBy(export => export.Metadata.Weight);
        }
    }

    /// <summary>A subpage of the projects page: a page view model (made once) shown by the factory's view.</summary>
    public abstract class ProjectsSubpageFactory : SubpageFactory
    {
        /// <summary>Gets the subpage's view model, once it is made.</summary>
        public ILauncherComponentizedPageViewModel Subpage { get; private set; }

        /// <inheritdoc />
        public override ILauncherPageModel Model => Subpage?.Model;

        /// <inheritdoc />
        public override string NavigationText => Subpage?.NavigationText;

        /// <summary>Makes the subpage's view model.</summary>
        protected abstract ILauncherComponentizedPageViewModel CreateSubpage();

        /// <summary>Makes the subpage's view model if it isn't made yet, and a view whose data context it is.</summary>
        public override ILauncherPageControl CreateSubpageControl()
        {
            if (Subpage == null)
            {
                Subpage = CreateSubpage();
            }
            var view = CreateView();
            if (view.AsUserInput != null)
            {
                view.AsUserInput.DataContext = Subpage;
            }
            return view.Visual as ILauncherPageControl;
        }
    }

    /// <summary>A page view model made of components (its leaves).</summary>
    public interface ILauncherComponentizedPageViewModel
    {
        /// <summary>Gets the page's model.</summary>
        ILauncherPageModel Model { get; }

        /// <summary>Gets the text of the page's tab.</summary>
        string NavigationText { get; }
    }

    /// <summary>A component of a launcher page, placed by its weight.</summary>
    public interface ILauncherPageComponentViewModel
    {
        /// <summary>Gets the weight that orders the components.</summary>
        double Weight { get; }
    }

    /// <summary>
    /// The base of page view models made of components: the leaves are its model's projects, each made by the leaf
    /// factory exported for the model's page identifier.
    /// </summary>
    public abstract class BaseLauncherComponentizedPageViewModel : LauncherPageViewModel, ILauncherComponentizedPageViewModel, ILauncherLeavesComponentViewModel, IPartImportsSatisfiedNotification
    {
        private ILauncherPageModel _leavesModel;
        private IList<ILauncherLeafViewModel> _leaves;

        /// <summary>Initializes a new instance of the <see cref="BaseLauncherComponentizedPageViewModel"/> class.</summary>
        /// <param name="navigationText">The text of the page's tab.</param>
        protected BaseLauncherComponentizedPageViewModel(string navigationText)
        {
            NavigationText = navigationText;
        }

        /// <summary>Gets or sets the composition host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the leaves of the page's model (made again when the model changes).</summary>
        public IList<ILauncherLeafViewModel> Leaves
        {
            get
            {
                if (_leaves == null || _leavesModel != Model)
                {
                    _leavesModel = Model;
                    _leaves = Model?.Leaves.Select(leaf => LeafFactory.CreateLeaf(Host, Model.PageIdentifier, leaf)).ToList()
                        ?? new List<ILauncherLeafViewModel>();
                }
                return _leaves;
            }
        }

        /// <inheritdoc />
        public virtual void OnImportsSatisfied()
        {
        }
    }

    /// <summary>Makes the view model of a launcher leaf.</summary>
    public interface ILeafFactory
    {
        /// <summary>Makes the view model of a leaf.</summary>
        ILauncherLeafViewModel CreateLeaf(ILauncherLeafModel leafModel, ICompositionHost host);
    }

    /// <summary>The metadata of an exported <see cref="ILeafFactory"/>.</summary>
    public interface ILeafFactoryMetadata
    {
        /// <summary>Gets the identifier of the page whose leaves the factory makes.</summary>
        string PageIdentifier { get; }

        /// <summary>Gets the weight; of several factories for a page, the lowest is used.</summary>
        double Weight { get; }
    }

    /// <summary>Exports an <see cref="ILeafFactory"/> for the leaves of a page.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportLeafFactoryAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportLeafFactoryAttribute"/> class.</summary>
        /// <param name="pageIdentifier">The identifier of the page whose leaves the factory makes.</param>
        public ExportLeafFactoryAttribute(string pageIdentifier)
            : this(pageIdentifier, LauncherPageXmlReader.DefaultWeight)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportLeafFactoryAttribute"/> class.</summary>
        /// <param name="pageIdentifier">The identifier of the page whose leaves the factory makes.</param>
        /// <param name="weight">The weight; of several factories for a page, the lowest is used.</param>
        public ExportLeafFactoryAttribute(string pageIdentifier, double weight)
            : base(typeof(ILeafFactory))
        {
            PageIdentifier = pageIdentifier;
            Weight = weight;
        }

        /// <summary>Gets the identifier of the page whose leaves the factory makes.</summary>
        public string PageIdentifier { get; }

        /// <summary>Gets the weight.</summary>
        public double Weight { get; }
    }

    /// <summary>Makes leaf view models through the leaf factories exported for their page.</summary>
    public static class LeafFactory
    {
        /// <summary>
        /// Makes the view model of a leaf of a page: the exported leaf factory of the lowest weight for the page's
        /// identifier makes it; a page with no factory gets a <see cref="BaseLauncherLeafViewModel"/>.
        /// </summary>
        public static ILauncherLeafViewModel CreateLeaf(ICompositionHost host, string pageIdentifier, ILauncherLeafModel leafModel)
        {
            var factory = host?.GetExports<ILeafFactory, ILeafFactoryMetadata>()
                .Where(export => IsSameIdentifier(export.Metadata.PageIdentifier, pageIdentifier))
                .OrderBy(export => export.Metadata.Weight)
                .FirstOrDefault();
            return factory?.Value.CreateLeaf(leafModel, host) ?? new BaseLauncherLeafViewModel(leafModel, host);
        }

        private static bool IsSameIdentifier(string first, string second)
        {
            Guid firstGuid, secondGuid;
            if (Guid.TryParse(first, out firstGuid) && Guid.TryParse(second, out secondGuid))
            {
                return firstGuid == secondGuid;
            }
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>The base of launcher leaf view models: the title, description and state of its model.</summary>
    public class BaseLauncherLeafViewModel : ViewModelBase, ILauncherLeafViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="BaseLauncherLeafViewModel"/> class.</summary>
        /// <param name="model">The leaf's model (null for a leaf that has none).</param>
        /// <param name="host">The composition host.</param>
        public BaseLauncherLeafViewModel(ILauncherLeafModel model, ICompositionHost host)
        {
            Model = model;
            Host = host;
        }

        /// <inheritdoc />
        public ILauncherLeafModel Model { get; }

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets the leaf's title.</summary>
        public virtual string Title => Model?.Title;

        /// <summary>Gets the leaf's description.</summary>
        public virtual string Description => Model?.Description;

        /// <summary>Gets the weight that orders the leaves.</summary>
        public virtual double Weight => (Model as LauncherProjectEntry)?.Weight ?? LauncherPageXmlReader.DefaultWeight;

        /// <inheritdoc />
        public LauncherLeafDisabledStateInfo DisabledStateInfo => Model?.DisabledStateInfo;

        /// <summary>
        /// Called when the leaf's overlay is about to open; a leaf that does its work at once returns true, and no
        /// overlay opens.
        /// </summary>
        public virtual bool OnOverlayControlOpened()
        {
            return false;
        }
    }

    /// <summary>
    /// A leaf that creates a new project: named after the leaf (or the name the user gave), then handed to
    /// <see cref="OnProjectCreated"/>. The document manager opens no project files yet, so the leaf's template file
    /// (<see cref="LauncherProjectEntry.FilePath"/>) is not copied into it.
    /// </summary>
    public class TemplateLeafViewModel : BaseLauncherLeafViewModel
    {
        private string _projectName;
        private ShellRelayCommand _createCommand;

        /// <summary>Initializes a new instance of the <see cref="TemplateLeafViewModel"/> class.</summary>
        /// <param name="model">The leaf's model.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="createUnsaved">Whether the project is created unsaved (the user chooses where to save it).</param>
        public TemplateLeafViewModel(ILauncherLeafModel model, ICompositionHost host, bool createUnsaved)
            : base(model, host)
        {
            CreateUnsaved = createUnsaved;
        }

        /// <summary>Gets whether the project is created unsaved.</summary>
        public bool CreateUnsaved { get; }

        /// <summary>Gets or sets the name the user gave the project.</summary>
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>Gets whether the user gave the project a name.</summary>
        protected bool IsProjectNameUserDefined => !string.IsNullOrWhiteSpace(ProjectName);

        /// <summary>Gets the name of the project created: the user's name, else the leaf's title, without the
        /// characters a file name can't hold.</summary>
        protected virtual string OverrideCleanProjectName
        {
            get
            {
                var name = IsProjectNameUserDefined ? ProjectName : Title;
                if (string.IsNullOrWhiteSpace(name))
                {
                    return Project.UntitledProjectName;
                }
                return new string(name.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray()).Trim();
            }
        }

        /// <summary>Gets the command that creates the project.</summary>
        public ShellRelayCommand CreateCommand => _createCommand ?? (_createCommand = new ShellRelayCommand((parameter, host, site) => CreateProjectAsync().IgnoreAwait("A launcher leaf creates its project.")));

        /// <summary>Creates the project through the document manager and hands it to <see cref="OnProjectCreated"/>.</summary>
        /// <returns>The project created (the document manager's active project), or null.</returns>
        public async Task<Project> CreateProjectAsync()
        {
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            await documentManager.NewProjectAsync(new ProjectCreateInfo(CreateUnsaved, OverrideCleanProjectName));
            var project = documentManager.ActiveProject;
            if (project != null)
            {
                OnProjectCreated(project);
            }
            return project;
        }

        /// <summary>Called once the project is created.</summary>
        protected virtual void OnProjectCreated(Project project)
        {
        }
    }

    /// <summary>A leaf that creates a project from an example; the project is created unsaved.</summary>
    public class ExampleLeafViewModel : TemplateLeafViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ExampleLeafViewModel"/> class.</summary>
        public ExampleLeafViewModel(ILauncherLeafModel model, ICompositionHost host)
            : base(model, host, true)
        {
        }
    }
}
