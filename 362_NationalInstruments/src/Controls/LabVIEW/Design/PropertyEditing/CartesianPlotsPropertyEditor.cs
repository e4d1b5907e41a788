/*
 * Property-editor panel that lists a graph's plots and lets the user add, edit and delete them.
 * Setting the Plots dependency property runs OnPlotsChanged. That method binds the list and reads
 * the active designer selection. It then shows either the list and add button or the mixed
 * message, and caches the selected graph's model and its Plots list proxy. Button clicks pass the
 * row's plot to PlotsPropertyEditorInteractor, which the constructor creates after
 * InitializeComponent has bound the named XAML elements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for CartesianPlotsPropertyEditor.xaml
    /// </summary>
    public class CartesianPlotsPropertyEditor : UserControl
    {
        /// <summary>
        /// DependencyProperty for the CartesianGraph ListOfPlots editor.
        /// </summary>
        public static readonly DependencyProperty PlotsProperty =
            DependencyProperty.Register(
                "Plots",
                typeof(PlotCollection),
                typeof(CartesianPlotsPropertyEditor),
                new PropertyMetadata(
                    (sender, e) =>
                    {
                        // The registration callback is static, so the editor instance is recovered
                        // from sender before forwarding to OnPlotsChanged.
                        var cartesianPlotsEditor = (CartesianPlotsPropertyEditor)sender;
                        cartesianPlotsEditor.OnPlotsChanged();
                    }));

        private ListModelElement _plotsProxy;
        private GraphModelElement _graphModel;

        internal TextBlock _mixedMessage;
        internal ItemsControl _propertyListing;
        internal Button _addButton;
        private bool _contentLoaded;

        internal GraphModelElement GraphModel
        {
            get
            {
                return _graphModel;
            }
        }

        internal PlotsPropertyEditorInteractor Interactor;

        internal ListModelElement PlotsModel
        {
            get
            {
                return _plotsProxy;
            }
        }

        /// <summary>
        /// Gets or sets the list of plots for the cartesian graph.
        /// </summary>
        /// <value>The PlotCollection.</value>
        public PlotCollection Plots
        {
            get { return (PlotCollection)GetValue(PlotsProperty); }
            set { SetValue(PlotsProperty, value); }
        }

        public CartesianPlotsPropertyEditor()
        {
            InitializeComponent();
            Interactor = new PlotsPropertyEditorInteractor(this);
        }

        /// <summary>
        /// Called when Plots is changed.
        /// </summary>
        private void OnPlotsChanged()
        {
            // The list is bound before the selection check, so its rows follow Plots even when the
            // panel is about to show the mixed message.
            _propertyListing.ItemsSource = Plots;
            DocumentEditSite ed = DocumentEditSite.GetEditSite(this);
            IUserInterface ui = ed.Host.CompositionContainer.GetExportedValue<IUserInterface>();

            // Keeps only selected items whose model is a graph and takes their views; a view that
            // is not a FrameworkElement becomes a null entry but still counts toward graphCount.
            IList<FrameworkElement> selectedXYGraphs = ui.ActiveSelection.Where(
                item => item.Model is GraphModelElement).Select(
                item => item.View as FrameworkElement).ToList();

            int graphCount = selectedXYGraphs.Count();

            // Multiple / No Graphs selected.
            if (graphCount > 1 || Plots == null || graphCount == 0)
            {
                // Zero graphs, more than one graph (two selected graphs give a count of 2) or no
                // plot collection all hide the list and add button and show the mixed message
                // instead.
                this._propertyListing.Visibility = Visibility.Collapsed;
                this._addButton.Visibility = Visibility.Collapsed;
                this._mixedMessage.Visibility = Visibility.Visible;
            }
            else if (graphCount == 1)
            {
                this._propertyListing.Visibility = Visibility.Visible;
                this._addButton.Visibility = Visibility.Visible;
                this._mixedMessage.Visibility = Visibility.Collapsed;
                // The graph model is refreshed only in the single-graph case, from the one
                // selected view; the as-cast leaves it null when that visual's model is not a
                // GraphModelElement.
                _graphModel = DesignerNodeHelpers.GetModelForVisual(selectedXYGraphs[0]) as GraphModelElement;
            }

            if (_graphModel != null)
            {
                // Fetches the graph's "Plots" reference property; the result is null unless it is
                // a ListModelElement, and PlotsModel returns it.
                _plotsProxy = _graphModel.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
            }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            Interactor.AddPlot();
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the row's plot from ItemsSource; the as-cast
            // passes null when it is something else.
            Interactor.LaunchDialog(((FrameworkElement)sender).DataContext as Plot);
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            Interactor.DeletePlot(((FrameworkElement)sender).DataContext as Plot);
        }

        /// <summary>
        /// Loads the XAML at most once, guarded by _contentLoaded, and binds the named elements
        /// that OnPlotsChanged uses; it must run before Plots is set or those fields are still
        /// null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/PropertyEditing/Cartes" +
                        "ianPlotsPropertyEditor.Silverlight.xaml", global::System.UriKind.Relative));
            this._mixedMessage = ((global::System.Windows.Controls.TextBlock)(this.FindName("_mixedMessage")));
            this._propertyListing = ((global::System.Windows.Controls.ItemsControl)(this.FindName("_propertyListing")));
            this._addButton = ((global::System.Windows.Controls.Button)(this.FindName("_addButton")));
        }
    }
}
