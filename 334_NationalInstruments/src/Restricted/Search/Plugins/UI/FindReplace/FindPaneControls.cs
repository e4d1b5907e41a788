using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Search.Plugins.Resources;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    // Written new (declared nowhere; the find container makes them): the views of the find in document and find in
    // project panes, in their plainest form: a search box bound to the view model, its buttons and the hits.

    /// <summary>The find in document pane: the search box, the previous and next buttons, where the hit shown stands
    /// and the hits.</summary>
    public class FindInDocumentControl : UserControl
    {
        private readonly TextBox _searchBox = new TextBox { Tag = SearchBoxHelpers.SearchBoxTag, MinWidth = 160 };

        /// <summary>Initializes a new instance of the <see cref="FindInDocumentControl"/> class.</summary>
        /// <param name="viewModel">The pane's view model.</param>
        public FindInDocumentControl(FindInDocumentViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            _searchBox.SetBinding(TextBox.TextProperty, new Binding(nameof(FindViewModelBase.TextInSearchTextBox)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _searchBox.KeyDown += (sender, e) =>
            {
                if (e.Key == Key.Enter)
                {
                    AsyncHelpers.IgnoreAwait(ViewModel.SearchAsync());
                }
            };
            var previous = new Button { Content = "<" };
            previous.Click += (sender, e) => AsyncHelpers.IgnoreAwait(ViewModel.FindPreviousAsync());
            var next = new Button { Content = ">" };
            next.Click += (sender, e) => AsyncHelpers.IgnoreAwait(ViewModel.FindNextAsync());
            var summary = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
            summary.SetBinding(TextBlock.TextProperty, nameof(FindInDocumentViewModel.ResultsSummary));
            var hits = new ListBox { DisplayMemberPath = "Title" };
            hits.SetBinding(ItemsControl.ItemsSourceProperty, nameof(FindInDocumentViewModel.Results));
            hits.SetBinding(Selector.SelectedIndexProperty, new Binding(nameof(FindInDocumentViewModel.CurrentIndex)) { Mode = BindingMode.OneWay });
            var bar = new StackPanel { Orientation = Orientation.Horizontal };
            bar.Children.Add(new Label { Content = LocalizedStrings.FindInDocumentControl_FindId });
            bar.Children.Add(_searchBox);
            bar.Children.Add(previous);
            bar.Children.Add(next);
            bar.Children.Add(summary);
            var layout = new StackPanel();
            layout.Children.Add(bar);
            layout.Children.Add(hits);
            Content = layout;
        }

        /// <summary>Gets the pane's view model.</summary>
        public FindInDocumentViewModel ViewModel { get; }
    }

    /// <summary>The find in project pane: the search box, the title of a find all instances, and the categories of the
    /// hits with their hits; the keys move through them.</summary>
    public class FindInProjectControl : UserControl
    {
        private readonly TextBox _searchBox = new TextBox { Tag = SearchBoxHelpers.SearchBoxTag, MinWidth = 160 };

        /// <summary>Initializes a new instance of the <see cref="FindInProjectControl"/> class.</summary>
        /// <param name="viewModel">The pane's view model.</param>
        public FindInProjectControl(FindInProjectViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            _searchBox.SetBinding(TextBox.TextProperty, new Binding(nameof(FindViewModelBase.TextInSearchTextBox)) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _searchBox.GotKeyboardFocus += (sender, e) =>
            {
                ViewModel.IsSearchBoxOrComboBoxFocused = true;
                ViewModel.DisableHighLight();
            };
            _searchBox.LostKeyboardFocus += (sender, e) => ViewModel.IsSearchBoxOrComboBoxFocused = false;
            var title = new TextBlock();
            title.SetBinding(TextBlock.TextProperty, nameof(FindInProjectViewModel.FindAllInstancesTitle));
            var categories = new ListBox { DisplayMemberPath = nameof(CategoryViewModel.CategoryName), IsSynchronizedWithCurrentItem = true };
            categories.SetBinding(ItemsControl.ItemsSourceProperty, nameof(FindInProjectViewModel.CategoriesView));
            var hits = new ListBox { DisplayMemberPath = "Hit.Title" };
            hits.SetBinding(ItemsControl.ItemsSourceProperty, nameof(FindInProjectViewModel.CategoriesView) + "/" + nameof(CategoryViewModel.Items));
            hits.SetBinding(Selector.SelectedIndexProperty, nameof(FindInProjectViewModel.CategoriesView) + "/" + nameof(CategoryViewModel.SelectedIndex));
            hits.MouseDoubleClick += (sender, e) => AsyncHelpers.IgnoreAwait(ViewModel.HighlightHitAsync(hits.SelectedItem as ProjectHitViewModel));
            var results = new Grid();
            results.ColumnDefinitions.Add(new ColumnDefinition());
            results.ColumnDefinitions.Add(new ColumnDefinition());
            Grid.SetColumn(hits, 1);
            results.Children.Add(categories);
            results.Children.Add(hits);
            var layout = new StackPanel();
            layout.Children.Add(_searchBox);
            layout.Children.Add(title);
            layout.Children.Add(results);
            Content = layout;
            PreviewKeyDown += (sender, e) => AsyncHelpers.IgnoreAwait(ViewModel.KeyboardEventHandlerAsync(e));
        }

        /// <summary>Gets the pane's view model.</summary>
        public FindInProjectViewModel ViewModel { get; }

        /// <summary>Puts the keyboard focus in the search box.</summary>
        public void FocusSearchBox()
        {
            _searchBox.Focus();
        }
    }
}
