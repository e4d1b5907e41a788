using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web.UI;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;
using NationalInstruments.Internal.Design.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    /// <summary>
    /// The xy graph designer that enables the host to present powerful runtime editors
    /// via our designer action UI extension.
    /// </summary>
    internal class XYGraphDesigner : GraphDesigner
    {
        #region Property Names

        private const string PropertyNameInteractionMode = "InteractionMode";
        private const string PropertyNameXAxisRange = "Range";
        private const string PropertyNameXAxisMode = "Mode";
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameAnnotations = "Annotations";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs the designer and inserts its verbs.
        /// </summary>
        public XYGraphDesigner() : base()
        {
            // Insert Verbs
            this.Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
            // Each verb is inserted at index 0, so the last insert comes first: the menu reads
            // Edit XAxes, Edit YAxes, Edit Cursors, Edit Annotations, followed by any verbs the
            // base class added.
            this.Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
        }

        #endregion

        #region IDesigner

        /// <summary>
        ///  Indicates whether or not this designer enables the host to present powerful runtime editors via our designer action UI extension.
        /// </summary>
        public override bool SupportsToolStrip
        {
            get { return true; }
        }

        /// <summary>
        ///  Called by the host to add tool strip items.
        /// </summary>
        public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
        {
            // Control may not implement IXYGraph, in which case graph is null and the editors
            // below are built with a null target.
            IXYGraph graph = this.Control as IXYGraph;

            ToolStripLabel labelInteractionMode = new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            ToolStripPropertyEditor editorInteractionMode = new ToolStripPropertyEditor(graph, PropertyNameInteractionMode);
            ToolStripLabel labelPlots = new ToolStripLabel(FormatPropertyName(PropertyNamePlots));

            ToolStripPropertyEditor editorPlots = new ToolStripPropertyEditor(graph, PropertyNamePlots);
            ToolStripLabel labelCursors = new ToolStripLabel(FormatPropertyName(PropertyNameCursors));
            ToolStripPropertyEditor editorCursors = new ToolStripPropertyEditor(graph, PropertyNameCursors);
            ToolStripLabel labelAnnotations = new ToolStripLabel(FormatPropertyName(PropertyNameAnnotations));
            ToolStripPropertyEditor editorAnnotations = new ToolStripPropertyEditor(graph, PropertyNameAnnotations);
            // The items are added in a different order from the one they were created in; the
            // strip shows Interaction Mode, Cursors, Annotations and then Plots.
            toolStrip.Items.Add(labelInteractionMode);
            toolStrip.Items.Add(editorInteractionMode);
            toolStrip.Items.Add(labelCursors);
            toolStrip.Items.Add(editorCursors);
            toolStrip.Items.Add(labelAnnotations);
            toolStrip.Items.Add(editorAnnotations);
            toolStrip.Items.Add(labelPlots);
            toolStrip.Items.Add(editorPlots);
        }

        /// <summary>
        /// Called when the control has been added to the user designed panel(form, usercontrol, etc.).
        /// </summary>
        /// <param name="defaultValues">The default component dictionary.</param>
        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            // The base defaults run first, so the axis checks below only see what the base left in
            // place.
            base.InitializeNewComponentCore(defaultValues);

            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            XYGraph xyGraph = this.Component as XYGraph;
            // Without a designer host or an XYGraph component, no default axes are created.
            if (host != null && xyGraph != null)
            {
                PropertyDescriptor pd = null;
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(xyGraph);
                IDesigner subDesigner;
                // An axis is added only when the collection is empty, so a graph that already has
                // axes keeps them unchanged.
                if (xyGraph.XAxes.Count == 0)
                {
                    pd = pdc[PropertyNameXAxes];
                    // Changing and changed are raised around the add so the host records the edit
                    // for undo and serialization; if the descriptor is missing, the axis is still
                    // added, just without notification.
                    if (pd != null)
                        RaiseComponentChanging(pd);
                    // Create a new xaxis.
                    XAxis newAxis = host.CreateComponent(typeof(XAxis)) as XAxis;
                    if (newAxis != null)
                    {
                        // Initialize any designer defaults by walking up the designer chain.
                        subDesigner = host.GetDesigner(newAxis);
                        ComponentDesigner componentDesigner = subDesigner as ComponentDesigner;
                        if (componentDesigner != null)
                            componentDesigner.InitializeNewComponent(defaultValues);

                        // Add the XAxis
                        xyGraph.XAxes.Add(newAxis);

                        if (pd != null)
                            RaiseComponentChanged(pd, null, newAxis);
                    }
                }

                // Same as the x axis: an axis is created and notified only when none exists.
                if (xyGraph.YAxes.Count == 0)
                {
                    pd = pdc[PropertyNameYAxes];
                    if (pd != null)
                        RaiseComponentChanging(pd);

                    // Create a new yaxis.
                    YAxis newAxis = host.CreateComponent(typeof(YAxis)) as YAxis;
                    if (newAxis != null)
                    {
                        // Initialize any designer defaults by walking up the designer chain.
                        subDesigner = host.GetDesigner(newAxis);
                        ComponentDesigner componentDesigner = subDesigner as ComponentDesigner;
                        if (componentDesigner != null)
                            componentDesigner.InitializeNewComponent(defaultValues);

                        // Add the YAxis
                        xyGraph.YAxes.Add(newAxis);

                        if (pd != null)
                            RaiseComponentChanged(pd, null, newAxis);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the collection of components associated with the one this designer is associated with.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                // Hands the axes, annotations and cursors to the host so they are selected, copied
                // and deleted together with the graph. A non-XYGraph component gives an empty
                // list.
                XYGraph graph = this.Component as XYGraph;
                ArrayList list = new ArrayList();

                if (graph != null)
                {
                    foreach (XAxis xaxis in graph.XAxes)
                        list.Add(xaxis);

                    foreach (YAxis yaxis in graph.YAxes)
                        list.Add(yaxis);

                    foreach (XYAnnotation annotation in graph.Annotations)
                    {
                        list.Add(annotation);
                    }

                    foreach (XYCursor Cursor in graph.Cursors)
                    {
                        list.Add(Cursor);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// A collection of properties that we don't allow reset on from the [Reset] context menu.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection excludedProperties = base.GetExcludedResetProperties();

            PropertyDescriptor customDivisionsProperty;
            // Annotations is excluded unconditionally. This lookup uses Control, not Component, so
            // it does not depend on the IXYGraph cast below.
            PropertyDescriptor annotationsProperty = TypeDescriptor.GetProperties(this.Control)[PropertyNameAnnotations];
            excludedProperties.Add(annotationsProperty);

            IXYGraph graph = this.Control as IXYGraph;
            if (graph != null)
            {
                // Only the first axis of each kind is used to find the CustomDivisions descriptor;
                // if the axis list is empty, nothing is added for it.
                if (graph.XAxes.Count > 0)
                {
                    customDivisionsProperty = TypeDescriptor.GetProperties(graph.XAxes[0])[PropertyNameCustomDivisions];
                    excludedProperties.Add(customDivisionsProperty);
                }
                if (graph.YAxes.Count > 0)
                {
                    customDivisionsProperty = TypeDescriptor.GetProperties(graph.YAxes[0])[PropertyNameCustomDivisions];
                    excludedProperties.Add(customDivisionsProperty);
                }
            }
            return excludedProperties;
        }

        /// <summary>
        /// Generates the properties that the AutoFormat dialog
        /// should use to create previews and the final formatting.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            // The base properties are collected first, then the appearance set for XYGraph, then
            // the four collections, so all of them are part of the previews and the applied
            // format.
            base.GenerateAutoFormatProperties();
            // include the appearance properties here and not on the base class as not all
            // controls that inherit from GraphBase are intended to have appearance properties
            GenerateAutoFormatAppearanceProperties(typeof(XYGraph));

            PropertyDescriptorCollection allPropertiesCollection = TypeDescriptor.GetProperties(Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameAnnotations), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameCursors), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameXAxes), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameYAxes), Control);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shows the EditAnnotations editor.
        /// </summary>
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }
        /// <summary>
        /// Shows the EditCursors editor.
        /// </summary>
        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }
        /// <summary>
        /// Edits the XAxes property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditXAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameXAxes);
        }
        /// <summary>
        /// Edits the YAxes property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditYAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameYAxes);
        }

        #endregion
    }
}
