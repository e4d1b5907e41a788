/*
 * Keeps a design-time model of a graph front panel element in step with the Graph view it proxies,
 * mainly its axes, plots and cursors. OnViewAdded captures the Graph and the Axes and Plots list
 * models and selects their first entries. Properties then exposes Cursors, Axes and Plots as
 * collection entries. Edits to those three go through SetPropertyValue to SetAxes, SetPlots or
 * SetCursors, which diff the view's current collection against the requested one, remove and
 * insert model entries, move the selection and enlist the old and new collections with the
 * transaction recruiter. AddFusedParameters and ItemsToAddToSelection scan the front panel for
 * elements bound by ElementName to this graph through ItemsSource, Graph or CursorsSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.MarkupExtensions;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.SourceModel.Design;
using NationalInstruments.LabVIEW.VI.SourceModel.Design.Utilities;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.Controls.Rendering;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Models the Graph front panel element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.Controls.Graph")]
    public class GraphModelElement : FrontPanelModelElement, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// The Graph view captured in OnViewAdded; Properties and GetPropertyValue cast it to
        /// LayeredGraph, so a Graph view must have been added before either is used.
        /// </summary>
        private Graph _graph;
        /// <summary>
        /// Snapshot of the view's axes, rebuilt on each SetAxes call and enlisted there as the old
        /// value of the transaction.
        /// </summary>
        private AxisCollection _currentAxes;
        /// <summary>
        /// Snapshot of the view's plots, rebuilt on each SetPlots call and enlisted there as the
        /// old value of the transaction.
        /// </summary>
        private PlotCollection _currentPlots;
        /// <summary>
        /// Static identifiers shared by all instances and reused by SetAxes and
        /// UpdatePlotModelFromPlot when reading and writing model properties.
        /// </summary>
        private static PropertyIdentifier _rendererPropIdentifier = new PropertyIdentifier("Renderer");
        private static PropertyIdentifier _plotRenderersPropIdentifier = new PropertyIdentifier("PlotRenderers");
        private static PropertyIdentifier _strokePropIdentifier = new PropertyIdentifier("Stroke");
        private static PropertyIdentifier _fillPropIdentifier = new PropertyIdentifier("Fill");
        private static PropertyIdentifier _axesPropIdentifier = new PropertyIdentifier("Axes");
        private static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        private static PropertyIdentifier _orientationPropIdentifier = new PropertyIdentifier("Orientation");
        private static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        
        /// <summary>
        /// List models for Axes and Plots fetched in OnViewAdded; SetAxes, SetPlots and
        /// UpdatePlotsFromDataChange fetch the list again instead of reading these fields.
        /// </summary>
        private ListModelElement _axesModel;
        private ListModelElement _plotsModel;
        /// <summary>
        /// The current selections are model elements taken from the list models, not view objects;
        /// they change only through the Selected properties, which raise change notifications.
        /// </summary>
        private XamlElement _selectedAxis;
        private XamlElement _selectedPlot;
        private XamlElement _selectedCursor;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphModelElement"/> class.
        /// </summary>
        public GraphModelElement()
        {
            // Both snapshots are non-null from construction; SetAxes and SetPlots replace them
            // with fresh copies of the view's collections.
            _currentAxes = new AxisCollection();
            _currentPlots = new PlotCollection();
        }

        /// <summary>
        /// Called when the view has been added.
        /// </summary>
        /// <param name="entry">The entry for the view that was added.</param>
        protected override void OnViewAdded(ProxiedElementEntry entry)
        {
            base.OnViewAdded(entry);
            // When the added view is not a Graph, _graph becomes null and none of the list models
            // or selections are set up.
            _graph = entry.ProxiedElement as Graph;
            if (_graph != null)
            {
                // Passing true to GetReferenceProperty here and below; the Count checks that
                // follow rely on both lookups yielding a ListModelElement.
                _axesModel = this.GetReferenceProperty(_axesPropIdentifier, true) as ListModelElement;
                _plotsModel = this.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
                // Selection starts on the first axis and the first plot; an empty list leaves that
                // selection unchanged, which is null on a new instance.
                if (_axesModel.Count > 0)
                {
                    SelectedAxis = _axesModel[0];
                }
                if (_plotsModel.Count > 0)
                {
                    SelectedPlot = _plotsModel[0];
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show the default binding editor.
        /// </summary>
        public override bool ShowDefaultBindingEditor
        {
            // Always false for graphs, so the default binding editor is never offered.
            get { return false; }
        }

        /// <summary>
        /// Gets the properties provided by the base element.
        /// </summary>
        public IEnumerable<PropertyEntry> GetBaseProperties()
        {
            // Returns the base list unchanged; the Properties iterator below enumerates it instead
            // of reading base.Properties directly.
            return base.Properties;
        }

        /// <summary>
        /// Gets all of the properties on the control.
        /// </summary>
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                {
                    // Cursors is always yielded first and is not taken from the base list; it
                    // wraps the Cursor-typed children of the graph. Because Properties is an
                    // iterator, this cast runs only when enumeration starts, so _graph must be a
                    // LayeredGraph by then.
                    CollectionPropertyEntry newEntry = new CollectionPropertyEntry(
                        new CursorCollection(((LayeredGraph)_graph).Children.OfType<Cursor>()), "Cursors", "Cursors", "Graph");
                    yield return newEntry;
                }

                // Each base entry passes through as it is, except that Axes and Plots are swapped
                // for CollectionPropertyEntry objects that wrap the live _graph collections, and
                // only while at least one view is proxied.
                foreach (PropertyEntry entry in GetBaseProperties())
                {
                    // With no proxied view, every base entry, Axes and Plots included, is yielded
                    // unchanged.
                    if (this.ProxiedEntries.Count() > 0)
                    {
                        var proxiedElement = this.ProxiedEntries.First().ProxiedElement;
                        if (0== string.Compare(entry.PropertyName, "Axes"))
                        {
                            CollectionPropertyEntry newEntry = new CollectionPropertyEntry(
                                _graph.Axes, "Axes", "Axes", "Graph");
                            yield return newEntry;
                        }
                        else if (0 == string.Compare(entry.PropertyName, "Plots"))
                        {
                            CollectionPropertyEntry newEntry = new CollectionPropertyEntry(
                                _graph.Plots, "Plots", "Plots", "Graph");
                            yield return newEntry;
                        }
                        else
                        {
                            yield return entry;
                        }
                    }
                    else
                    {
                        yield return entry;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value of a given property.
        /// </summary>
        /// <param name="propIdent">The property whose value will be set.</param>
        /// <param name="value">The value to set.</param>
        /// <param name="useTransactions">True if a transaction should be used; otherwise, false.</param>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            // The base stores the value first; a DataSource assignment then rebuilds plot models
            // only when the value is a non-empty array, so a null, a non-array or an empty array
            // leaves the plots untouched.
            base.SetValueProperty(propIdent, value, useTransactions);
            if (propIdent.Name.Equals("DataSource"))
            {
                if (value is Array)
                {
                    if ((value as Array).Length > 0)
                    {
                        UpdatePlotsFromDataChange();
                    }
                }
            }
        }

        private void UpdatePlotsFromDataChange()
        {
            // The callback given to UpdateFromProxiedList takes a proxied object and returns a new
            // Plot model element that wraps it.
            ListModelElement plotList = this.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
            XamlElementFactory factory = Host.GetExportedValue<XamlElementFactory>();
            plotList.UpdateFromProxiedList((obj) =>
                {
                    // FromType is called with false; the new model receives the object as its
                    // proxied object before UpdatePlotModelFromPlot copies renderer brushes and
                    // scale references into it.
                    XamlElement builder = (XamlElement)factory.FromType(typeof(Plot), false);
                    builder.AddProxiedObject(obj);
                    UpdatePlotModelFromPlot(builder, obj as Plot);
                    return builder;
                });
        }


        /// <summary>
        /// Sets the axes for the graph.
        /// </summary>
        /// <param name="inputAxes">The axes to set.</param>
        /// <param name="undoCall">True to enlist in a transaction; otherwise, false.</param>
        internal virtual void SetAxes(AxisCollection inputAxes, bool undoCall)
        {
            // With undoCall true the method returns at once; the callback enlisted at the end of
            // this method calls SetAxes that way.
            if (undoCall)
            {
                return;
            }

            // Without a proxied view there is no graph to diff against, so nothing changes and no
            // transaction is enlisted.
            if (this.ProxiedEntries.Count() == 0)
            {
                return;
            }

            Graph proxy = this.ProxiedEntries.First().ProxiedElement as Graph;

            // A fresh copy of the view's axes; it becomes the old value enlisted with the
            // transaction at the end of the method.
            _currentAxes = new AxisCollection();
            _currentAxes.AddRange(proxy.Axes);


            // Both queries are deferred and run during the loops below, testing membership with
            // Contains. Example: current axes {A, B} and inputAxes {B, C} give A to delete and C
            // to add.
            var axisToDelete = from p in _currentAxes where !inputAxes.Contains(p) select p;
            var axisToAdd = from p in inputAxes where !_currentAxes.Contains(p) select p;
            // originalCount starts as the axis count so that additions go at the end; after each
            // removal it holds the removed axis's model index, so later insertions land there.
            // Example: models [A, B, C], B removed at index 1, so originalCount is 1 and an added
            // D is inserted at index 1.
            int originalCount = proxy.Axes.Count;
            ListModelElement axesList = this.GetReferenceProperty(_axesPropIdentifier, true) as ListModelElement;

            foreach (ICartesianAxis axis in axisToDelete)
            {
                // If the visual tree contains a reference to the axes then remove that as well.
                int axisIndex = 0;
                // Only the first resource key holding this exact axis instance is removed; the
                // break right after RemoveResource also stops enumerating Keys once the resources
                // have changed.
                foreach (string key in proxy.Resources.Keys)
                {
                    if(ReferenceEquals(proxy.Resources[key],axis))
                    {
                        this.RemoveResource(key);
                        break;
                    }
                }
                // axisIndex pairs each plot in proxy.Plots with the model at the same position in
                // this list, so the two lists must line up in order.
                ListModelElement plotListModel = this.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
                foreach (Plot plot in proxy.Plots)
                {
                    XamlElement plotModel = plotListModel[axisIndex];
                    axisIndex++;

                    // A plot whose HorizontalScale is the deleted axis is repointed, through the
                    // resource key that holds it, to the first axis in inputAxes with Vertical
                    // orientation; First throws when there is none, and continue skips the
                    // vertical check for that plot.
                    if(ReferenceEquals(axis, plot.HorizontalScale))
                    {
                        var newScale = inputAxes.First(t => t.Orientation == System.Windows.Controls.Orientation.Vertical);
                        foreach (string key in proxy.Resources.Keys)
                        {
                            if (ReferenceEquals(proxy.Resources[key], newScale))
                            {
                                plotModel.SetPropertyAsStaticResource(new PropertyIdentifier("HorizontalScale"), key, true);
                                break;
                            }
                        }
                        continue;
                    }
                    // A plot whose VerticalScale is the deleted axis is repointed the same way, to
                    // the first axis in inputAxes with Horizontal orientation; when no resource
                    // key holds that axis the plot model is left as it was.
                    if (ReferenceEquals(axis, plot.VerticalScale))
                    {
                        var newScale = inputAxes.First(t => t.Orientation == System.Windows.Controls.Orientation.Horizontal);
                        foreach (string key in proxy.Resources.Keys)
                        {
                            if (ReferenceEquals(proxy.Resources[key], newScale))
                            {
                                plotModel.SetPropertyAsStaticResource(new PropertyIdentifier("VerticalScale"), key, true);
                                break;
                            }
                        }
                    }
                }

                // After a removal, selection moves to the previous axis, or to the first axis when
                // the removed one was at index 0. If the list is now empty, no axis is
                // selected.
                if (axesList.ContainsObject(axis))
                {
                    // Before we delete the axis, update the selected Axis
                    originalCount = axesList.IndexOfObject(axis);
                    // Axes that have no model are skipped, and originalCount then keeps its
                    // earlier value. Example: models [A, B, C]: removing C at index 2 selects B,
                    // removing A at index 0 selects B as the new first, and removing the only axis
                    // selects null.
                    axesList.RemoveObject(axis);
                    if (originalCount > 0)
                        SelectedAxis = axesList[originalCount - 1];
                    else if (axesList.Count > 0)
                        SelectedAxis = axesList[0];
                    else
                        SelectedAxis = null;
                }
            }


            // The foreach casts every added axis to DoubleAxis, so any other ICartesianAxis type
            // in inputAxes throws here.
            foreach (DoubleAxis axis in axisToAdd)
            {
                // Each addition goes to the same index, so several axes added in one call end up
                // in the reverse of their inputAxes order, and the last one added is selected.
                axesList.InsertObject(originalCount, axis);

                // Update the Axis Model now that we have the actual axi in the graph.
                XamlElement axisModel = axesList[originalCount];
                // Copies the view axis's divisions, grid lines, orientation, adjuster and range
                // into its new model, so the model describes the axis that was supplied.
                axisModel.SetValueProperty(new PropertyIdentifier("MajorDivisions"), axis.MajorDivisions);
                axisModel.SetValueProperty(new PropertyIdentifier("MinorDivisions"), axis.MinorDivisions);
                axisModel.SetValueProperty(new PropertyIdentifier("MajorGridLines"), axis.MajorGridLines);
                axisModel.SetValueProperty(new PropertyIdentifier("Orientation"), axis.Orientation);
                axisModel.SetValueProperty(new PropertyIdentifier("Adjuster"), axis.Adjuster);
                axisModel.SetValueProperty(new PropertyIdentifier("Range"), axis.Range);

                // A new GUID string is the resource key, so each added axis model gets its own
                // key; plots refer to axes by resource keys through StaticResource.
                string resourceKey = Guid.NewGuid().ToString();
                this.AddResource(resourceKey, axisModel);
                // Now that we are in sync with the graph, update the selected axis. We can safely
                // look up the axis model object because we just added it above.
                SelectedAxis = axesList[originalCount];
            }

            // The snapshot and inputAxes are enlisted under the name Axes; the undo callback
            // passes undoCall true.
            this.TransactionRecruiter.EnlistPropertyItem<AxisCollection>(this, "Axes", _currentAxes,
                                                                        inputAxes, (t, _) => SetAxes(t, true));
        }


        /// <summary>
        /// Sets the plots associated with the graph.
        /// </summary>
        /// <param name="plots">The new plots.</param>
        /// <param name="undoCall">True to enlist in a transaction; otherwise, false.</param>
        internal virtual void SetPlots(PlotCollection plots, bool undoCall)
        {
            // With undoCall true the method returns at once; the callback enlisted at the end of
            // this method calls SetPlots that way.
            if (undoCall)
            {
                return;
            }

            // Without a proxied view nothing changes and no transaction is enlisted.
            if (this.ProxiedEntries.Count() == 0)
            {
                return;
            }
            Graph proxy = this.ProxiedEntries.First().ProxiedElement as Graph;
            // A fresh copy of the view's plots, enlisted as the old value at the end.
            _currentPlots = new PlotCollection();
            _currentPlots.AddRange(proxy.Plots);

            // Both queries are deferred and run during the loops below. Example: current {P1, P2}
            // and requested {P2, P3} remove P1 and add P3.
            var plotToDelete = from p in _currentPlots where !plots.Contains(p) select p;
            var plotToAdd = from p in plots where !_currentPlots.Contains(p) select p;

            ListModelElement plotsList = this.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
            foreach (Plot plot in plotToDelete)
            {
                // The index is read before removal so that the selection can fall back to the plot
                // just before it.
                var modelIndex = plotsList.IndexOfObject(plot);
                plotsList.RemoveObject(plot);
                // Selection falls back to the previous plot, or else to index 0. Like SetAxes,
                // an empty list leaves no plot selected.
                if (modelIndex > 0)
                    SelectedPlot = plotsList[modelIndex - 1];
                else if (plotsList.Count > 0)
                    SelectedPlot = plotsList[0];
                else
                    SelectedPlot = null;
            }

            // Added plots are appended in order, so each new model sits at the Count taken just
            // before its insertion, and the last one added ends up selected.
            foreach (Plot plot in plotToAdd)
            {
                var index = plotsList.Count;
                plotsList.InsertObject(index, plot);
                SelectedPlot = plotsList[index];
                var plotModel = plotsList[index];
                // Copies renderer brushes and axis references from the view plot into its new
                // model.
                UpdatePlotModelFromPlot(plotModel, plot);
            }
            this.TransactionRecruiter.EnlistPropertyItem<PlotCollection>(this, "Plots", _currentPlots,
                                                                        plots, (t, _) => SetPlots(t, true));
        }

        private void UpdatePlotModelFromPlot(XamlElement plotProxy, Plot newPlot)
        {
            // Only a PlotRendererGroup renderer has its brushes rewritten; any other renderer
            // skips straight to the axis step.
            var plotRenderer = newPlot.Renderer as PlotRendererGroup;
            // Uses the first proxied view, so a view must be present when this runs.
            Graph proxy = this.ProxiedEntries.First().ProxiedElement as Graph;

            //Set the renderer Properties.
            if (plotRenderer != null)
            {
                XamlElement plotRendererProxy = plotProxy.GetReferenceProperty(_rendererPropIdentifier, true);
                var plotRenderersProxy = plotRendererProxy.GetReferenceProperty(_plotRenderersPropIdentifier, true)
                                        as ListModelElement;
                // The loop runs over the model's renderer list and indexes the view's
                // PlotRenderers with the same x, so the view needs at least as many renderers, in
                // the same order.
                for (int x = 0; x < plotRenderersProxy.Count; x++)
                {
                    // Each brush is read from the model and written back to it: line renderers
                    // take Stroke, point and bar renderers take Stroke and Fill, area renderers
                    // take Fill only, and other kinds are left alone.
                    if (plotRenderer.PlotRenderers[x] is LinePlotRenderer)
                    {
                        XamlElement renderer = plotRenderersProxy[x];
                        renderer.SetValueProperty(_strokePropIdentifier, renderer.GetValueProperty(_strokePropIdentifier));
                    }
                    else if (plotRenderer.PlotRenderers[x] is PointPlotRenderer)
                    {
                        XamlElement renderer = plotRenderersProxy[x];
                        renderer.SetValueProperty(_strokePropIdentifier, renderer.GetValueProperty(_strokePropIdentifier));
                        renderer.SetValueProperty(_fillPropIdentifier, renderer.GetValueProperty(_fillPropIdentifier));
                    }
                    else if (plotRenderer.PlotRenderers[x] is AreaPlotRenderer)
                    {
                        XamlElement renderer = plotRenderersProxy[x];
                        renderer.SetValueProperty(_fillPropIdentifier, renderer.GetValueProperty(_fillPropIdentifier));
                    }
                    else if (plotRenderer.PlotRenderers[x] is BarPlotRenderer)
                    {
                        XamlElement renderer = plotRenderersProxy[x];
                        renderer.SetValueProperty(_strokePropIdentifier, renderer.GetValueProperty(_strokePropIdentifier));
                        renderer.SetValueProperty(_fillPropIdentifier, renderer.GetValueProperty(_fillPropIdentifier));
                    }
                }
            }

            // Set the X axis.
            var scale = proxy.Axes.Find(p => ReferenceEquals(p, newPlot.HorizontalScale));
            // Set the Y axis
            var scale2 = proxy.Axes.Find(p => ReferenceEquals(p, newPlot.VerticalScale));

            // When the horizontal scale is not found, the first axis with Vertical orientation is
            // used instead, or none when there is no such axis.
            if (scale == null)
            {
                scale = proxy.Axes.FirstOrDefault(p => p.Orientation == System.Windows.Controls.Orientation.Vertical);
            }
            if (scale != null)
            {
                // The scale is linked by the first resource key holding it, as a StaticResource;
                // when no key holds it the model is not changed.
                foreach (string key in proxy.Resources.Keys)
                {
                    if (ReferenceEquals(proxy.Resources[key], scale))
                    {
                        plotProxy.SetPropertyAsStaticResource(new PropertyIdentifier("HorizontalScale"), key, true);
                        break;
                    }
                }
            }
            // When the vertical scale is not found, the first axis with Horizontal orientation is
            // used instead, or none when there is no such axis.
            if (scale2 == null)
            {
                scale2 = proxy.Axes.FirstOrDefault(p => p.Orientation == System.Windows.Controls.Orientation.Horizontal);
            }
            if (scale2 != null)
            {
                foreach (string key in proxy.Resources.Keys)
                {
                    if (ReferenceEquals(proxy.Resources[key], scale2))
                    {
                        plotProxy.SetPropertyAsStaticResource(new PropertyIdentifier("VerticalScale"), key, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets cursors for a graph.
        /// </summary>
        /// <param name="cursors">The new cursors.</param>
        /// <param name="undoCall">A value indicating whether to push the call into a transaction.</param>
        internal virtual void SetCursors(CursorCollection cursors, bool undoCall)
        {
            // If we are not currently applying the undo value.
            if (!undoCall && this.ProxiedEntries.Any())
            {
                // Uses the first proxied view, which the next line casts to LayeredGraph.
                Graph graph = this.ProxiedEntries.First().ProxiedElement as Graph;
                var currentCursors = new CursorCollection(((LayeredGraph)graph).Children.OfType<Cursor>());

                // ToArray fixes both lists before the Children model changes, unlike the deferred
                // queries in SetAxes and SetPlots. Example: current {C1} and requested {C1, C2}
                // delete nothing and add C2.
                var cursorsToDelete = currentCursors
                    .Where(p => !cursors.Contains(p)).ToArray();
                var cursorsToAdd = cursors
                    .Where(p => !currentCursors.Contains(p)).ToArray();

                // Cursors are kept in the Children list model, so every index here counts all
                // children of the graph, not just cursors.
                ListModelElement children = this.GetReferenceProperty(new PropertyIdentifier("Children"), true) as ListModelElement;

                foreach (Cursor cursor in cursorsToDelete)
                {
                    // Reads the index before removal so that the selection can fall back to the
                    // previous child.
                    var modelIndex = children.IndexOfObject(cursor);
                    children.RemoveObject(cursor);
                    // As with axes and plots, an empty children list leaves no cursor selected.
                    if (modelIndex > 0)
                        SelectedCursor = children[modelIndex - 1];
                    else if (children.Count > 0)
                        SelectedCursor = children[0];
                    else
                        SelectedCursor = null;
                }

                foreach (Cursor cursor in cursorsToAdd)
                {
                    // AddObject appends, and the new model is found by looking the cursor up
                    // afterwards; that model becomes the selection and gets the cursor's brushes,
                    // target size, snapping, allowable plots and crosshair lengths.
                    children.AddObject(cursor);
                    var newIndex = children.IndexOfObject(cursor);
                    XamlElement model = children[newIndex];
                    SelectedCursor = model;
                    model.SetValueProperty(new PropertyIdentifier("CrosshairBrush"), cursor.CrosshairBrush);
                    model.SetValueProperty(new PropertyIdentifier("TargetBrush"), cursor.TargetBrush);
                    model.SetValueProperty(new PropertyIdentifier("TargetSize"), cursor.TargetSize);
                    model.SetValueProperty(new PropertyIdentifier("SnapToData"), cursor.SnapToData);
                    model.SetValueProperty(new PropertyIdentifier("AllowablePlots"), cursor.AllowablePlots);
                    model.SetValueProperty(new PropertyIdentifier("HorizontalCrosshairLength"), cursor.HorizontalCrosshairLength);
                    model.SetValueProperty(new PropertyIdentifier("VerticalCrosshairLength"), cursor.VerticalCrosshairLength);
                }

                // currentCursors, built before any change, is enlisted as the old value under the
                // name Cursors, and the undo callback passes undoCall true.
                this.TransactionRecruiter.EnlistPropertyItem<CursorCollection>(this, "Cursors", currentCursors, cursors, (t, _) => SetCursors(t, true));
            }
        }


        /// <summary>
        /// Sets the value of a given property entry.
        /// </summary>
        /// <param name="prop">The property entry.</param>
        /// <param name="val">The value to set.</param>
        public override void SetPropertyValue(PropertyEntry prop, object val)
        {
            // An ordinal name match sends the three collection properties to their Set methods
            // with undoCall false; the as-casts mean that a value of another type arrives there as
            // null. Any other property goes to the base.
            if (string.Compare(prop.PropertyName, "Axes", StringComparison.Ordinal) == 0)
            {
                SetAxes(val as AxisCollection, false);
            }
            else if (string.Compare(prop.PropertyName, "Plots", StringComparison.Ordinal) == 0)
            {
                SetPlots(val as PlotCollection, false);
            }
            else if (string.Compare(prop.PropertyName, "Cursors", StringComparison.Ordinal) == 0)
            {
                SetCursors(val as CursorCollection, false);
            }
            else
            {
                base.SetPropertyValue(prop, val);
            }
        }

        /// <summary>
        /// Gets the value of a given property entry.
        /// </summary>
        /// <param name="prop">The property entry.</param>
        public override PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            // Cursors is read from the live graph's children instead of from base storage, since
            // it is not one of the base properties, and the value is reported as Local.
            if (prop.PropertyName.Equals("Cursors"))
            {
                return new BasePropertyValue(prop, new CursorCollection(((LayeredGraph)_graph).Children.OfType<Cursor>()), PropertyValueSource.Local);
            }
            else
            {
                return base.GetPropertyValue(prop);
            }
        }

        private void InitGraphEditState()
        {
            if (this.ProxiedEntries.Count() == 0)
            {
                return;
            }

            Graph graph = this.ProxiedEntries.First().ProxiedElement as Graph;

            for (int x = 0; x < graph.Axes.Count; x++)
            {
                _currentAxes.Add(graph.Axes[x]);
            }
        }

        /// <summary>
        /// Gets or sets the selected axis.
        /// </summary>
        public XamlElement SelectedAxis
        {
            get
            {
                return _selectedAxis;
            }
            set
            {
                // The comparison is by reference, so setting the same model again raises no change
                // notification; null is allowed and means no axis is selected.
                if (!ReferenceEquals(value, _selectedAxis))
                {
                    _selectedAxis = value;
                    OnPropertyChanged("SelectedAxis");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected plot.
        /// </summary>
        public XamlElement SelectedPlot
        {
            get
            {
                return _selectedPlot;
            }
            set
            {
                // The comparison is by reference, so assigning the current plot model again raises
                // no notification; null means no plot is selected.
                if (!ReferenceEquals(value, _selectedPlot))
                {
                    _selectedPlot = value;
                    OnPropertyChanged("SelectedPlot");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected cursor.
        /// </summary>
        public XamlElement SelectedCursor
        {
            get
            {
                return _selectedCursor;
            }
            set
            {
                // The comparison is by reference, so assigning the current cursor model again
                // raises no notification; null means no cursor is selected.
                if (!ReferenceEquals(value, _selectedCursor))
                {
                    _selectedCursor = value;
                    OnPropertyChanged("SelectedCursor");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value determining if the type is a chart.
        /// </summary>
        public bool IsChart
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a moderator.
        /// </summary>
        public IPropertyTypeModerator CreateModerator()
        {
            // Each call builds a new moderator with the IsChart value at that moment, so later
            // changes to IsChart do not reach moderators already made.
            return new GraphPropertyTypeModerator(IsChart);
        }

        /// <summary>
        /// Returns the Type of control that is instantiated when the PropertyEntry is converted 
        /// to a PropertyValue.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <returns>The type of the control.</returns>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // The same type is returned for every property name and data type.
            return ReflectedType;
        }

        /// <summary>
        /// Add fused parameters to the merge script builder.
        /// </summary>
        /// <param name="builder">The merge script builder.</param>
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            // After the base parameters, each front panel element bound by ElementName to this
            // graph gets a fusion that rewrites its binding to point at a parameter made from this
            // graph's XamlName.
            base.AddFusedParameters(builder);
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(this);
            FrontPanel fp = vi.FrontPanel;
            // Walks the whole front panel breadth first, so elements at any depth are checked.
            foreach (Element element in fp.GetDescendantsBreadthFirst(null))
            {
                XamlElement model = element as XamlElement;
                if (model != null)
                {
                    // The binding properties are tried in the order ItemsSource, Graph,
                    // CursorsSource; the first one holding a markup extension wins and decides
                    // which property is fused and which Path is used: Plots for ItemsSource, none
                    // for Graph, Children for CursorsSource.
                    MarkupExtensionExpression graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("ItemsSource")) as MarkupExtensionExpression;
                    string graphName = "ItemsSource";
                    string childrenProperty = "Plots";

                    if (graphBindingExpression == null)
                    {

                        graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("Graph")) as MarkupExtensionExpression;
                        graphName = "Graph";
                        childrenProperty = null;
                    }

                    if (graphBindingExpression == null)
                    {
                        graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("CursorsSource")) as MarkupExtensionExpression;
                        graphName = "CursorsSource";
                        childrenProperty = "Children";
                    }

                    if (graphBindingExpression != null)
                    {
                        MarkupExtension graphBinding = graphBindingExpression.Expression;
                        // Example: for an ItemsSource binding the value is "{Binding
                        // ElementName=", then the replacement text built by MergeScriptBuilder,
                        // then ", Path=Plots}"; a Graph binding gets no Path part.
                        string value = "{Binding ElementName=" + MergeScriptBuilder.CreateParameterReplacementFromString(this.XamlName.ToString());
                        if (!string.IsNullOrEmpty(childrenProperty))
                        {
                            value = value + ", Path=" + childrenProperty;
                        }

                        value += "}";
                        // Only bindings whose ElementName equals this graph's XamlName are fused;
                        // the cast expects ElementName to hold a string or null.
                        if ((string)graphBinding.Properties["ElementName"] == this.XamlName)
                        {
                            builder.PropertyContext.PropertyFusions.Add(new PropertyFusion { Element = model, PropertyName = graphName, PropertyValue = value });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a collection of elements which should be added to the selection for a given
        /// element.
        /// </summary>
        public override IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                // Yields each matching front panel element lazily, using the same binding lookup
                // order as AddFusedParameters, so selecting this graph also selects the elements
                // bound to it.
                VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(this);
                FrontPanel fp = vi.FrontPanel;
                foreach (Element element in fp.GetDescendantsBreadthFirst(null))
                {
                    XamlElement model = element as XamlElement;
                    if (model != null)
                    {
                        MarkupExtensionExpression graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("ItemsSource")) as MarkupExtensionExpression;
                        if (graphBindingExpression == null)
                        {
                            graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("Graph")) as MarkupExtensionExpression;
                        }

                        if (graphBindingExpression == null)
                        {
                            graphBindingExpression = model.GetPropertyExpression(new PropertyIdentifier("CursorsSource")) as MarkupExtensionExpression;
                        }

                        if (graphBindingExpression != null)
                        {
                            MarkupExtension graphBinding = graphBindingExpression.Expression;
                            // A match needs ElementName equal to this graph's XamlName; elements
                            // bound to any other element are skipped.
                            if ((string)graphBinding.Properties["ElementName"] == this.XamlName)
                            {
                                yield return model;
                            }
                        }
                    }
                }
            }
        }
    }
}
