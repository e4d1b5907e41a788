/*
 * Windows Forms XY graph designer that adds verbs and tool-strip editors for the graph's
 * collections and creates default axes for a new graph. It also reports the axes, annotations and
 * cursors as associated components and widens the set of excluded reset properties. Each verb and
 * tool-strip editor names one graph property and hands it to LaunchModalPropertyEditor or
 * ToolStripPropertyEditor. Default axes are created through the designer host, so they are sited
 * in the design container like user-added components. The scatter designer relies on these axes
 * existing after the base initialization step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    internal class XYGraphDesigner : GraphDesigner
    {
        /// <summary>
        /// Names passed to the modal and tool-strip editors and used for property-descriptor
        /// lookups.
        /// </summary>
        private const string PropertyNameInteractionMode = "InteractionMode";
        private const string PropertyNameXAxisRange =      "Range";
        private const string PropertyNameXAxisMode =       "Mode";
        private const string PropertyNamePlots =           "Plots";
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameAnnotations =     "Annotations";
        private const string PropertyNameCursors =         "Cursors";
        private const string PropertyNameXAxes =           "XAxes";
        private const string PropertyNameYAxes =           "YAxes";

        public XYGraphDesigner()
        {
            // Each verb goes to index 0, so the menu reads Edit XAxes, Edit YAxes, Edit Cursors,
            // Edit Annotations, followed by verbs added by the base designer.
            Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
        }

        public override bool SupportsToolStrip
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each property gets a label followed by its editor, bound to the control as IXYGraph. The
        /// strip shows them in the order interaction mode, cursors, annotations, plots, which
        /// differs from the order in which they are created.
        /// </summary>
        public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
        {
            IXYGraph ixyGraph = Control as IXYGraph;

            ToolStripLabel interactionModeLabel = new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            ToolStripPropertyEditor interactionModeEditor = new ToolStripPropertyEditor(ixyGraph, PropertyNameInteractionMode);
            ToolStripLabel plotsLabel = new ToolStripLabel(FormatPropertyName(PropertyNamePlots));
            ToolStripPropertyEditor plotsEditor = new ToolStripPropertyEditor(ixyGraph, PropertyNamePlots);
            ToolStripLabel cursorsLabel = new ToolStripLabel(FormatPropertyName(PropertyNameCursors));
            ToolStripPropertyEditor cursorsEditor = new ToolStripPropertyEditor(ixyGraph, PropertyNameCursors);
            ToolStripLabel annotationsLabel = new ToolStripLabel(FormatPropertyName(PropertyNameAnnotations));
            ToolStripPropertyEditor annotationsEditor = new ToolStripPropertyEditor(ixyGraph, PropertyNameAnnotations);

            toolStrip.Items.Add(interactionModeLabel);
            toolStrip.Items.Add(interactionModeEditor);
            toolStrip.Items.Add(cursorsLabel);
            toolStrip.Items.Add(cursorsEditor);
            toolStrip.Items.Add(annotationsLabel);
            toolStrip.Items.Add(annotationsEditor);
            toolStrip.Items.Add(plotsLabel);
            toolStrip.Items.Add(plotsEditor);
        }

        /// <summary>
        /// For a new graph, each empty axis collection receives one default axis. Collections that
        /// already hold axes are left alone, and the X and Y steps run independently.
        /// </summary>
        protected override void InitializeNewComponentCore(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponentCore(defaultValues);

            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            XYGraph xyGraph = Component as XYGraph;

            if (host != null && xyGraph != null)
            {
                IDesigner designer;

                PropertyDescriptorCollection propertyDescriptorCollection =
                    TypeDescriptor.GetProperties(xyGraph);

                PropertyDescriptor propertyDescriptor;
                if (xyGraph.XAxes.Count == 0)
                {
                    // When the descriptor is absent, no change notifications are raised, but the
                    // axis is still created and added.
                    propertyDescriptor = propertyDescriptorCollection[PropertyNameXAxes];
                    if (propertyDescriptor != null)
                    {
                        // Raising Changing before the edit and Changed after it lets component
                        // change listeners observe the edit, with null as the old value and the
                        // new axis as the new value.
                        RaiseComponentChanging(propertyDescriptor);
                    }

                    // Creating through the host sites the axis in the design container. If its
                    // designer is a ComponentDesigner, it then initializes the axis with the same
                    // default values.
                    XAxis defaultXAxis =
                        host.CreateComponent(typeof(XAxis)) as XAxis;

                    if (defaultXAxis != null)
                    {
                        designer = host.GetDesigner(defaultXAxis);
                        if (designer is ComponentDesigner)
                        {
                            ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                        }

                        xyGraph.XAxes.Add(defaultXAxis);

                        if (propertyDescriptor != null)
                        {
                            RaiseComponentChanged(propertyDescriptor, null, defaultXAxis);
                        }
                    }
                }

                if (xyGraph.YAxes.Count == 0)
                {
                    // Reuses the same descriptor variable for the Y axes; the steps mirror the
                    // X-axis block.
                    propertyDescriptor = propertyDescriptorCollection[PropertyNameYAxes];
                    if (propertyDescriptor != null)
                    {
                        RaiseComponentChanging(propertyDescriptor);
                    }

                    YAxis defaultYAxis =
                        host.CreateComponent(typeof(YAxis)) as YAxis;

                    if (defaultYAxis != null)
                    {
                        designer = host.GetDesigner(defaultYAxis);
                        if (designer is ComponentDesigner)
                        {
                            ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                        }

                        xyGraph.YAxes.Add(defaultYAxis);

                        if (propertyDescriptor != null)
                        {
                            RaiseComponentChanged(propertyDescriptor, null, defaultYAxis);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts from an empty list instead of the base list and adds every X axis, Y axis,
        /// annotation and cursor. Nothing is added when Component is not an XYGraph.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                XYGraph xyGraph = Component as XYGraph;
                ArrayList collection = new ArrayList();

                if (xyGraph != null)
                {
                    // We need to bubble up associated components.
                    foreach (XAxis axis in xyGraph.XAxes)
                    {
                        collection.Add(axis);
                    }

                    foreach (YAxis axis in xyGraph.YAxes)
                    {
                        collection.Add(axis);
                    }

                    foreach (XYAnnotation annotation in xyGraph.Annotations)
                    {
                        collection.Add(annotation);
                    }

                    foreach (XYCursor cursor in xyGraph.Cursors)
                    {
                        collection.Add(cursor);
                    }
                }

                return collection;
            }
        }

        /// <summary>
        /// Adds the graph's Annotations descriptor to the base exclusions, then the CustomDivisions
        /// descriptor of the first X axis and of the first Y axis only. With two X axes, the second
        /// one's CustomDivisions is not added.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection properties = base.GetExcludedResetProperties();

            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(Control)[PropertyNameAnnotations];
            properties.Add(propertyDescriptor);

            IXYGraph graph = Control as IXYGraph;

            if (graph != null)
            {
                if (graph.XAxes.Count > 0)
                {
                    propertyDescriptor = TypeDescriptor.GetProperties(graph.XAxes[0])[PropertyNameCustomDivisions];
                    properties.Add(propertyDescriptor);
                }

                if (graph.YAxes.Count > 0)
                {
                    propertyDescriptor = TypeDescriptor.GetProperties(graph.YAxes[0])[PropertyNameCustomDivisions];
                    properties.Add(propertyDescriptor);
                }
            }

            return properties;
        }

        /// <summary>
        /// The verb handlers each open the modal editor for the named collection property.
        /// </summary>
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }

        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }

        private void OnEditXAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameXAxes);
        }

        private void OnEditYAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameYAxes);
        }
    }
}
