using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 405's string table holds its texts): the selection configuration pane, the tool
    // window of SelectionConfigurationPaneWindowType.WindowId that 259's editors show and 313's C library parameter editor
    // and 219's data grid column editor open a popup pane from.

    /// <summary>The tool window type of the selection configuration pane.</summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", SelectionConfigurationPaneWindowType.WindowId)]
    public class ConfigurationPaneToolWindowType : ToolWindowType
    {
        /// <inheritdoc />
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            return new ConfigurationPaneViewModel(editSite);
        }
    }

    /// <summary>
    /// The selection configuration pane's view model: the pane shows the configuration content that the command
    /// providers add to the pane's body (<see cref="ConfigurationHeaderHelpers.AddConfigurationPaneContent(ICommandPresentationContext)"/>)
    /// for the active editor's selection, again whenever that selection or the active editor changes.
    /// </summary>
    public class ConfigurationPaneViewModel : ToolWindowViewModelBase
    {
        private readonly VisualRecycler _visualRecycler = new VisualRecycler();
        private DocumentEditControl _observedEditControl;

        /// <summary>Initializes a new instance of the <see cref="ConfigurationPaneViewModel"/> class.</summary>
        /// <param name="editSite">The site of the tool window.</param>
        public ConfigurationPaneViewModel(ToolWindowEditSite editSite)
        {
            EditSite = editSite;
            View = new ConfigurationPaneControl { ViewModel = this };
            CreateViewHandler = () =>
            {
                Refresh();
                return View;
            };
            if (editSite?.EditSite != null)
            {
                editSite.EditSite.ActiveDocumentChanged += (sender, e) => Refresh();
            }
        }

        /// <summary>Gets the pane's control.</summary>
        public ConfigurationPaneControl View { get; }

        /// <summary>Shows the configuration of the active editor's selection again (a text asking for one when nothing is
        /// selected).</summary>
        public void Refresh()
        {
            var site = RootEditSite;
            var editControl = site?.ActiveDocumentEditor;
            if (editControl != _observedEditControl)
            {
                DocumentEditControl.RemoveSelectionChangedHandler(_observedEditControl, OnSelectionChanged);
                DocumentEditControl.AddSelectionChangedHandler(editControl, OnSelectionChanged);
                _observedEditControl = editControl;
            }
            var selection = (site?.ActiveDocument as DefinitionDocument)?.ShowConfigurationPane == false ? null : site?.ActiveSelection.ToList();
            View.NoSelection.Visibility = selection == null || selection.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
            var context = selection == null ? null : site.CommandContentManager.GetContext(selection);
            _visualRecycler.PopulateVisuals(new CollectionOrderVisualCollectionProvider(View.Body.Children), ConfigurationHeaderHelpers.GetConfigurationPaneContent(context), context);
        }

        /// <summary>
        /// Opens the configuration pane of one view model (an item inside the selection, such as a grid row's) in a popup
        /// beside a visual; the popup closes when it loses the focus.
        /// </summary>
        /// <param name="placementTarget">The visual the popup stands beside.</param>
        /// <param name="viewModel">The view model whose configuration is shown.</param>
        /// <returns>The open popup.</returns>
        public Popup ShowPopupConfigurationPane(PlatformVisual placementTarget, object viewModel)
        {
            var body = new StackPanel { Margin = new Thickness(4) };
            var context = RootEditSite?.CommandContentManager.GetContext(EnumerableHelper.ToEnumerable(viewModel as IViewModel));
            new VisualRecycler().PopulateVisuals(new CollectionOrderVisualCollectionProvider(body.Children), ConfigurationHeaderHelpers.GetConfigurationPaneContent(context), context);
            return new Popup
            {
                Child = new Border { Child = body, Background = SystemColors.ControlBrush, BorderBrush = SystemColors.ActiveBorderBrush, BorderThickness = new Thickness(1) },
                PlacementTarget = placementTarget.IsEmpty ? null : (UIElement)(DependencyObject)placementTarget,
                Placement = PlacementMode.Right,
                StaysOpen = false,
                IsOpen = true
            };
        }

        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            Refresh();
        }
    }

    /// <summary>The selection configuration pane's control: the selection's configuration, or a text asking for one.</summary>
    public class ConfigurationPaneControl : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="ConfigurationPaneControl"/> class.</summary>
        public ConfigurationPaneControl()
        {
            var root = new StackPanel();
            root.Children.Add(NoSelection);
            root.Children.Add(Body);
            Content = new ScrollViewer { Content = root, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>Gets or sets the pane's view model.</summary>
        public ConfigurationPaneViewModel ViewModel { get; set; }

        /// <summary>Gets the panel of the selection's configuration.</summary>
        public StackPanel Body { get; } = new StackPanel();

        /// <summary>Gets the text shown when nothing is selected.</summary>
        public TextBlock NoSelection { get; } = new TextBlock { Text = LocalizedStrings.ConfigurationPaneControl_NoSelection, Margin = new Thickness(4), TextWrapping = TextWrapping.Wrap };
    }
}
