/*
 * Designer for XY graphs that adds editing verbs and fills in missing default parts. The
 * constructor puts verbs for axes, cursors and annotations ahead of the inherited ones. Initialize
 * gives an IXYGraph at least one X axis and one Y axis, asks the virtual CreateDefaultPlot for a
 * plot when there are none, and binds the first plot to the first axes. If anything was added it
 * marks Tag dirty, and then it sites the sub-objects. GetExcludedResetProperties adds the
 * Annotations property and the first axes' CustomDivisions to the base set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Designer for an XY graph.
    /// </summary>
    internal class XYGraphDesigner : GraphDesigner
    {
        #region Constructor

        /// <summary>
        /// Creates a new XYGraphDesigner instance.
        /// </summary>
        public XYGraphDesigner()
            : base()
        {
            // Each verb is inserted at index 0, so the last one inserted comes first. The final
            // order is Edit XAxes, Edit YAxes, Edit Cursors, Edit Annotations, followed by the
            // verbs from the base constructor.
            Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initialize designer
        /// </summary>
        /// <param name="component"></param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Components that do not implement IXYGraph get base initialization only, with no
            // defaults added.
            IXYGraph graph = component as IXYGraph;
            if (graph != null)
            {
                InitializeDefaultSubObjects(graph);
            }
        }

        /// <summary>
        /// Creates the default plot for this graph, if any.
        /// </summary>
        /// <returns></returns>
        protected virtual XYPlot CreateDefaultPlot()
        {
            // Returns null here; a subclass overrides this, otherwise an empty plot collection stays
            // empty.
            return null;
        }

        /// <summary>
        /// Initialize default sub objects, such as Plots, XAxes, YAxes
        /// </summary>
        /// <param name="graph"></param>
        private void InitializeDefaultSubObjects(IXYGraph graph)
        {
            if (graph != null)
            {
                bool added = false;

                // An empty axis collection gets one new axis, so XAxes[0] and YAxes[0] exist when
                // the first plot is bound below.
                if (graph.XAxes.Count == 0)
                {
                    added = true;
                    graph.XAxes.Add(new XAxis());
                }

                if (graph.YAxes.Count == 0)
                {
                    added = true;
                    graph.YAxes.Add(new YAxis());
                }

                IList plots = graph.GetPlotCollection();
                // The factory is called only for an empty plot collection. The base version
                // returns null, so nothing is added, while ScatterGraphDesigner returns a
                // ScatterPlot.
                XYPlot defaultPlot = plots.Count == 0 ? CreateDefaultPlot() : null;
                if (defaultPlot != null)
                {
                    added = true;
                    plots.Add(defaultPlot);
                }

                // Only the first plot is bound, whether it was just created or already present. An
                // axis the plot already has is kept; a missing one defaults to the first graph
                // axis.
                XYPlot plot = plots.Count > 0 ? plots[0] as XYPlot : null;
                if (plot != null)
                {
                    if (plot.XAxis == null)
                    {
                        added = true;
                        plot.XAxis = graph.XAxes[0];
                    }

                    if (plot.YAxis == null)
                    {
                        added = true;
                        plot.YAxis = graph.YAxes[0];
                    }
                }

                // If we added some default subobjects, mark the control as dirty.
                if (added && this.Tag != null)
                {
                    this.Tag.SetDirty(true);
                }

                // Siting runs whether or not any default was added.
                SiteSubObjectsIfDesignerLoaded(graph);
            }
        }

        /// <summary>
        /// ExcludedProperties, ReadOnlyProperties, and DesignerSerializationVisibility
        /// </summary>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection properties = base.GetExcludedResetProperties();

            PropertyDescriptor prop;

            // Annotations is added unconditionally. CustomDivisions is added for the first X axis
            // and the first Y axis only, and only when that axis exists.
            prop = TypeDescriptor.GetProperties(Control)[XYGraphDesigner.PropertyNameAnnotations];
            properties.Add(prop);

            IXYGraph graph = Control as IXYGraph;
            if (graph != null)
            {
                if (graph.XAxes.Count > 0)
                {
                    prop = TypeDescriptor.GetProperties(graph.XAxes[0])[XYGraphDesigner.PropertyNameCustomDivisions];
                    properties.Add(prop);
                }

                if (graph.YAxes.Count > 0)
                {
                    prop = TypeDescriptor.GetProperties(graph.YAxes[0])[XYGraphDesigner.PropertyNameCustomDivisions];
                    properties.Add(prop);
                }
            }

            return properties;
        }

        #endregion

        #region DesignerVerb Event Handlers

        ///<summary>OnEditAnnotationsClicked</summary>
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(XYGraphDesigner.PropertyNameAnnotations);
        }

        ///<summary>OnEditCursorsClicked</summary>
        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(XYGraphDesigner.PropertyNameCursors);
        }

        ///<summary>OnEditXAxesClicked</summary>
        private void OnEditXAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(XYGraphDesigner.PropertyNameXAxes);
        }

        ///<summary>OnEditYAxesClicked</summary>
        private void OnEditYAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(XYGraphDesigner.PropertyNameYAxes);
        }

        #endregion

        #region Static Members

        /// <summary>
        /// These names are used for TypeDescriptor lookups and editor launches, so they must match
        /// the property names exactly. An unmatched name yields a null descriptor.
        /// </summary>
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameAnnotations = "Annotations";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";

        #endregion
    }
}
