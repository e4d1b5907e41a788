using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the context help services the view models of 309, 341, 351 and 381 set on
    // themselves (SetService) and the context help reads back (QueryService): what help a view model gives, the visual
    // the help shows for it, and the HTML of its help.

    /// <summary>The context help of a view model given by a fixed help id and display name.</summary>
    public class DefaultContextHelpInfoService : IContextHelpInfoService
    {
        private readonly string _helpId;

        /// <summary>Initializes a new instance of the <see cref="DefaultContextHelpInfoService"/> class.</summary>
        /// <param name="helpId">The help id.</param>
        /// <param name="displayName">The name shown as the help's title and the element's name.</param>
        /// <param name="providesContextHelp">Whether it gives context help.</param>
        /// <param name="metadataLocator">The locator of a differentiated help id's entry, or null.</param>
        public DefaultContextHelpInfoService(string helpId, string displayName, bool providesContextHelp, HelpMetadataLocator metadataLocator = null)
        {
            _helpId = helpId;
            ContextHelpDisplayName = displayName;
            ElementDisplayName = displayName;
            ProvidesContextHelp = providesContextHelp;
            MetadataLocator = metadataLocator;
        }

        /// <inheritdoc />
        public virtual string ContextHelpDisplayName { get; protected set; }

        /// <inheritdoc />
        public virtual string ElementDisplayName { get; }

        /// <inheritdoc />
        public HelpMetadataLocator MetadataLocator { get; }

        /// <inheritdoc />
        public virtual bool ProvidesContextHelp { get; }

        /// <inheritdoc />
        public bool ShouldClearContextHelp => false;

        /// <inheritdoc />
        public bool OverridesXmlDocumentationWithUserCreatedDocumentation { get; set; }

        /// <inheritdoc />
        public virtual string GetHelpId() => _helpId;

        /// <inheritdoc />
        public virtual string GetHelpId(UIPosition mousePosition) => GetHelpId();

        /// <inheritdoc />
        public virtual Task<string> RetrieveUserCreatedDocumentationAsync(string type, UIPosition mousePosition) => Task.FromResult<string>(null);
    }

    /// <summary>
    /// The context help of an element's view model: the help id of the element's type (its XML namespace as the domain,
    /// its XML name as the id) and the element's instance name.
    /// </summary>
    public class ElementContextHelpInfoService : DefaultContextHelpInfoService
    {
        /// <summary>Initializes a new instance of the <see cref="ElementContextHelpInfoService"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="providesContextHelp">Whether it gives context help.</param>
        public ElementContextHelpInfoService(ElementViewModel viewModel, bool providesContextHelp)
            : this(viewModel, null, providesContextHelp)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ElementContextHelpInfoService"/> class with a help id of its own.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="helpId">The help id; empty or null for the element type's.</param>
        /// <param name="providesContextHelp">Whether it gives context help.</param>
        protected ElementContextHelpInfoService(ElementViewModel viewModel, string helpId, bool providesContextHelp)
            : base(string.IsNullOrEmpty(helpId) ? HelpIdOf(viewModel) : helpId, viewModel?.Element?.Documentation?.InstanceName, providesContextHelp)
        {
            ViewModel = viewModel;
        }

        /// <summary>Gets the view model.</summary>
        public ElementViewModel ViewModel { get; }

        private static string HelpIdOf(ElementViewModel viewModel)
        {
            var name = viewModel?.Element?.XmlElementName;
            return name == null ? string.Empty : HelpCommonHelpers.CreateFullHelpId(name.NamespaceName, name.LocalName);
        }
    }

    /// <summary>The context help of a node's view model (309's data accessors and placeholders derive from it).</summary>
    public class NodeContextHelpInfoService : ElementContextHelpInfoService
    {
        private readonly string _displayName;

        /// <summary>Initializes a new instance of the <see cref="NodeContextHelpInfoService"/> class.</summary>
        /// <param name="viewModel">The node's view model.</param>
        /// <param name="helpId">The help id; empty for the node type's.</param>
        /// <param name="displayName">The name shown; empty for the node's instance name.</param>
        /// <param name="providesContextHelp">Whether it gives context help.</param>
        public NodeContextHelpInfoService(NodeViewModel viewModel, string helpId, string displayName, bool providesContextHelp)
            : base(viewModel, helpId, providesContextHelp)
        {
            _displayName = displayName;
        }

        /// <inheritdoc />
        public override string ContextHelpDisplayName => string.IsNullOrEmpty(_displayName) ? base.ContextHelpDisplayName : _displayName;

        /// <summary>Returns the help id for a position over the node's list view: the help id of the terminal whose row is
        /// there, else the node's (351's property node service refines it).</summary>
        /// <param name="view">The node's view.</param>
        /// <param name="listView">The node's list view.</param>
        /// <param name="mousePosition">The position.</param>
        /// <returns>The help id.</returns>
        protected virtual string GetHelpIdFromListView(PlatformVisual view, NodeListViewControl listView, UIPosition mousePosition)
        {
            var terminalHelpId = (listView?.HitTestTerminal(mousePosition) as ElementViewModel)?.QueryService<IContextHelpInfoService>().FirstOrDefault()?.GetHelpId();
            return string.IsNullOrEmpty(terminalHelpId) ? GetHelpId() : terminalHelpId;
        }
    }

    /// <summary>Tells the context help that the visual it shows for a view model changed.</summary>
    public interface IContextHelpNodeVisualService
    {
        /// <summary>Tells the context help that the view model's visual changed.</summary>
        /// <param name="view">The new visual.</param>
        void NotifyContextHelpVisualUpdated(PlatformVisual view);

        /// <summary>Gets the view model whose visual the context help shows.</summary>
        IElementViewModel ViewModelForContextHelpVisual { get; }
    }

    /// <summary>The context help shows no visual for the view model.</summary>
    public class BlankContextHelpVisualService : IContextHelpNodeVisualService
    {
        /// <summary>Initializes a new instance of the <see cref="BlankContextHelpVisualService"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public BlankContextHelpVisualService(IElementViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>Gets the view model.</summary>
        public IElementViewModel ViewModel { get; }

        /// <inheritdoc />
        public IElementViewModel ViewModelForContextHelpVisual => ViewModel;

        /// <inheritdoc />
        public void NotifyContextHelpVisualUpdated(PlatformVisual view)
        {
        }
    }

    /// <summary>The context help shows the view model's own view (its last updated visual).</summary>
    public class DefaultContextHelpVisualService : IContextHelpNodeVisualService
    {
        /// <summary>Initializes a new instance of the <see cref="DefaultContextHelpVisualService"/> class.</summary>
        /// <param name="imagePath">The path of an image shown instead of the view; empty for none.</param>
        /// <param name="viewModel">The view model.</param>
        public DefaultContextHelpVisualService(string imagePath, IElementViewModel viewModel)
        {
            ImagePath = imagePath;
            ViewModel = viewModel;
        }

        /// <summary>Gets the path of an image shown instead of the view; empty for none.</summary>
        public string ImagePath { get; }

        /// <summary>Gets the view model.</summary>
        public IElementViewModel ViewModel { get; }

        /// <inheritdoc />
        public IElementViewModel ViewModelForContextHelpVisual => ViewModel;

        /// <summary>Gets the path of the static image the context help shows for the element's domain: <see cref="ImagePath"/> here.</summary>
        public virtual string ContextHelpStaticImageForDomain => ImagePath;

        /// <summary>Gets the visual the context help shows for the view model: the view last updated, or null.</summary>
        public PlatformVisual ContextHelpVisual { get; private set; }

        /// <inheritdoc />
        public void NotifyContextHelpVisualUpdated(PlatformVisual view)
        {
            ContextHelpVisual = view;
        }
    }

    /// <summary>The context help shows the static image of the element's help id instead of its live view (238's data probe,
    /// whose view shows running data).</summary>
    public class ElementStaticImageContextHelpNodeVisualService : DefaultContextHelpVisualService
    {
        /// <summary>Initializes a new instance of the <see cref="ElementStaticImageContextHelpNodeVisualService"/> class.</summary>
        /// <param name="viewModel">The view model.</param>
        public ElementStaticImageContextHelpNodeVisualService(ElementViewModel viewModel)
            : base(string.Empty, viewModel)
        {
        }

        /// <inheritdoc />
        public override string ContextHelpStaticImageForDomain
        {
            get
            {
                var helpId = ((ElementViewModel)ViewModel).QueryService<IContextHelpInfoService>().FirstOrDefault()?.GetHelpId();
                return string.IsNullOrEmpty(helpId) ? base.ContextHelpStaticImageForDomain : HelpCommonHelpers.ConstructContextHelpStaticImagePath(helpId);
            }
        }
    }

    /// <summary>The HTML the context help shows for a view model.</summary>
    public interface IContextHelpHtmlService
    {
        /// <summary>Gets the HTML shown at the head of the help (223's, 351's and 381's services give the name of the part
        /// under the mouse), or empty for none.</summary>
        string ContextHelpHtmlHeader { get; }
    }

    /// <summary>A fixed HTML of the context help.</summary>
    public class DefaultContextHelpHtmlService : IContextHelpHtmlService
    {
        /// <summary>Initializes a new instance of the <see cref="DefaultContextHelpHtmlService"/> class.</summary>
        /// <param name="html">The HTML; empty for the help id's page.</param>
        public DefaultContextHelpHtmlService(string html)
        {
            ContextHelpHtmlHeader = html ?? string.Empty;
        }

        /// <inheritdoc />
        public string ContextHelpHtmlHeader { get; }
    }
}
