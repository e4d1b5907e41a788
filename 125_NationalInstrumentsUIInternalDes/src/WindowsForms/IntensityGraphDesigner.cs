using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>   Intensity graph designer. </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Code form original framework")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
        Justification = "Code form original framework")]
    internal class IntensityGraphDesigner : GraphDesigner
    {
        #region Fields

        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameIntensityXAxes = "XAxes";
        private const string PropertyNameIntensityYAxes = "YAxes";
        private const string PropertyNameColorScales = "ColorScales";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameAnnotations = "Annotations";
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameInteractionMode = "InteractionMode";

        private DesignerActionList[] _actionList;
        #endregion

        #region Constructor

        /// <summary>   Creates a new IntensityGraphDesigner. </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
                    Justification = "Setting fields to virtual properties. OK in this case.")]
        public IntensityGraphDesigner()
        {
            // Explicit indexes 0 to 5 keep these verbs in the written order, ahead of the verbs
            // from the base designer.
            Verbs.Insert(
                0,
                new DesignerVerb("Edit Plots ...", OnEditPlotsClicked));
            Verbs.Insert(
                1, 
                new DesignerVerb("Edit XAxes ...", OnEditIntensityXAxesClicked));
            Verbs.Insert(
                2, 
                new DesignerVerb("Edit YAxes ...", OnEditIntensityYAxesClicked));
            Verbs.Insert(
                3, 
                new DesignerVerb("Edit ColorScales ...", OnEditColorScalesClicked));
            Verbs.Insert(
                4, 
                new DesignerVerb("Edit Cursors ...", OnEditCursorsClicked));
            Verbs.Insert(
                5, 
                new DesignerVerb("Edit Annotations ...", OnEditAnnotationsClicked));
        }
        #endregion

        #region Protected and Internal

        /// <summary>   Initializes the new component core. </summary>
        /// <param name="defaultValues">    The default values. </param>
        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            // The base initializes the component first. The defaults below are added only if a
            // designer host is available and the component is an IIntensityGraph.
            base.InitializeNewComponentCore(defaultValues);

            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            IIntensityGraph intensityGraph = this.Component as IIntensityGraph;
            if (host != null && intensityGraph != null)
            {

                // The axes and color scale are created before the plot, so that AddDefaultPlot can
                // bind the plot to the first of each.
                AddDefaultXAxis(host, intensityGraph, defaultValues);
                AddDefaultYAxis(host, intensityGraph, defaultValues);
                AddDefaultColorScale(host, intensityGraph, defaultValues);
                AddDefaultPlot(host, intensityGraph, defaultValues);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>   Adds a default x coordinate axis. </summary>
        ///
        /// <param name="host">          The host. </param>
        /// <param name="graph">         The graph. </param>
        /// <param name="defaultValues"> The default values. </param>
        private void AddDefaultXAxis(IDesignerHost host, IIntensityGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propColl = TypeDescriptor.GetProperties(graph);

            // Nothing is added when an x axis already exists, for example when the form is
            // reloaded or pasted.
            if (graph.XAxes.Count == 0)
            {
                PropertyDescriptor desc = propColl[PropertyNameIntensityXAxes];
                if (desc != null)
                {
                    // Changing and Changed wrap the Add call, so the addition is serialized and
                    // can be undone. Both are skipped when no descriptor is found.
                    RaiseComponentChanging(desc);
                }
                // The axis is created through the host so that it is sited and named, and appears
                // in the designer's component tray.
                IntensityXAxis xAxis = host.CreateComponent(typeof(IntensityXAxis)) as IntensityXAxis;
                if (xAxis != null)
                {
                    // The new axis gets its own designer defaults before it is attached to the
                    // graph.
                    IDesigner designer = host.GetDesigner(xAxis);
                    if (designer is ComponentDesigner)
                    {
                        ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                    }

                    graph.XAxes.Add(xAxis);
                    if (desc != null)
                    {
                        RaiseComponentChanged(desc, null, xAxis);
                    }
                }
            }
        }

        /// <summary>   Adds a default y coordinate axis. </summary>
        ///
        /// <param name="host">          The host. </param>
        /// <param name="graph">         The graph. </param>
        /// <param name="defaultValues"> The default values. </param>
        private void AddDefaultYAxis(IDesignerHost host, IIntensityGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propColl = TypeDescriptor.GetProperties(graph);

            // This follows the same steps as AddDefaultXAxis, applied to the YAxes collection.
            if (graph.YAxes.Count == 0)
            {
                PropertyDescriptor desc = propColl[PropertyNameIntensityYAxes];
                if (desc != null)
                {
                    RaiseComponentChanging(desc);
                }
                IntensityYAxis yAxis = host.CreateComponent(typeof(IntensityYAxis)) as IntensityYAxis;
                if (yAxis != null)
                {
                    IDesigner designer = host.GetDesigner(yAxis);
                    if (designer is ComponentDesigner)
                    {
                        ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                    }

                    graph.YAxes.Add(yAxis);
                    if (desc != null)
                    {
                        RaiseComponentChanged(desc, null, yAxis);
                    }
                }
            }
        }

        /// <summary>   Adds a default color scale. </summary>
        ///
        /// <param name="host">          The host. </param>
        /// <param name="graph">         The graph. </param>
        /// <param name="defaultValues"> The default values. </param>
        private void AddDefaultColorScale(IDesignerHost host, IIntensityGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propColl = TypeDescriptor.GetProperties(graph);

            // This follows the same steps as AddDefaultXAxis, applied to the ColorScales
            // collection.
            if (graph.ColorScales.Count == 0)
            {
                PropertyDescriptor desc = propColl[PropertyNameColorScales];
                if (desc != null)
                {
                    RaiseComponentChanging(desc);
                }
                ColorScale cs = host.CreateComponent(typeof(ColorScale)) as ColorScale;
                if (cs != null)
                {
                    IDesigner designer = host.GetDesigner(cs);
                    if (designer is ComponentDesigner)
                    {
                        ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                    }

                    graph.ColorScales.Add(cs);
                    if (desc != null)
                    {
                        RaiseComponentChanged(desc, null, cs);
                    }
                }
            }
        }

        /// <summary>   Adds a default plot. </summary>
        ///
        /// <param name="host">          The host. </param>
        /// <param name="graph">         The graph. </param>
        /// <param name="defaultValues"> The default values. </param>
        private void AddDefaultPlot(IDesignerHost host, IIntensityGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propColl = TypeDescriptor.GetProperties(graph);

            if (graph.Plots.Count == 0)
            {
                PropertyDescriptor desc = propColl[PropertyNamePlots];
                if (desc != null)
                {
                    RaiseComponentChanging(desc);
                }
                var intensityPlot = host.CreateComponent(typeof(IntensityPlot)) as IntensityPlot;
                if (intensityPlot != null)
                {
                    IDesigner designer = host.GetDesigner(intensityPlot);
                    if (designer is ComponentDesigner)
                    {
                        ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                    }
                    
                    // The plot is bound to the first axis and color scale when they exist.
                    // Otherwise it keeps its own defaults.
                    if(graph.XAxes.Count > 0)
                        intensityPlot.XAxis = graph.XAxes[0];
                    
                    if (graph.YAxes.Count > 0)
                        intensityPlot.YAxis = graph.YAxes[0];

                    if (graph.ColorScales.Count > 0)
                        intensityPlot.ColorScale = graph.ColorScales[0];

                    // The plot is added only after its bindings are set, so the Changed event
                    // reports it complete.
                    graph.Plots.Add(intensityPlot);
                    if (desc != null)
                    {
                        RaiseComponentChanged(desc, null, intensityPlot);
                    }
                }
            }
        }

        /// <summary>   Event handler. Called when the edit plots verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        /// <summary>   Event handler. Called when the edit x axes verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditIntensityXAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameIntensityXAxes);
        }

        /// <summary>   Event handler. Called when the edit y axes verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditIntensityYAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameIntensityYAxes);
        }

        /// <summary>   Event handler. Called when the edit color scales verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditColorScalesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameColorScales);
        }

        /// <summary>   Event handler. Called when the edit cursors verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }

        /// <summary>   Event handler. Called when the edit annotations verb is clicked. </summary>
        ///
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Event information. </param>
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }
        #endregion

        #region Public

        /// <summary>   Gets a collection of associated components. </summary>
        /// <value> The associated components. </value>
        public override ICollection AssociatedComponents
        {
            get
            {
                IIntensityGraph graph = this.Component as IIntensityGraph;
                // The base components are kept, and every child collection is appended so that
                // copy and delete carry them with the graph.
                ArrayList list = new ArrayList(base.AssociatedComponents);
                if (graph != null)
                {
                    foreach (IntensityXAxis xAxis in graph.XAxes)
                    {
                        list.Add(xAxis);
                    }
                    foreach (IntensityYAxis yAxis in graph.YAxes)
                    {
                        list.Add(yAxis);
                    }
                    foreach (IntensityPlot surfacePlot in graph.Plots)
                    {
                        list.Add(surfacePlot);
                    }
                    foreach (ColorScale colorScale in graph.ColorScales)
                    {
                        list.Add(colorScale);
                    }
                    foreach (IntensityCursor cursor in graph.Cursors)
                    {
                        list.Add(cursor);
                    }
                    foreach (IntensityAnnotation annotation in graph.Annotations)
                    {
                        list.Add(annotation);
                    }
                }
                return list;
            }
        }
        #endregion

        #region DesignerActionList

        protected override void InitializeDesignerActionList()
        {
            // The cast can give null, and the action list is then built without a graph.
            var graph = this.Control as IntensityGraph;
            var actionListUntyped =
                new IntensityGraphDesignerActionList<IntensityGraph, IntensityGraphDesigner>(graph, this);
            _actionList = new DesignerActionList[] { actionListUntyped };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
        #endregion

        #region ToolStrip

        public override bool SupportsToolStrip
        {
            get { return true; }
        }
        /// <summary>   Adds the tool strip items for the graph's properties. </summary>
        /// <param name="host">         Provides access to the tool's host environment. </param>
        /// <param name="toolStrip">    The tool strip. </param>
        public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
        {
            var graph = this.Control as IIntensityGraph;
            var interactionModeLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            var interactionMode =
                new ToolStripPropertyEditor(graph, PropertyNameInteractionMode);
            var plotsLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNamePlots));
            var plots =
                new ToolStripPropertyEditor(graph, PropertyNamePlots);
            var colorScalesLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameColorScales));
            var colorScales =
                new ToolStripPropertyEditor(graph, PropertyNameColorScales);
            var cursorsLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameCursors));
            var cursors =
                new ToolStripPropertyEditor(graph, PropertyNameCursors);
            var annotationsLabel =
                new ToolStripLabel(FormatPropertyName(PropertyNameAnnotations));
            var annotations =
                new ToolStripPropertyEditor(graph, PropertyNameAnnotations);

            // The toolbar order is interaction mode, cursors, annotations, plots, then color
            // scales. This differs from the order the editors are created in.
            toolStrip.Items.Add(interactionModeLabel);
            toolStrip.Items.Add(interactionMode);
            toolStrip.Items.Add(cursorsLabel);
            toolStrip.Items.Add(cursors);
            toolStrip.Items.Add(annotationsLabel);
            toolStrip.Items.Add(annotations);
            toolStrip.Items.Add(plotsLabel);
            toolStrip.Items.Add(plots);
            toolStrip.Items.Add(colorScalesLabel);
            toolStrip.Items.Add(colorScales);
        }
        #endregion

        #region Internal Designer Overrides

        /// <summary>   Gets whether the control supports auto-formatting. </summary>
        /// <value> True, if the control supports auto-formatting, false if not. </value>
        public override bool SupportsAutoFormat
        {
            // Auto-format is turned off for intensity graphs.
            get { return false; }
        }
        #endregion


        #region GetExcludedResetProperties

        /// <summary>   Gets the a list of control properties the control should exclude when resetting 
        /// the control to Defaults in design mode. </summary>
        /// <value>
        /// A list of PropertyDescriptors to be excluded when reseting the control in design mode.
        /// </value>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection props = base.GetExcludedResetProperties();
            PropertyDescriptor descriptor;
            IIntensityGraph graph = this.Control as IIntensityGraph;
            if (graph != null)
            {
                // Only the first x axis, y axis and color scale have CustomDivisions kept out of a
                // reset. Further axes or scales are still reset.
                if (graph.XAxes.Count > 0)
                {
                    // The descriptor is looked up by name. If the property does not exist, null is
                    // added to the collection.
                    descriptor = TypeDescriptor.GetProperties(graph.XAxes[0])[PropertyNameCustomDivisions];
                    props.Add(descriptor);
                }

                if (graph.YAxes.Count > 0)
                {
                    descriptor = TypeDescriptor.GetProperties(graph.YAxes[0])[PropertyNameCustomDivisions];
                    props.Add(descriptor);
                }

                if (graph.ColorScales.Count > 0)
                {
                    descriptor = TypeDescriptor.GetProperties(graph.ColorScales[0])[PropertyNameCustomDivisions];
                    props.Add(descriptor);
                }
            }

            return props;
        }
        #endregion
    }
}
