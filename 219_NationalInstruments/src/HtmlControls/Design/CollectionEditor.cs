// Written new: the configuration pane's collection editor that the HTML graphs, chart and intensity graph list their
// axes, plots and cursors in (HtmlGraphCommands); declared in no part. Only the members its callers use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// One entry of a collection editor: a child element (an axis, plot or cursor) with its name, icon and
    /// visibility. It is the parameter of the entry's delete, rename and show commands.
    /// </summary>
    public class CollectionEditorChildData : BaseCommandParameter
    {
        /// <summary>Gets or sets the name shown for the child; a rename stores the new text here before its command runs.</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets the icon shown before the name.</summary>
        public object ImageContent { get; set; }

        /// <summary>Gets or sets the child element.</summary>
        public Element ChildModel { get; set; }
    }

    /// <summary>
    /// The entries of a collection editor.
    /// </summary>
    public class CollectionEditorChildCollection : ObservableCollection<CollectionEditorChildData>
    {
    }

    /// <summary>
    /// A command shown as a collection editor: it lists the children that <c>getChildren</c> gives for the selected
    /// view model, and adds, deletes, renames, shows or hides and selects them through its commands.
    /// </summary>
    public class CollectionEditorCommand : ShellSelectionCommand
    {
        private readonly Func<IViewModel, CollectionEditorChildCollection> _getChildren;
        private readonly Func<IViewModel, bool> _select;

        /// <summary>Initializes a new instance of the <see cref="CollectionEditorCommand"/> class.</summary>
        /// <param name="addCommand">Adds a child; its parameter's <c>Parameter</c> is the editor.</param>
        /// <param name="deleteCommand">Deletes the child of the entry it is given.</param>
        /// <param name="renameCommand">Renames the child of the entry to the entry's name.</param>
        /// <param name="showCommand">Shows or hides the child of the entry.</param>
        /// <param name="getChildren">Lists the entries of the selected view model.</param>
        /// <param name="select">Selects the view model of a child.</param>
        public CollectionEditorCommand(ShellSelectionCommand addCommand, ShellSelectionCommand deleteCommand, ShellSelectionCommand renameCommand,
            ShellSelectionCommand showCommand, Func<IViewModel, CollectionEditorChildCollection> getChildren, Func<IViewModel, bool> select)
        {
            AddCommand = addCommand;
            DeleteCommand = deleteCommand;
            RenameCommand = renameCommand;
            ShowCommand = showCommand;
            _getChildren = getChildren;
            _select = select;
        }

        /// <summary>Gets the command that adds a child.</summary>
        public ShellSelectionCommand AddCommand { get; }

        /// <summary>Gets the command that deletes a child.</summary>
        public ShellSelectionCommand DeleteCommand { get; }

        /// <summary>Gets the command that renames a child.</summary>
        public ShellSelectionCommand RenameCommand { get; }

        /// <summary>Gets the command that shows or hides a child.</summary>
        public ShellSelectionCommand ShowCommand { get; }

        /// <summary>Lists the entries of a view model.</summary>
        /// <param name="viewModel">The selected view model.</param>
        /// <returns>The entries.</returns>
        public CollectionEditorChildCollection GetChildren(IViewModel viewModel) => _getChildren(viewModel);

        /// <summary>Selects the view model of a child.</summary>
        /// <param name="childViewModel">The child's view model.</param>
        /// <returns>Whether it was selected.</returns>
        public bool Select(IViewModel childViewModel) => _select(childViewModel);

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The editor runs its own commands; the editor command itself has nothing to do.
        }

        /// <inheritdoc />
        public override void AttachToVisual(PlatformVisual visual, ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            base.AttachToVisual(visual, parameter, selection, host, site);
            (visual.Visual as CollectionEditor)?.Attach(this, selection, host, site);
        }
    }

    /// <summary>
    /// Lists the children of the selection with a check box (visible), an icon and an editable name for each, and
    /// buttons to add a child and to delete the chosen one.
    /// </summary>
    public class CollectionEditor : ContentControl
    {
        private StackPanel _rows;
        private CollectionEditorCommand _command;
        private IEnumerable<IViewModel> _selection = Enumerable.Empty<IViewModel>();
        private ICompositionHost _host;
        private DocumentEditSite _site;

        /// <summary>Initializes a new instance of the <see cref="CollectionEditor"/> class.</summary>
        public CollectionEditor()
        {
            Children.CollectionChanged += OnChildrenChanged;
        }

        /// <summary>Makes the editor's content: a row for each entry, then the add and delete buttons.</summary>
        public void CreateContent()
        {
            _rows = new StackPanel();
            var addButton = new Button { Content = "+" };
            addButton.Click += (sender, e) => Add();
            var deleteButton = new Button { Content = "-" };
            deleteButton.Click += (sender, e) => Delete(SelectedChild);
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(addButton);
            buttons.Children.Add(deleteButton);
            var panel = new StackPanel();
            panel.Children.Add(_rows);
            panel.Children.Add(buttons);
            Content = panel;
            OnChildrenChanged(this, null);
        }

        /// <summary>Gets the entries shown.</summary>
        public CollectionEditorChildCollection Children { get; } = new CollectionEditorChildCollection();

        /// <summary>Gets the entry chosen last.</summary>
        public CollectionEditorChildData SelectedChild { get; private set; }

        /// <summary>Shows the children of a selection.</summary>
        /// <param name="command">The editor command.</param>
        /// <param name="selection">The selected view models.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site.</param>
        public void Attach(CollectionEditorCommand command, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            _command = command;
            _selection = selection?.ToList() ?? new List<IViewModel>();
            _host = host;
            _site = site;
            SelectedChild = null;
            Children.Clear();
            var first = _selection.FirstOrDefault();
            if (first != null)
            {
                foreach (var child in command.GetChildren(first))
                {
                    Children.Add(child);
                }
            }
        }

        /// <summary>Adds a child through the add command, which appends its entry to <see cref="Children"/>.</summary>
        public void Add()
        {
            Run(_command?.AddCommand, new BaseCommandParameter { Parameter = this });
        }

        /// <summary>Deletes an entry's child through the delete command, and the entry with it.</summary>
        /// <param name="child">The entry.</param>
        public void Delete(CollectionEditorChildData child)
        {
            if (child != null && Run(_command?.DeleteCommand, child))
            {
                Children.Remove(child);
                if (SelectedChild == child)
                {
                    SelectedChild = null;
                }
            }
        }

        /// <summary>Renames an entry's child through the rename command.</summary>
        /// <param name="child">The entry.</param>
        /// <param name="name">The new name.</param>
        public void Rename(CollectionEditorChildData child, string name)
        {
            child.Name = name;
            Run(_command?.RenameCommand, child);
        }

        /// <summary>Shows or hides an entry's child through the show command.</summary>
        /// <param name="child">The entry.</param>
        public void ToggleVisible(CollectionEditorChildData child)
        {
            Run(_command?.ShowCommand, child);
        }

        /// <summary>Chooses an entry and selects its child's view model.</summary>
        /// <param name="child">The entry.</param>
        /// <returns>Whether the child's view model was selected.</returns>
        public bool Select(CollectionEditorChildData child)
        {
            SelectedChild = child;
            var editControl = (_selection.FirstOrDefault() as ElementViewModel)?.EditControl;
            var childViewModel = editControl?.TryGetViewModelForModel(child.ChildModel) as IViewModel;
            return childViewModel != null && _command != null && _command.Select(childViewModel);
        }

        private bool Run(ShellSelectionCommand command, ICommandParameter parameter)
        {
            if (command == null || !command.CanExecute(parameter, _selection, _host, _site))
            {
                return false;
            }
            command.Execute(parameter, _selection, _host, _site);
            return true;
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_rows != null)
            {
                CreateRows();
            }
        }

        private void CreateRows()
        {
            _rows.Children.Clear();
            foreach (var child in Children)
            {
                var entry = child;
                var visible = new CheckBox { IsChecked = entry.Visible, VerticalAlignment = VerticalAlignment.Center };
                visible.Click += (s, a) =>
                {
                    // The axes' show command writes the state it set back into the entry; the others keep the click's.
                    entry.Visible = visible.IsChecked == true;
                    ToggleVisible(entry);
                    visible.IsChecked = entry.Visible;
                };
                var name = new TextBox { Text = entry.Name, MinWidth = 80 };
                name.LostFocus += (s, a) =>
                {
                    if (name.Text != entry.Name)
                    {
                        Rename(entry, name.Text);
                    }
                };
                name.GotFocus += (s, a) => Select(entry);
                var row = new StackPanel { Orientation = Orientation.Horizontal };
                row.Children.Add(visible);
                if (entry.ImageContent is UIElement icon)
                {
                    // An icon shows in one row only: one moved from an earlier row is taken out of it first.
                    ((icon as FrameworkElement)?.Parent as Panel)?.Children.Remove(icon);
                    row.Children.Add(icon);
                }
                row.Children.Add(name);
                _rows.Children.Add(row);
            }
        }
    }

    /// <summary>
    /// Shows a <see cref="CollectionEditorCommand"/> as a <see cref="CollectionEditor"/>.
    /// </summary>
    public class CollectionEditorFactory : VisualFactory
    {
        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var editor = new CollectionEditor();
            editor.CreateContent();
            return new PlatformVisual(editor);
        }
    }
}
