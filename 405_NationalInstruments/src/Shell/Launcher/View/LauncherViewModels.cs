using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.Shell.Launcher.View
{
    // Written new (declared in no part): the launcher's view models and the bases of its page controls, from their
    // callers in this folder, 341 and 206's cache (page identifiers and weights). A top-level page (welcome, projects,
    // learning) holds subpages; a page's model holds its project packs; the learning subpages search their category.

    /// <summary>The identifiers of the launcher's top-level pages (206's cache: the page factories' Identifier).</summary>
    public static class CommonPageIdentifiers
    {
        /// <summary>The welcome page.</summary>
        public static readonly Guid WelcomePageId = new Guid("{CB3649AC-99B1-4BC5-895A-FC779E49F5F1}");

        /// <summary>The projects page.</summary>
        public static readonly Guid ProjectsPageId = new Guid("{CAE9A952-83A3-4055-B413-D446F971A8F2}");

        /// <summary>The learning page.</summary>
        public static readonly Guid LearningPageId = new Guid("{8B6BE161-DF25-4FEA-88F4-3307019192DB}");
    }

    /// <summary>The rows and columns of a launcher wrap panel.</summary>
    public struct LauncherItemsDimension
    {
        /// <summary>Gets or sets the number of rows.</summary>
        public int Rows { get; set; }

        /// <summary>Gets or sets the number of columns.</summary>
        public int Columns { get; set; }
    }

    /// <summary>Raised when a page highlights one of its items (a search hit opened on the page).</summary>
    public class ItemHighlightedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="ItemHighlightedEventArgs"/> class.</summary>
        public ItemHighlightedEventArgs(object item)
        {
            Item = item;
        }

        /// <summary>Gets the item highlighted.</summary>
        public object Item { get; }
    }

    /// <summary>A launcher page or subpage.</summary>
    public class LauncherPageViewModel : ViewModelBase
    {
        /// <summary>Raised when the page highlights an item.</summary>
        public event EventHandler<ItemHighlightedEventArgs> ItemHighlighted;

        /// <summary>Gets or sets the page's model.</summary>
        public ILauncherPageModel Model { get; set; }

        /// <summary>Gets or sets the text of the page's tab.</summary>
        public string NavigationText { get; set; }

        /// <summary>Gets the subpages.</summary>
        public ObservableCollection<LauncherPageViewModel> Subpages { get; } = new ObservableCollection<LauncherPageViewModel>();

        /// <summary>Gets the item highlighted last.</summary>
        public object HighlightedItem { get; private set; }

        /// <summary>Adds a subpage.</summary>
        public void AddSubpage(LauncherPageViewModel subpage)
        {
            Subpages.Add(subpage);
        }

        /// <summary>Highlights an item of the page.</summary>
        public void HighlightItem(object item)
        {
            HighlightedItem = item;
            NotifyPropertyChanged(nameof(HighlightedItem));
            ItemHighlighted?.Invoke(this, new ItemHighlightedEventArgs(item));
        }
    }

    /// <summary>A top-level launcher page.</summary>
    public abstract class LauncherTopLevelPageViewModel : LauncherPageViewModel, IPartImportsSatisfiedNotification
    {
        /// <summary>Gets or sets the composition host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the page's information.</summary>
        public ILauncherTopLevelPageInformation PageInformation { get; set; }

        /// <summary>Gets whether the page shows a header.</summary>
        public virtual bool HasHeaderArea => true;

        /// <inheritdoc />
        public virtual void OnImportsSatisfied()
        {
        }
    }

    /// <summary>The projects page.</summary>
    public class ProjectsPageViewModel : LauncherTopLevelPageViewModel
    {
    }

    /// <summary>The learning page.</summary>
    public class LearningPageViewModel : LauncherTopLevelPageViewModel
    {
    }

    /// <summary>A subpage of the learning page, whose search box searches the subpage's category.</summary>
    public class LearningSubpageViewModel : LauncherPageViewModel
    {
        /// <summary>Gets or sets the search category of the subpage.</summary>
        public string SearchCategory { get; set; }

        /// <summary>Gets or sets the search of the subpage.</summary>
        [Import]
        public LauncherSearchViewModel LauncherSearchViewModel { get; set; }
    }

    /// <summary>The examples subpage.</summary>
    public class ExamplesPageViewModel : LearningSubpageViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="ExamplesPageViewModel"/> class.</summary>
        public ExamplesPageViewModel()
        {
            SearchCategory = SearchExamplesIndex.ExamplesCategoryId;
        }
    }

    /// <summary>The lessons subpage.</summary>
    public class LessonsPageViewModel : LearningSubpageViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="LessonsPageViewModel"/> class.</summary>
        public LessonsPageViewModel()
        {
            SearchCategory = SearchLessonsIndex.LessonsCategoryId;
        }
    }

    /// <summary>The launcher: its top-level pages.</summary>
    public interface ILauncherViewModel
    {
        /// <summary>Gets or sets the page shown.</summary>
        LauncherTopLevelPageViewModel SelectedPage { get; set; }

        /// <summary>Gets the top-level page of an identifier, or null.</summary>
        LauncherTopLevelPageViewModel GetViewModelForPage(Guid pageIdentifier);
    }

    /// <summary>The launcher view model: the pages made by the exported page factories.</summary>
    [Export(typeof(ILauncherViewModel))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LauncherViewModel : ViewModelBase, ILauncherViewModel
    {
        private readonly Dictionary<Guid, LauncherTopLevelPageViewModel> _pages = new Dictionary<Guid, LauncherTopLevelPageViewModel>();
        private LauncherTopLevelPageViewModel _selectedPage;

        /// <summary>Gets or sets the page factories.</summary>
        [ImportMany]
        public IEnumerable<Lazy<ILauncherPageFactory, ILauncherTopLevelPageMetadata>> PageFactories { get; set; } = Enumerable.Empty<Lazy<ILauncherPageFactory, ILauncherTopLevelPageMetadata>>();

        /// <inheritdoc />
        public LauncherTopLevelPageViewModel SelectedPage
        {
            get { return _selectedPage; }
            set
            {
                _selectedPage = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>Adds a page under an identifier.</summary>
        public void AddPage(Guid pageIdentifier, LauncherTopLevelPageViewModel page)
        {
            _pages[pageIdentifier] = page;
        }

        /// <inheritdoc />
        public LauncherTopLevelPageViewModel GetViewModelForPage(Guid pageIdentifier)
        {
            LauncherTopLevelPageViewModel page;
            if (!_pages.TryGetValue(pageIdentifier, out page))
            {
                Guid identifier;
                var factory = PageFactories.FirstOrDefault(f => Guid.TryParse(f.Metadata.Identifier, out identifier) && identifier == pageIdentifier);
                page = factory?.Value.CreatePage();
                if (page != null)
                {
                    _pages[pageIdentifier] = page;
                }
            }
            return page;
        }
    }

    /// <summary>Makes a top-level launcher page.</summary>
    public interface ILauncherPageFactory
    {
        /// <summary>Gets the information of the page.</summary>
        ILauncherTopLevelPageInformation PageInformation { get; }

        /// <summary>Creates the page's view model.</summary>
        LauncherTopLevelPageViewModel CreatePage();
    }

    /// <summary>The metadata of a top-level launcher page (206's cache: Identifier, Weight).</summary>
    public interface ILauncherTopLevelPageMetadata
    {
        /// <summary>Gets the page's identifier.</summary>
        string Identifier { get; }

        /// <summary>Gets the weight that orders the pages.</summary>
        double Weight { get; }
    }

    /// <summary>The information of the welcome page.</summary>
    public class WelcomePageInformation : ILauncherTopLevelPageInformation
    {
        /// <summary>Creates the welcome page's information.</summary>
        public static WelcomePageInformation Create(ICompositionHost host)
        {
            return new WelcomePageInformation();
        }

        /// <inheritdoc />
        public string Description { get; set; }

        /// <inheritdoc />
        public string LongTitle { get; set; }

        /// <inheritdoc />
        public Uri WelcomePageIconUri { get; set; }

        /// <inheritdoc />
        public PlatformBrush PageColor { get; set; }

        /// <inheritdoc />
        public string NavigationText { get; set; }
    }

    /// <summary>A card of the welcome page.</summary>
    public interface IWelcomeCardViewModel
    {
        /// <summary>Gets the card's title.</summary>
        string Title { get; }

        /// <summary>Gets the card's description.</summary>
        string Description { get; }
    }

    /// <summary>A welcome card that leads to a top-level page.</summary>
    public class PageWelcomeCardViewModel : IWelcomeCardViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PageWelcomeCardViewModel"/> class.</summary>
        public PageWelcomeCardViewModel(ILauncherTopLevelPageInformation pageInformation, string pageIdentifier)
        {
            PageInformation = pageInformation;
            PageIdentifier = pageIdentifier;
        }

        /// <summary>Gets the information of the page.</summary>
        public ILauncherTopLevelPageInformation PageInformation { get; }

        /// <summary>Gets the identifier of the page.</summary>
        public string PageIdentifier { get; }

        /// <inheritdoc />
        public string Title => PageInformation?.LongTitle;

        /// <inheritdoc />
        public string Description => PageInformation?.Description;
    }

    /// <summary>The images an application shows in its launcher.</summary>
    public enum LauncherApplicationSpecificImage
    {
        /// <summary>The company logo of the welcome page.</summary>
        NILogo,

        /// <summary>The product's branding image (329's setup service gives its product logo).</summary>
        BrandingImage,
    }

    /// <summary>Which of a welcome card's texts an application sets (341's discovered-system card asks for both).</summary>
    public enum LauncherStringType
    {
        /// <summary>The card's (long) title.</summary>
        Title,

        /// <summary>The card's description.</summary>
        Description,
    }

    /// <summary>The colours of the launcher's welcome cards that stand for no top-level page (a page's card takes the
    /// page's own colour).</summary>
    public static class LauncherColors
    {
        /// <summary>Gets the colour of the card that opens the systems a discovery scan found (341): the application's
        /// blue (<see cref="PlatformBrushes.NIBlueBrush"/>).</summary>
        public static PlatformBrush DiscoveredSystemBrush => PlatformBrushes.NIBlueBrush;
    }

    /// <summary>The application's setup of its launcher.</summary>
    public interface ILauncherSetupService
    {
        /// <summary>Gets the text an application puts in place of a welcome card's own (341's discovered-system card);
        /// null or empty keeps the card's own text.</summary>
        /// <param name="welcomeCardIdentifier">The card's identifier.</param>
        /// <param name="stringType">Which text.</param>
        /// <returns>The text, or null.</returns>
        string GetLauncherString(Guid welcomeCardIdentifier, LauncherStringType stringType);

        /// <summary>Gets the identifiers of the top-level pages the welcome page shows cards for.</summary>
        IEnumerable<string> WelcomeMatPageIds { get; }

        /// <summary>Gets an application-specific image.</summary>
        PlatformImage GetApplicationSpecificImage(LauncherApplicationSpecificImage image);
    }

    /// <summary>The metadata of a launcher setup service.</summary>
    public interface ISetupServiceMetadata
    {
        /// <summary>Gets the weight; the setup service of the lowest weight is used.</summary>
        double Weight { get; }
    }

    /// <summary>Helpers of the launcher setup services.</summary>
    public static class LauncherSetupServiceExtensions
    {
        /// <summary>Gets the setup service of the lowest weight, or null when there is none.</summary>
        public static ILauncherSetupService GetSetupService(this IEnumerable<Lazy<ILauncherSetupService, ISetupServiceMetadata>> setupServices)
        {
            return setupServices?.OrderBy(service => service.Metadata.Weight).Select(service => service.Value).FirstOrDefault();
        }
    }

    /// <summary>A leaf of a launcher page.</summary>
    public interface ILauncherLeafViewModel
    {
        /// <summary>Gets the leaf's model.</summary>
        ILauncherLeafModel Model { get; }

        /// <summary>Gets why the leaf is disabled, or null when it is enabled.</summary>
        LauncherLeafDisabledStateInfo DisabledStateInfo { get; }
    }

    /// <summary>The leaves of a page.</summary>
    public interface ILauncherLeavesComponentViewModel
    {
        /// <summary>Gets the leaves.</summary>
        IList<ILauncherLeafViewModel> Leaves { get; }
    }

    /// <summary>A category of a page.</summary>
    public interface ILauncherCategoryViewModel
    {
        /// <summary>Gets the category's title.</summary>
        string Title { get; }
    }

    /// <summary>The categories of a page.</summary>
    public interface ILauncherCategoriesComponentViewModel
    {
        /// <summary>Gets the categories.</summary>
        IList<ILauncherCategoryViewModel> Categories { get; }
    }

    /// <summary>A video of a launcher page.</summary>
    public interface ILauncherVideoComponentViewModel : INotifyPropertyChanged
    {
        /// <summary>Gets or sets the position played, in seconds.</summary>
        double Position { get; set; }

        /// <summary>Gets or sets the length, in seconds.</summary>
        double Duration { get; set; }

        /// <summary>Gets or sets whether the play controls show.</summary>
        bool ShowControlsPanel { get; set; }

        /// <summary>Gets or sets whether the replay button shows (the video ended).</summary>
        bool ShowReplay { get; set; }
    }

    /// <summary>The base of video view models.</summary>
    public class BaseVideoComponentViewModel : ViewModelBase, ILauncherVideoComponentViewModel
    {
        private double _position;
        private double _duration;
        private bool _showControlsPanel;
        private bool _showReplay;

        /// <summary>Initializes a new instance of the <see cref="BaseVideoComponentViewModel"/> class.</summary>
        public BaseVideoComponentViewModel(VideoInformation video)
        {
            Video = video;
        }

        /// <summary>Gets the video.</summary>
        public VideoInformation Video { get; }

        /// <inheritdoc />
        public double Position
        {
            get { return _position; }
            set { _position = value; NotifyPropertyChanged(); }
        }

        /// <inheritdoc />
        public double Duration
        {
            get { return _duration; }
            set { _duration = value; NotifyPropertyChanged(); }
        }

        /// <inheritdoc />
        public bool ShowControlsPanel
        {
            get { return _showControlsPanel; }
            set { _showControlsPanel = value; NotifyPropertyChanged(); }
        }

        /// <inheritdoc />
        public bool ShowReplay
        {
            get { return _showReplay; }
            set { _showReplay = value; NotifyPropertyChanged(); }
        }
    }

    /// <summary>A group of videos, one of them selected.</summary>
    public class VideoGroupComponentViewModel : ViewModelBase
    {
        /// <summary>The name of the selected video's property.</summary>
        public const string SelectedVideoPropertyName = nameof(SelectedVideo);

        private int _selectedIndex = -1;

        /// <summary>Gets the videos.</summary>
        public ObservableCollection<BaseVideoComponentViewModel> Videos { get; } = new ObservableCollection<BaseVideoComponentViewModel>();

        /// <summary>Gets or sets the index of the selected video.</summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                NotifyPropertyChanged(SelectedVideoPropertyName);
            }
        }

        /// <summary>Gets the selected video, or null.</summary>
        public BaseVideoComponentViewModel SelectedVideo => SelectedIndex >= 0 && SelectedIndex < Videos.Count ? Videos[SelectedIndex] : null;
    }

    /// <summary>A control of a launcher page.</summary>
    public interface ILauncherPageControl
    {
        /// <summary>Gets the page the control shows.</summary>
        LauncherPageViewModel Page { get; }
    }

    /// <summary>The base of launcher page controls: its data context is its page.</summary>
    public class LauncherPageControl : UserControl, ILauncherPageControl
    {
        /// <inheritdoc />
        public LauncherPageViewModel Page => DataContext as LauncherPageViewModel;

        /// <summary>Brings the highlighted item's visual into view.</summary>
        protected void ViewModelOnItemHighlighted(object sender, ItemHighlightedEventArgs e)
        {
            var container = VisualTreeWalker.FindVisualChild<FrameworkElement>(this, element => element.DataContext == e.Item);
            container?.BringIntoView();
        }
    }

    /// <summary>
    /// The base of launcher controls that lay their tiles out in a wrap panel and show an overlay ("speed bump") over
    /// a tile: the tile geometry gives the rows and columns, and a view model's place in them.
    /// </summary>
    public abstract class SupportLauncherSpeedBumpsControl<T> : UserControl, INotifyPropertyChanged
        where T : class
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        private ShellRelayCommand _showLeafOverlayCommand;

        /// <summary>Gets or sets the scroll viewer the control is in.</summary>
        public abstract ScrollViewer ParentScrollViewer { get; set; }

        /// <summary>Gets or sets the margin of the tiles' items control.</summary>
        public abstract Thickness ItemsControlMargin { get; set; }

        /// <summary>Gets or sets the margin of a tile.</summary>
        public abstract Thickness TileMargin { get; set; }

        /// <summary>Gets the rows and columns the tiles take at the control's width.</summary>
        public LauncherItemsDimension WrapPanelLauncherItemsDimensions
        {
            get
            {
                var width = (LauncherSpeedBumpItemsControl?.ActualWidth ?? ActualWidth) - ItemsControlMargin.Left - ItemsControlMargin.Right;
                var tileWidth = TileSize.Width;
                var columns = tileWidth > 0 ? Math.Max(1, (int)Math.Floor(width / tileWidth)) : 1;
                var count = LauncherSpeedBumpItemsControl?.Items.Count ?? 0;
                return new LauncherItemsDimension { Rows = (int)Math.Ceiling(count / (double)columns), Columns = columns };
            }
        }

        /// <summary>Gets or sets the items control of the tiles.</summary>
        protected internal abstract ItemsControl LauncherSpeedBumpItemsControl { get; set; }

        /// <summary>Gets the size a tile takes, margins included.</summary>
        protected abstract Size TileSize { get; }

        /// <summary>Gets the row (X) and column (Y) of a view model's tile; (-1, -1) when it is not shown.</summary>
        public Point GetWrapPanelCoordinatesOfViewModel(T viewModel)
        {
            var index = viewModel != null ? GetIndexOfViewModel(viewModel) : -1;
            if (index < 0)
            {
                return new Point(-1, -1);
            }
            var columns = WrapPanelLauncherItemsDimensions.Columns;
            var row = index / columns;
            return new Point(row, index - (row * columns));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            InitializeTemplateParts();
        }

        /// <summary>Gets the index of a view model's tile.</summary>
        protected abstract int GetIndexOfViewModel(T viewModel);

        /// <summary>Reads the template parts.</summary>
        protected abstract void InitializeTemplateParts();

        /// <summary>Gets the command that shows the overlay over a tile (its parameter is the tile's view model).</summary>
        public ShellRelayCommand ShowLeafOverlayCommand => _showLeafOverlayCommand ?? (_showLeafOverlayCommand = new ShellRelayCommand(ExecutedShowLeafOverlayCommand, CanExecuteShowOverlayCommand));

        /// <summary>Gets the view model whose tile shows the overlay, or null.</summary>
        public T OverlayItem { get; private set; }

        /// <summary>Gets whether the overlay of the command's tile can show.</summary>
        protected virtual bool CanExecuteShowOverlayCommand(ICommandParameter commandParameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            return commandParameter?.Parameter is T;
        }

        /// <summary>
        /// Shows the overlay over the command's tile; a leaf that does its work when its overlay opens
        /// (<see cref="BaseLauncherLeafViewModel.OnOverlayControlOpened"/> returns true) gets none.
        /// </summary>
        protected virtual void ExecutedShowLeafOverlayCommand(ICommandParameter commandParameter, ICompositionHost host, DocumentEditSite documentEditSite)
        {
            var leaf = commandParameter?.Parameter as BaseLauncherLeafViewModel;
            if (leaf != null && leaf.OnOverlayControlOpened())
            {
                return;
            }
            OverlayItem = commandParameter?.Parameter as T;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OverlayItem)));
        }

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            PropertyChanged?.Invoke(this, args);
        }
    }
}
