/*
 * Lets the user add and remove the horizontal and vertical axes of a Graph, and pick one axis to
 * edit in an embedded axis options panel. Each change is written to the graph's model element
 * inside source-modification transactions. It is also reflected in the dialog's own Axes
 * dependency property, which both list boxes bind to as ItemsSource and which is replaced with a
 * new AxisCollection on every add or remove. Selecting an axis in either list finds its model
 * element by position in the model's axes list, hands that element to the options panel and clears
 * the other list's selection. Removing an axis also drops the graph resource that holds it and
 * relinks plots that pointed at it to the first remaining axis of the same orientation. OK and
 * Cancel both unregister the panel's handlers and close, and differ only in the DialogOK value
 * they leave.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// This dialog is used to add and remove axes for a graph
    /// </summary>
    public partial class AxesRibbonDialog : BaseWindow
    {
        #region Private Members
        /// <summary>
        /// Property identifiers built once from model property names. Of these, the plot relinking
        /// passes _plotsPropIdentifier, _hScalePropIdentifier and _vScalePropIdentifier to the
        /// proxies, while InitializeNewAxis builds its own identifiers inline.
        /// </summary>
        private static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        private static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        private static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        private static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        private static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        private static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        private static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");
        /// <summary>
        /// The live graph control whose Axes, Resources and orientation counts the handlers read.
        /// </summary>
        private Graph _graph;
        /// <summary>
        /// Model element for _graph, found from the visual in the constructor. It owns the
        /// transaction manager that every add and remove runs through, and its resources and Plots
        /// list are edited when axes are removed.
        /// </summary>
        private GraphModelElement _graphProxy;
        /// <summary>
        /// Model list behind the graph's Axes property. Its items are located by IndexOfObject with
        /// a DoubleAxis, so each axis shown in the lists must also be in this list for the
        /// selection handlers to find its model element.
        /// </summary>
        private ListModelElement _axesProxy;
        /// <summary>
        /// Model element of the first axis at construction. UpdateGraphResources reads it, and the
        /// selection handlers leave it unchanged.
        /// </summary>
        private XamlElement _currentAxisModel;        

        /// <summary>
        /// Position last selected in each list, or -1 when none.
        /// </summary>
        private int _selectedXAxisIndex;
        private int _selectedYAxisIndex;
        #endregion
        #region Dependency properties

        /// <summary>
        /// This is the axes in the graph 
        /// </summary>
        public AxisCollection Axes
        {
            get { return (AxisCollection)GetValue(AxesProperty); }
            set { SetValue(AxesProperty, value); }
        }

        /// <summary>
        /// Registers a dependency property as the backing store for the Axes property. 
        /// This enables animation, styling, binding, and so forth.
        /// </summary>
        public static readonly DependencyProperty AxesProperty =
            DependencyProperty.Register("Axes", typeof(AxisCollection), typeof(AxesRibbonDialog), null);
        #endregion

        #region Constructor
        /// <summary>
        /// Needs a graph with at least one axis, because _axesProxy[0] and graph.Axes[0] are read
        /// before any count check, and that first axis must be a DoubleAxis since its Orientation
        /// is read. The first axis model seeds the options panel, and DialogOK starts false until
        /// OK is pressed.
        /// </summary>
        public AxesRibbonDialog(Graph graph)
        {
            InitializeComponent();
            _graph = graph;
            DialogOK = false;
            
            // Resolves the model element behind the visual graph; every later transaction and
            // resource change goes through it.
            _graphProxy = DesignerNodeHelpers.GetModelForVisual(_graph) as GraphModelElement;
            _axesProxy = _graphProxy.GetReferenceProperty(new PropertyIdentifier("Axes"), true) as ListModelElement;
            _currentAxisModel = _axesProxy[0];

            // The first axis decides which list starts with a selection: a horizontal axis is
            // selected in the x list, and any other orientation in the y list.
            DoubleAxis checkAxis = graph.Axes[0] as DoubleAxis;
            if (checkAxis.Orientation == Orientation.Horizontal)
                _xAxesList.SelectedItem = checkAxis;
            else
                _yAxesList.SelectedItem = checkAxis;

            //Bind dependency properties
            Binding xsource = new Binding();
            // Both lists bind to this dialog's Axes property rather than to the graph, so each
            // replacement of Axes refreshes both lists.
            xsource.Source = this;
            xsource.Path = new PropertyPath("Axes");
            _xAxesList.SetBinding(ListBox.ItemsSourceProperty, xsource);

            Binding ysource = new Binding();
            ysource.Source = this;
            ysource.Path = new PropertyPath("Axes");
            _yAxesList.SetBinding(ListBox.ItemsSourceProperty, ysource);

            //Update the axis option panel
            if (_graph.Axes.Count > 0)
            {
                // Repeats the orientation test so the list matching the first axis gets index 0.
                // The panel is then given the first axis model directly, because the selection
                // handlers are not attached yet.
                if (checkAxis.Orientation == Orientation.Horizontal)
                    _xAxesList.SelectedIndex = 0;
                else
                    _yAxesList.SelectedIndex = 0;

                _axisOptions.SetAxis(_currentAxisModel);
            }

            // A remove button stays enabled only while two or more axes of its orientation exist.
            // With one horizontal and two vertical axes, only the remove-y button is enabled.
            if (_graph.Axes.Where(xaxis => (xaxis.Orientation == Orientation.Horizontal)).Count() < 2)
            {
                _RemoveXAxisButton.IsEnabled = false;
            }

            if (_graph.Axes.Where(yaxis => (yaxis.Orientation == Orientation.Vertical)).Count() < 2)
            {
                _RemoveYAxisButton.IsEnabled = false;
            }

            // Handlers are attached last, so the selections made above do not run them.
            _xAxesList.SelectionChanged += new SelectionChangedEventHandler(XAxesList_SelectionChanged);
            _yAxesList.SelectionChanged += new SelectionChangedEventHandler(YAxesList_SelectionChanged);
        }
        #endregion

        #region Methods

        #region XAxesList_SelectionChanged
        /// <summary>
        /// Handles a new selection in the x list: the chosen axis is mapped to its model element,
        /// shown in the options panel, and the y list's selection is cleared.
        /// </summary>
        private void XAxesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing a selection raises this event with no added items. This guard skips that
            // case, which is what happens when the y handler sets this list to -1.
            if (e.AddedItems.Count > 0)
            {
                DoubleAxis currentAxis = e.AddedItems[0] as DoubleAxis;
                ListBox currentList = sender as ListBox;
                // Acts only if the axis is a DoubleAxis, the event comes from the x list itself,
                // and that list still holds a selection.
                if ((currentAxis != null) && (object.ReferenceEquals(currentList, _xAxesList)) && (_xAxesList.SelectedIndex >= 0))
                {
                    // IndexOfObject finds the position of the model element that wraps this axis;
                    // the lookup relies on the axis being in _axesProxy.
                    XamlElement selectedAxisProxy = _axesProxy[_axesProxy.IndexOfObject(currentAxis)];
                    // Pass the model axis element to the axis options panel
                    _axisOptions.SetAxis(selectedAxisProxy);   
                    _selectedXAxisIndex = _xAxesList.SelectedIndex;
                    // Keeps at most one list selected. Setting the y list to -1 fires its handler
                    // with no added items, so the two handlers do not trigger each other in a
                    // loop.
                    _yAxesList.SelectedIndex = -1;
                }
            }

        }
        #endregion

        #region YAxesList_SelectionChanged
        /// <summary>
        /// Mirror of the x handler for the y list: the axis model goes to the options panel, its
        /// index is kept and the x list's selection is cleared.
        /// </summary>
        private void YAxesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count != 0)
            {
                DoubleAxis currentAxis = e.AddedItems[0] as DoubleAxis;
                ListBox currentList = sender as ListBox;
                if ((currentAxis != null) && (object.ReferenceEquals(currentList, _yAxesList)) && (_yAxesList.SelectedIndex >= 0))
                {
                    XamlElement selectedAxisProxy = _axesProxy[_axesProxy.IndexOfObject(currentAxis)];
                    // Pass the model axis element to the axis options panel
                    _axisOptions.SetAxis(selectedAxisProxy);
                    _selectedYAxisIndex = _yAxesList.SelectedIndex;
                    _xAxesList.SelectedIndex = -1;
                }
            }
        }
        #endregion

        #region InitializeNewAxis
        /// <summary>
        /// Creates a DoubleAxis of the given orientation, adds it to the model's axes list, appends
        /// it to the dialog's Axes, then writes its divisions, grid lines and orientation onto its
        /// new model element. Returns the axis so callers can select it.
        /// </summary>
        private DoubleAxis InitializeNewAxis(Orientation orientation)
        {
            //Create new axis with default property settings
            DoubleAxis newAxis = new DoubleAxis();

            //Set axis orientation
            newAxis.Orientation = orientation;
            // Division and grid line objects are created here so the model element below receives
            // them. MinorDivisions is copied as the new axis holds it.
            newAxis.MajorDivisions = new RangeLabeledDivisions();
            newAxis.MajorGridLines = new GridLines();

            // The axis is added in its own transaction first, because its model element can only
            // be looked up in _axesProxy once it has been added.
            using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
            {
                _axesProxy.AddObject(newAxis);
                transaction.Commit();
            }

            // A new collection is built and assigned instead of adding to the current one, so the
            // Axes property gets a new value and both bound lists receive it.
            AxisCollection updatedAxes = new AxisCollection();
            updatedAxes.AddRange(Axes);
            updatedAxes.Add(newAxis);
            this.Axes = updatedAxes;

            int index = _axesProxy.IndexOfObject(newAxis);
            XamlElement newAxisModel = _axesProxy[index];

            // The second transaction writes the new axis's values onto its model element as value
            // properties.
            using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
            {
                newAxisModel.SetValueProperty(new PropertyIdentifier("MajorDivisions"), newAxis.MajorDivisions);
                newAxisModel.SetValueProperty(new PropertyIdentifier("MinorDivisions"), newAxis.MinorDivisions);
                newAxisModel.SetValueProperty(new PropertyIdentifier("MajorGridLines"), newAxis.MajorGridLines);
                newAxisModel.SetValueProperty(new PropertyIdentifier("Orientation"), newAxis.Orientation);
                transaction.Commit();
            }

            return newAxis;
        }

        #endregion

        #region AddXAxis_Click
        /// <summary>
        /// Adds a horizontal axis and selects it. Setting the selection runs
        /// XAxesList_SelectionChanged, which shows the new axis in the options panel.
        /// </summary>
        private void AddXAxis_Click(object sender, RoutedEventArgs e)
        {
            DoubleAxis newAxis = InitializeNewAxis(Orientation.Horizontal);

            // With a single axis the new one is at index 0; otherwise its index is its position
            // among the horizontal axes. For Axes of x0, y0 and a new x1, the horizontal axes are
            // x0 and x1, so the index is 1.
            if(Axes.Count == 1)
            {
                _selectedXAxisIndex = 0;
            }
            else
            {
                _selectedXAxisIndex = Axes.Where(axis => axis.Orientation == Orientation.Horizontal).IndexOf(newAxis);
            }
            _xAxesList.SelectedIndex = _selectedXAxisIndex;

            //If there are more than 1 x-axes, activate the remove button
            if (_graph.Axes.Where(xaxis => (xaxis.Orientation == Orientation.Horizontal)).Count() > 1)
            {
                // A second horizontal axis re-enables removal, which the constructor or an earlier
                // removal may have disabled.
                _RemoveXAxisButton.IsEnabled = true;
            }
        }

        #endregion

        #region MinusXAxis_Click
        /// <summary>
        /// Removes the selected x axis in three transactions: first its graph resource, then its
        /// model element, then the relinking of plots that used it. Between the second and third
        /// transactions, the dialog's Axes is replaced without the axis.
        /// </summary>
        private void MinusXAxis_Click(object sender, RoutedEventArgs e)
        {
            //Remove the axis from the AxesList
            DoubleAxis currentAxis = _xAxesList.SelectedItem as DoubleAxis;
            // With no x axis selected nothing is removed, but the button state at the end is still
            // refreshed.
            if (currentAxis != null)
            {
                #region Remove referenced axis resource
                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    // Only the first resource whose value is this exact axis instance is removed.
                    foreach (string key in _graph.Resources.Keys)
                    {
                        if (object.ReferenceEquals(_graph.Resources[key], currentAxis))
                        {
                            _graphProxy.RemoveResource(key);
                            break;
                        }
                    }
                    transaction.Commit();
                }
                #endregion

                #region Remove _axesProxy
                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    _axesProxy.RemoveObject(currentAxis);
                    transaction.Commit();
                }
                #endregion

                #region Remove graph Axes from the collection
                // Axes is rebuilt without the axis before relinking, so the removed axis cannot be
                // picked below as the first remaining horizontal axis.
                AxisCollection updatedAxes = new AxisCollection();
                updatedAxes.AddRange(Axes);
                updatedAxes.Remove(currentAxis);
                this.Axes = updatedAxes;
                #endregion

                #region When the last axis is removed, set _SelectedIndex to -1
                // -1 clears the x list when no axis is left.
                if (Axes.Count == 0)
                {
                    _selectedXAxisIndex = -1;
                    _xAxesList.SelectedIndex = _selectedXAxisIndex;
                }
                #endregion

                #region Assign first x-axis to the horizontal scale of each plot with the removed axis

                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    ListModelElement plotsPropertyElement = _graphProxy.GetReferenceProperty(_plotsPropIdentifier, true) as ListModelElement;
                    ListModelElement plots = plotsPropertyElement;

                    // The cast assumes that every proxied element in the Plots list is a Plot.
                    // Every plot that uses the removed axis is relinked.
                    Predicate<XamlElement> predicate = p => object.ReferenceEquals(((Plot)p.ProxiedObject).HorizontalScale, currentAxis);
                    // ToList collects the matching plots before the loop changes their
                    // HorizontalScale, so relinking does not alter which plots the query yields.
                    foreach (XamlElement plotProxy in plots.Where(p => predicate(p)).ToList())
                    {
                        // The replacement is the first horizontal axis left in Axes. For remaining
                        // Axes of y0 and x1, with x1 held in the graph resources under key K, each
                        // matching plot's HorizontalScale becomes a static resource reference to
                        // K.
                        DoubleAxis firstXAxis = Axes.FirstOrDefault(a => a.Orientation == Orientation.Horizontal) as DoubleAxis;
                        if (firstXAxis != null)
                        {
                            // The key is looked up by identity in the graph resources. If the axis
                            // has no resource, the link is cleared.
                            string axisKey = string.Empty;
                            foreach (string key in _graph.Resources.Keys)
                            {
                                if (object.ReferenceEquals(_graph.Resources[key], firstXAxis))
                                {
                                    axisKey = key;
                                    break;
                                }
                            }
                            if (axisKey.Length > 0)
                                plotProxy.SetPropertyAsStaticResource(_hScalePropIdentifier, axisKey, true);
                            else
                                plotProxy.ClearValueProperty(_hScalePropIdentifier);
                        }
                        else
                        {
                            // With no horizontal axis left, the plot's horizontal scale is
                            // cleared.
                            plotProxy.ClearValueProperty(_hScalePropIdentifier);
                        }
                    }
                    transaction.Commit();
                }
                #endregion

            }

            // Recounted from the graph after the removal; with fewer than two horizontal axes,
            // removal is disabled.
            if (_graph.Axes.Where(xaxis => (xaxis.Orientation == Orientation.Horizontal)).Count() < 2)
            {
                _RemoveXAxisButton.IsEnabled = false;
            }
        }
        #endregion

        #region AddYAxis_Click
        /// <summary>
        /// Adds a vertical axis and selects it through the y list, which runs
        /// YAxesList_SelectionChanged. Its index is found as in AddXAxis_Click, but among the
        /// vertical axes.
        /// </summary>
        private void AddYAxis_Click(object sender, RoutedEventArgs e)
        {
            DoubleAxis newAxis = InitializeNewAxis(Orientation.Vertical);

            if (Axes.Count == 1)
            {
                _selectedYAxisIndex = 0;
            }
            else
            {
                _selectedYAxisIndex = Axes.Where(axis => axis.Orientation == Orientation.Vertical).IndexOf(newAxis);
            }
            _yAxesList.SelectedIndex = _selectedYAxisIndex;

            //If there are more than 1 y-axes, activate the delete button
            if (_graph.Axes.Where(yaxis => (yaxis.Orientation == Orientation.Vertical)).Count() > 1)
            {
                _RemoveYAxisButton.IsEnabled = true;
            }
        }
        #endregion

        #region MinusYAxis_Click
        /// <summary>
        /// Removes the selected y axis with the same three transactions as MinusXAxis_Click,
        /// relinking each affected plot's VerticalScale to the first vertical axis left.
        /// </summary>
        private void MinusYAxis_Click(object sender, RoutedEventArgs e)
        {
            //Remove the axis from the AxesList
            DoubleAxis currentAxis = _yAxesList.SelectedItem as DoubleAxis;
            if (currentAxis != null)
            {
                #region Remove referenced axis resource
                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    foreach (string key in _graph.Resources.Keys)
                    {
                        if (object.ReferenceEquals(_graph.Resources[key], currentAxis))
                        {
                            _graphProxy.RemoveResource(key);
                            break;
                        }
                    }
                    transaction.Commit();
                }
                #endregion

                #region Remove _axesProxy
                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    _axesProxy.RemoveObject(currentAxis);
                    transaction.Commit();
                }
                #endregion

                #region Remove graph Axes from the collection
                // Axes is replaced before relinking, so the removed axis is not a candidate for
                // the first vertical axis.
                AxisCollection updatedAxes = new AxisCollection();
                updatedAxes.AddRange(Axes);
                updatedAxes.Remove(currentAxis);
                this.Axes = updatedAxes;
                #endregion

                #region When the last axis is removed, set _SelectedIndex to -1
                if (Axes.Count == 0)
                {
                    _selectedXAxisIndex = -1;
                    _xAxesList.SelectedIndex = _selectedXAxisIndex;
                }
                #endregion

                #region Assign first y-axis to the vertical scale of each plot with the removed axis

                using (IActiveTransaction transaction = _graphProxy.TransactionManager.BeginTransaction("Changing axis properties", TransactionPurpose.SourceModification))
                {
                    ListModelElement plotsPropertyElement = _graphProxy.GetReferenceProperty(_plotsPropIdentifier, true) as ListModelElement;
                    ListModelElement plots = plotsPropertyElement;

                    // As in the x-axis branch, every plot whose vertical scale is the
                    // removed axis gets relinked.
                    Predicate<XamlElement> predicate = p => object.ReferenceEquals(((Plot)p.ProxiedObject).VerticalScale, currentAxis);
                    // Matches are collected before the loop, so changing VerticalScale does not
                    // affect the enumeration.
                    foreach (XamlElement plotProxy in plots.Where(p => predicate(p)).ToList())
                    {
                        // When no vertical axis is left, the else branch clears the plot's
                        // vertical scale.
                        DoubleAxis firstYAxis = Axes.FirstOrDefault(a => a.Orientation == Orientation.Vertical) as DoubleAxis;
                        if (firstYAxis != null)
                        {
                            // The key is looked up by identity in the graph resources. If the axis
                            // has no resource, the key stays empty and the link is cleared.
                            string axisKey = string.Empty;
                            foreach (string key in _graph.Resources.Keys)
                            {
                                if (object.ReferenceEquals(_graph.Resources[key], firstYAxis))
                                {
                                    axisKey = key;
                                    break;
                                }
                            }
                            if (axisKey.Length > 0)
                                plotProxy.SetPropertyAsStaticResource(_vScalePropIdentifier, axisKey, true);
                            else
                                plotProxy.ClearValueProperty(_vScalePropIdentifier);
                        }
                        else
                        {
                            plotProxy.ClearValueProperty(_vScalePropIdentifier);
                        }
                    }
                    transaction.Commit();
                }
                #endregion
            }

            // With fewer than two vertical axes, removal is disabled.
            if (_graph.Axes.Where(yaxis => (yaxis.Orientation == Orientation.Vertical)).Count() < 2)
            {
                _RemoveYAxisButton.IsEnabled = false;
            }
        }
        #endregion

        #region UpdateGraphResources
        /// <summary>
        /// Renames the resource holding the current axis model's axis to the axis Label followed by
        /// Scale, and points the plots that use that axis at the new key, all in one transaction.
        /// If Label is the string Time, the new key is TimeScale. If no resource holds the axis,
        /// the transaction commits with no change.
        /// </summary>
        private void UpdateGraphResources()
        {
            DoubleAxis selectedAxis = _currentAxisModel.ProxiedObject as DoubleAxis;
            using (IActiveTransaction transaction = _currentAxisModel.TransactionManager.BeginTransaction("Begin transaction for changing axis properties", TransactionPurpose.SourceModification))
            {
                foreach (string key in _graph.Resources.Keys)
                {
                    if (object.ReferenceEquals(_graph.Resources[key], selectedAxis))
                    {
                        // The plots list is fetched before the old resource is removed. The same
                        // list is then walked once for horizontal-scale matches and once for
                        // vertical-scale matches.
                        ListModelElement plotsPropertyElement = _graphProxy.GetReferenceProperty(_plotsPropIdentifier, true) as ListModelElement;
                        _graphProxy.RemoveResource(key);
                        // The resource is added back under the derived key, with the axis model
                        // element as its value.
                        _graphProxy.AddResource(((Scale)selectedAxis).Label + "Scale", _currentAxisModel);

                        ListModelElement plotsIX = plotsPropertyElement;
                        foreach (XamlElement plotElement in plotsIX.Where(p => object.ReferenceEquals(((Plot)p.ProxiedObject).HorizontalScale, selectedAxis)))
                        {
                            plotElement.SetPropertyAsStaticResource(_hScalePropIdentifier, ((Scale)selectedAxis).Label + "Scale", true);
                        }

                        ListModelElement plotsIY = plotsPropertyElement;
                        foreach (XamlElement plotElement in plotsIY.Where(p => object.ReferenceEquals(((Plot)p.ProxiedObject).VerticalScale, selectedAxis)))
                        {
                            plotElement.SetPropertyAsStaticResource(_vScalePropIdentifier, ((Scale)selectedAxis).Label + "Scale", true);
                        }
                        // Only the first matching key is handled, and the loop over the keys ends
                        // right after the resources are changed.
                        break;
                    }
                }
                transaction.Commit();
            }
        }
        #endregion

        #region DialogOK
        /// <summary>
        /// return if OK button is clicked
        /// </summary>
        public bool DialogOK
        { get; set; }

        /// <summary>
        /// Unregisters the options panel's handlers before closing, then reports acceptance through
        /// DialogOK.
        /// </summary>
        private void OKButtonClick(object sender, RoutedEventArgs e)
        {

            #region Unregister events
            _axisOptions.UnregisterEventHandlers();
            #endregion
            DialogOK = true;
            this.Close();
        }
        #endregion

        #region CancelButtonClickc
        /// <summary>
        /// Same as OK but leaves DialogOK false. The transactions committed while the dialog was
        /// open are not undone here.
        /// </summary>
        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {

            #region Unregister events
            _axisOptions.UnregisterEventHandlers();
            #endregion
            DialogOK = false;
            this.Close();
            
        }
        #endregion

        #endregion
    }
}
