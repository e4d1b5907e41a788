using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Through IPropertyValueFilterService, this designer can hide certain FormatStringMode values
    /// from the property editors.
    /// </summary>
    internal class ComplexGraphDesigner : GraphDesigner, IPropertyValueFilterService
    {
        #region Property Names

        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameAnnotations = "Annotations";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs the designer and inserts its verbs.
        /// </summary>
        public ComplexGraphDesigner() : base()
        {
            // Insert Verbs
            this.Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            this.Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
            // Verbs are inserted at index 0, so Edit Plots ends up first and Edit Annotations
            // last.
            this.Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        #endregion

        #region IDesigner

        /// <summary>
        /// Gets the collection of components associated with the one this designer is associated with.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                IComplexGraph graph = this.Component as IComplexGraph;
                ArrayList list = new ArrayList();

                if (graph != null)
                {
                    foreach (ComplexXAxis xaxis in graph.XAxes)
                        list.Add(xaxis);

                    foreach (ComplexYAxis yaxis in graph.YAxes)
                        list.Add(yaxis);

                    foreach (ComplexPlot plot in graph.Plots)
                        list.Add(plot);

                    foreach (ComplexCursor Cursor in graph.Cursors)
                    {
                        list.Add(Cursor);
                    }

                    foreach (ComplexAnnotation annotation in graph.Annotations)
                    {
                        list.Add(annotation);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// This designer can support auto format. Devenv.NET asks the designer this question if it wants to show
        /// the AutoFormat verb.
        /// </summary>
        /// <returns>Whether or not this designer supports autoformat.</returns>
        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

        /// <summary>
        /// Create an AutoFormat editor for the designer to use.
        /// </summary>
        /// <returns></returns>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new ComplexGraphAutoFormatEditor(typeof(ComplexGraphAutoFormat), this.Site);
        }

        /// <summary>
        /// Called when you drop a control, or when a control is put onto  the usercontrol that this designer is for.
        /// </summary>
        /// <param name="component">The component that is being initialized.</param>
        public override void Initialize(IComponent component)
        {
            // This runs on every Initialize, including design surface loads, so it has to leave an
            // already complete graph unchanged.
            base.Initialize(component);
            IComplexGraph complexGraph = component as IComplexGraph;
            if (complexGraph != null)
            {
                InitializeDefaultSubObjects(complexGraph);
            }
        }

        private void InitializeDefaultSubObjects(IComplexGraph graph)
        {
            if (graph != null)
            {
                bool dirty = false;
                // The axes and the plot are created with plain constructors, unlike
                // XYGraphDesigner's host.CreateComponent; they are sited later by
                // SiteSubObjectsIfDesignerLoaded.
                if (graph.XAxes.Count == 0)
                {
                    dirty = true;
                    graph.XAxes.Add(new ComplexXAxis());
                }

                if (graph.YAxes.Count == 0)
                {
                    dirty = true;
                    graph.YAxes.Add(new ComplexYAxis());
                }

                if (graph.Plots.Count == 0)
                {
                    dirty = true;
                    graph.Plots.Add(new ComplexPlot());
                }

                // After the adds above there is always at least one plot, so index 0 is valid.
                // Likewise XAxes[0] and YAxes[0] exist when they are used.
                ComplexPlot plot0 = graph.Plots[0];
                if (plot0 != null)
                {
                    // Only axes that are missing are filled in; an axis the user has already bound
                    // to the first plot is kept.
                    if (plot0.XAxis == null)
                    {
                        dirty = true;
                        plot0.XAxis = graph.XAxes[0];
                    }
                    if (plot0.YAxis == null)
                    {
                        dirty = true;
                        plot0.YAxis = graph.YAxes[0];
                    }
                }

                // dirty is true only if something was added or bound, so a loaded graph with full
                // content is not marked changed.
                InitializeContentIfDirty(dirty);
                // Siting happens only when the designer is not loading; during a load, the
                // LoadComplete handler sites the objects.
                SiteSubObjectsIfDesignerLoaded(graph);
            }
        }

        /// <summary>
        /// A collection of properties that we don't allow reset on from the [Reset] context menu.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection excludedProperties = base.GetExcludedResetProperties();

            IComplexGraph graph = this.Control as IComplexGraph;
            if (graph != null)
            {
                if (graph.XAxes.Count > 0)
                {
                    // The CustomDivisions descriptor is taken from the first axis of each kind,
                    // and only when that axis exists.
                    PropertyDescriptor customDivisionsProperty = TypeDescriptor.GetProperties(graph.XAxes[0])[PropertyNameCustomDivisions];
                    excludedProperties.Add(customDivisionsProperty);
                }
                if (graph.YAxes.Count > 0)
                {
                    PropertyDescriptor customDivisionsProperty = TypeDescriptor.GetProperties(graph.YAxes[0])[PropertyNameCustomDivisions];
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
            // Plots is included here, unlike the XY designer, so the plot collection takes part in
            // auto-format as well.
            base.GenerateAutoFormatProperties();
            // include the appearance properties here and not on the base class as not all
            // controls that inherit from GraphBase are intended to have appearance properties
            GenerateAutoFormatAppearanceProperties(typeof(NationalInstruments.UI.WebForms.ComplexGraph));

            PropertyDescriptorCollection allPropertiesCollection = TypeDescriptor.GetProperties(Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameAnnotations), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameCursors), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameXAxes), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNameYAxes), Control);
            AddPropertyDescriptor(GetPropertyDescriptor(allPropertiesCollection, PropertyNamePlots), Control);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Edits the plots.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
           LaunchModalPropertyEditor(PropertyNamePlots);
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
        /// <summary>
        /// Edits the cursors property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }
        /// <summary>
        /// Edits the annotation property.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }

        #endregion

        /// <summary>
        /// Allows the designer to take control.
        /// </summary>
        /// <returns>The designer actions.</returns>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            NationalInstruments.UI.WebForms.ComplexGraph complexGraph = this.Control as NationalInstruments.UI.WebForms.ComplexGraph;
            // The designer passes itself to the action list along with the graph, so the list can
            // call back into it.
            ComplexGraphDesignerActionList<NationalInstruments.UI.WebForms.ComplexGraph, ComplexGraphDesigner> actionList = new ComplexGraphDesignerActionList<NationalInstruments.UI.WebForms.ComplexGraph, ComplexGraphDesigner>(complexGraph, this);
            return new DesignerActionList[] { actionList };
        }

        /// <summary>
        /// Filter out unwanted properties.
        /// </summary>
        /// <param name="propertyValue">The object to evaluate for filtering.</param>
        /// <returns>true to filter out the property value, false to display it with its original value.</returns>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool ret = false;
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode fsm = (FormatStringMode)propertyValue;
                // DateTime and ElapsedTime are hidden from the displayed values; all other values, and
                // anything that is not a FormatStringMode, are shown.
                if (fsm == FormatStringMode.DateTime ||
                    fsm == FormatStringMode.ElapsedTime)
                {
                    ret = true;
                }
            }
            return ret;
        }
    }
}
