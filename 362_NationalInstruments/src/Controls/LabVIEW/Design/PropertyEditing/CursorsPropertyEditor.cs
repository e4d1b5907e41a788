/*
 * Property-editor panel that lists a graph's cursors with add, edit and delete buttons. Assigning
 * Cursors runs OnCursorsChanged, which rebinds the list and, when exactly one graph is selected,
 * records its model in GraphModel. CursorsPropertyEditorInteractor builds replacement collections
 * for add and delete and assigns them back to Cursors, which re-enters OnCursorsChanged. Edit
 * opens a modal dialog under an asynchronous transaction taken from the graph's transaction
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for CursorsPropertyEditor.xaml.
    /// </summary>
    public class CursorsPropertyEditor : UserControl
    {
        /// <summary>
        /// DependencyProperty for the Cursors.
        /// </summary>
        public static readonly DependencyProperty CursorsProperty =
            DependencyProperty.Register(
                "Cursors",
                typeof(CursorCollection),
                typeof(CursorsPropertyEditor),
                new PropertyMetadata(
                    (sender, e) =>
                    {
                        var cartesianCursorsEditor = (CursorsPropertyEditor)sender;
                        cartesianCursorsEditor.OnCursorsChanged();
                    }));

        internal TextBlock _mixedMessage;
        internal ItemsControl _propertyListing;
        internal Button _addButton;
        private bool _contentLoaded;

        public CursorsPropertyEditor()
        {
            InitializeComponent();
            // The interactor is created after the XAML fields are bound; it reads Cursors and
            // falls back to GraphModel for its transaction manager.
            this.Interactor = new CursorsPropertyEditorInteractor(this);
        }

        internal GraphModelElement GraphModel
        {
            get;
            private set;
        }

        internal CursorsPropertyEditorInteractor Interactor
        {
            get;
            private set;
        }

        private void OnCursorsChanged()
        {
            _propertyListing.ItemsSource = Cursors;
            DocumentEditSite ed = DocumentEditSite.GetEditSite(this);
            IUserInterface ui = ed.Host.CompositionContainer.GetExportedValue<IUserInterface>();

            // Keeps only selected items whose model is a graph and takes their views, so one graph
            // selected together with non-graph items still counts as a single graph.
            IList<FrameworkElement> selectedXYGraphs = ui.ActiveSelection.Where(
                item => item.Model is GraphModelElement).Select(
                item => item.View).ToList();

            // Only one graph with a non-null collection shows the list; GraphModel is assigned
            // only here and otherwise keeps its earlier value.
            if (selectedXYGraphs.Count() == 1 && Cursors != null)
            {
                this._propertyListing.Visibility = Visibility.Visible;
                this._addButton.Visibility = Visibility.Visible;
                this._mixedMessage.Visibility = Visibility.Collapsed;
                this.GraphModel = DesignerNodeHelpers.GetModelForVisual(selectedXYGraphs[0]) as GraphModelElement;
            }
            else
            {
                this._propertyListing.Visibility = Visibility.Collapsed;
                this._addButton.Visibility = Visibility.Collapsed;
                this._mixedMessage.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets the cursor collection.
        /// </summary>
        /// <value>The cursor collection.</value>
        public CursorCollection Cursors
        {
            get { return (CursorCollection)GetValue(CursorsProperty); }
            set { SetValue(CursorsProperty, value); }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            // AddCursor labels the new cursor CursorN with the lowest N from 1 not already in use,
            // so labels Cursor1 and Cursor2 give Cursor3, then replaces the whole collection.
            Interactor.AddCursor();
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            // The as-cast passes null when the row's DataContext is not a Cursor; deletion also
            // assigns a fresh collection to Cursors.
            this.Interactor.DeleteCursor(((FrameworkElement)sender).DataContext as Cursor);
        }

        /// <summary>
        /// Throws InvalidCastException when the DataContext is not a CursorWrapper, the row type
        /// that CursorCollectionConverter produces.
        /// </summary>
        private Cursor GetCursorFromPropertyListingClick(object sender)
        {
            FrameworkElement element = (FrameworkElement)sender;
            CursorWrapper wrapper = (CursorWrapper)element.DataContext;
            return wrapper.Cursor;
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            // Cursor models are found among the graph's Children by reflected type, and the
            // clicked cursor's position in Cursors picks the matching model, so both lists must
            // keep the same order: with Cursors A, B, C, clicking B gives index 1 and items[1].
            ListModelElement cursorsProxy = (ListModelElement)GraphModel.GetReferenceProperty(
                new PropertyIdentifier("Children"), true);
            var items = cursorsProxy.Where(
                model => model.ReflectedType == typeof(Cursor)).ToArray();
            Cursor cursor = (Cursor)((FrameworkElement)sender).DataContext;
            int index = Cursors.IndexOf(cursor);
            Interactor.LaunchDialog(items[index]);
        }

        /// <summary>
        /// Loads the XAML once and binds the three named elements that OnCursorsChanged shows and
        /// hides.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/PropertyEditing/Curso" +
                        "rsPropertyEditor.Silverlight.xaml", global::System.UriKind.Relative));
            this._mixedMessage = ((global::System.Windows.Controls.TextBlock)(this.FindName("_mixedMessage")));
            this._propertyListing = ((global::System.Windows.Controls.ItemsControl)(this.FindName("_propertyListing")));
            this._addButton = ((global::System.Windows.Controls.Button)(this.FindName("_addButton")));
        }
    }
}
