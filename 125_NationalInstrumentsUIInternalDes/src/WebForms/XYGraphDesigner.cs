using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.WebForms;
using NationalInstruments.UI;


namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Base designer for XY graphs: axis, cursor and annotation verbs, default sub objects, reset
    /// exclusions and auto-format properties.
    /// </summary>
    internal class XYGraphDesigner : GraphDesigner
    {
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNameAnnotations = "Annotations";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";

        #region Init

        #region Constructors
        public XYGraphDesigner()
        {
            // Each verb is inserted at index 0, so the menu ends up in reverse order: XAxes,
            // YAxes, Cursors, Annotations.
            this.Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
			this.Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
        }
        #endregion

        #region Intialize
        public override void Initialize(IComponent component)
        {
            // loaded/sited sub objects so events are setup 
            // sub object property changes are marked as dirty

            base.Initialize(component);

            // Populate graphs with proper sub objects
            IXYGraph graph = component as IXYGraph;

            // the XYGraph designer can be used on non-IGraph control
            // so we need to verify that we can call IXYGraph methods
            if (graph != null)
            {
                // Runs after base.Initialize so the sub objects added here go through an already
                // set-up designer.
                InitializeDefaultSubObjects(graph);
            }
        }

        /// <summary>
        /// Returning null is allowed; InitializeDefaultSubObjects then adds no plot, so an XY graph
        /// without an override keeps an empty plot list.
        /// </summary>
        protected virtual XYPlot CreateDefaultPlot()
        {
            // no default plot -- don't initialize it
            return null;
        }

        /// <summary>
        /// Makes sure the graph has at least one X axis, one Y axis and one plot, and that the
        /// first plot points at the first axes. It only marks the graph dirty when something was
        /// actually added or set.
        /// </summary>
        private void InitializeDefaultSubObjects(IXYGraph graph)
        {
            // initialize non-null graphs with empty ObservableCollections with at least one of each axis and plot
            // if the graph's XAxes, YAxes, or Plots is empty then we need to populate it
            // then initialize the plot's XAxis and YAxis pointers
            // we populate the sub object collections in the graph's property collection (rather than the graph's IGraph.GetPlotCollection() interface method)
            //   so that property change events are raised and our InitializeContentIfDirty method can be registered to handle the change so sub object hookup occurs.

            // before actually initializing the sub object collections we need to determine if any new sub objects need to be added
            // if no new sub objects are needed, we don't want to set the dirty bit and do any sub object hookup

            if (graph != null)
            {
                // Stays false when the graph already has all of this, so a loaded graph is not
                // reinitialized.
                bool isDirty = false;
                if (graph.XAxes.Count == 0)
                {
                    isDirty = true;
                    graph.XAxes.Add(new XAxis());
                }
                if (graph.YAxes.Count == 0)
                {
                    isDirty = true;
                    graph.YAxes.Add(new YAxis());
                }

                // Plots are reached through GetPlotCollection because IXYGraph has no typed Plots
                // property.
                IList plots = graph.GetPlotCollection();
                if (plots.Count == 0)
                {
                    // create the default plot based on the specific xy graph designer derived from this class
                    XYPlot defaultPlot = CreateDefaultPlot();
                    if (defaultPlot != null)
                    {
                        isDirty = true;
                        plots.Add(defaultPlot);
                    }
                }

                // hookup XYPlot sub objects if we have an XYPlot
                XYPlot plot = plots.Count > 0 ? plots[0] as XYPlot : null;
                // Only the first plot is wired up; other plots keep whatever axes they already
                // have.
                if (plot != null)
                {
                    if (plot.XAxis == null)
                    {
                        isDirty = true;
                        // Indexing [0] is safe because the checks above ensure each axis list has
                        // at least one element.
                        plot.XAxis = graph.XAxes[0];
                    }
                    if (plot.YAxis == null)
                    {
                        isDirty = true;
                        plot.YAxis = graph.YAxes[0];
                    }
                }
                
                // if any initialization took place we need to hookup the sub objects when possible
                InitializeContentIfDirty(isDirty);
                // Called whether or not anything changed, so existing sub objects are also sited
                // once the designer has loaded.
                SiteSubObjectsIfDesignerLoaded(graph);
            }
        }

        /// <summary>
        /// Keeps Annotations and the CustomDivisions of the first X and Y axis unchanged when the
        /// control is reset.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection defaultCollection = base.GetExcludedResetProperties();

            // exclude the Annotations collection property from reset
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(Control)[PropertyNameAnnotations];
            // If the control has no Annotations property, this descriptor is null and null is
            // added to the collection.
            defaultCollection.Add(propertyDescriptor);

            // exclude the custom divisions of the first axes from reset
            IXYGraph graph = Control as IXYGraph;

            if (graph != null)
            {
                // Only the first axis of each kind is excluded; the other axes reset their custom
                // divisions.
                if (graph.XAxes.Count > 0)
                {
                    propertyDescriptor = TypeDescriptor.GetProperties(graph.XAxes[0])[PropertyNameCustomDivisions];
                    defaultCollection.Add(propertyDescriptor);
                }

                if (graph.YAxes.Count > 0)
                {
                    propertyDescriptor = TypeDescriptor.GetProperties(graph.YAxes[0])[PropertyNameCustomDivisions];
                    defaultCollection.Add(propertyDescriptor);
                }
            }

            return defaultCollection;
        }
        #endregion

        #endregion

        #region WireTools

        #region AutoFormat

        /// <summary>
        /// Adds the XY graph appearance properties plus the four sub-object collections to the set
        /// that auto-format applies.
        /// </summary>
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();

            GenerateAutoFormatAppearanceProperties(typeof(XYGraph));

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNameAnnotations), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNameCursors), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNameXAxes), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(properties, PropertyNameYAxes), Control);
        }

        #endregion

        #endregion
		
		#region Editors
		/// <summary>
		/// Each handler opens the modal collection editor for the property named by its constant.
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
		#endregion
    }
}
