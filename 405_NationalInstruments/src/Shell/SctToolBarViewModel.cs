using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The tool bar above a scalable configuration table: a derived tool bar puts its buttons, separators and filter
    /// controls in <see cref="Items"/> (<see cref="UpdateCommands"/>, when the tool bar is shown); the filter text box
    /// (<see cref="AddFilterControls"/>) keeps the rows whose <see cref="FilterColumns"/> hold the typed text.
    /// </summary>
    public abstract class SctToolBarViewModel : ShellToolBarViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SctToolBarViewModel"/> class.
        /// </summary>
        /// <param name="sctViewModel">The view model of the table.</param>
        protected SctToolBarViewModel(SctViewModel sctViewModel)
        {
            SctViewModel = sctViewModel;
            Items.CollectionChanged += OnItemsChanged;
        }

        /// <summary>Gets the view model of the table.</summary>
        public SctViewModel SctViewModel { get; }

        /// <summary>Gets the controls of the tool bar, in their order.</summary>
        public ObservableCollection<FrameworkElement> Items { get; } = new ObservableCollection<FrameworkElement>();

        /// <summary>Gets the filter text box (once <see cref="AddFilterControls"/> added it).</summary>
        public TextBox FilterTextBox { get; private set; }

        /// <summary>Gets the tool bar the view model shows in.</summary>
        public ShellToolBar ToolBar { get; private set; }

        /// <summary>
        /// Shows the view model in a tool bar and fills it with its controls.
        /// </summary>
        /// <param name="toolBar">The tool bar.</param>
        public void Initialize(ShellToolBar toolBar)
        {
            ToolBar = toolBar;
            if (toolBar != null)
            {
                toolBar.ViewModel = this;
            }
            Items.Clear();
            UpdateCommands();
        }

        /// <summary>Clears the text filter and shows all rows again.</summary>
        public virtual void ClearFilters()
        {
            if (FilterTextBox != null)
            {
                FilterTextBox.Text = string.Empty;
            }
            SctViewModel.ClearFilters();
            SctViewModel.Filter();
        }

        /// <inheritdoc />
        public override ICommandSourceEx FindCommandSource(ICommandEx command, bool show)
        {
            return Items.OfType<ICommandSourceEx>().FirstOrDefault(source => ReferenceEquals(source.Command, command)
                || (source.Command as ShellCommandInstance)?.Command == command);
        }

        /// <summary>Adds the tool bar's controls to <see cref="Items"/>.</summary>
        protected abstract void UpdateCommands();

        /// <summary>
        /// Adds the filter text box; what is typed in it filters the table (<see cref="SetCustomTextFilter"/>).
        /// </summary>
        protected void AddFilterControls()
        {
            FilterTextBox = new ShellTextBox
            {
                Width = 150,
                Margin = new Thickness(0, 5, 0, 5),
                HorizontalAlignment = HorizontalAlignment.Left
            };
            FilterTextBox.TextChanged += (sender, e) => SetCustomTextFilter();
            Items.Add(FilterTextBox);
        }

        /// <summary>
        /// Filters the table by the text of the filter text box: the rows any of whose <see cref="FilterColumns"/> holds
        /// the text (ignoring case) are shown, all rows when the text is empty.
        /// </summary>
        protected virtual void SetCustomTextFilter()
        {
            SctViewModel.ClearFilters();
            SctFilterCommandHelper.SetCustomTextFilter(SctViewModel, FilterTextBox?.Text, FilterColumns());
            SctViewModel.Filter();
        }

        /// <summary>Gets the columns the filter text is looked for in (by default, all of the table's).</summary>
        /// <returns>The columns.</returns>
        protected virtual IEnumerable<IDataColumn> FilterColumns()
        {
            return SctViewModel.AllColumns.Select(descriptor => descriptor.Column);
        }

        /// <summary>Adds the tree table's buttons: expand all rows and collapse all rows (enabled when the table is a
        /// tree).</summary>
        protected void AddTreebleCommands()
        {
            Items.Add(CreateShellButton(new ShellRelayCommand((parameter, host, site) => SctViewModel.ExpandCollapseAll(true), (parameter, host, site) => SctViewModel.IsTree)
            {
                UniqueId = "SCT.ExpandAll",
                LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.FilteredTreeView_ExpandAll,
                UIType = "button"
            }));
            Items.Add(CreateShellButton(new ShellRelayCommand((parameter, host, site) => SctViewModel.ExpandCollapseAll(false), (parameter, host, site) => SctViewModel.IsTree)
            {
                UniqueId = "SCT.CollapseAll",
                LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.FilteredTreeView_CollapseAll,
                UIType = "button"
            }));
        }

        /// <summary>Makes a button that runs the command.</summary>
        /// <param name="command">The command (a command instance carries its parameter).</param>
        /// <returns>The button.</returns>
        protected ShellButton CreateShellButton(ICommandEx command)
        {
            var button = new ShellButton
            {
                Command = command,
                ToolTip = command.LabelTitle,
                Margin = new Thickness(2, 5, 2, 5),
                HorizontalAlignment = HorizontalAlignment.Left
            };
            var image = command.SmallImageSource;
            button.Content = image != null ? (object)new Image { Source = image, Width = 16, Height = 16 } : command.LabelTitle;
            return button;
        }

        /// <summary>Makes a vertical separator line between groups of the tool bar's controls.</summary>
        /// <param name="alignment">Where the separator stands.</param>
        /// <returns>The separator.</returns>
        protected FrameworkElement CreateVerticalSeparator(HorizontalAlignment alignment = HorizontalAlignment.Left)
        {
            return new Separator
            {
                Width = 1,
                Margin = new Thickness(4, 5, 4, 5),
                HorizontalAlignment = alignment,
                LayoutTransform = new System.Windows.Media.RotateTransform(90)
            };
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Panel.Children.Clear();
            foreach (var item in Items)
            {
                Panel.Children.Add(item);
            }
        }
    }
}
