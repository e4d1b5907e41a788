/*
 * A design-time designer for complex graphs in Web Forms. When it is initialized, it makes sure
 * the graph has at least one X axis, one Y axis and one plot, with the first plot bound to the
 * first axes, and it marks the designer state dirty if anything changed. It lists the axes, plots,
 * cursors and annotations as associated components and adds verbs that open a modal editor for
 * each collection. It also offers AutoFormat and a designer action list, keeps axis custom
 * divisions out of a reset, and reports the Engineering format-string mode as filtered through
 * IPropertyValueFilterService.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
    /// <summary>
    /// Provides UI element designer experience and code generation. 
    /// </summary>
    internal class ComplexGraphDesigner : GraphDesigner, IPropertyValueFilterService
    {
        #region Private Member Variables

        /// <summary>
        /// The verb handlers pass these strings as collection property names. CustomDivisions is
        /// looked up by name through TypeDescriptor on an axis, so it must match that property's
        /// name exactly, or the lookup finds no descriptor.
        /// </summary>
        private const string PropertyNameCustomDivisions = "CustomDivisions";
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";
        private const string PropertyNameCursors = "Cursors";
        private const string PropertyNameAnnotations = "Annotations";

        #endregion

        #region ComplexGraphDesigner

        /// <summary>
        /// Each Insert at index 0 goes in front of the verb added before it. The verbs therefore
        /// end up in the order Plots, XAxes, YAxes, Cursors, Annotations, all ahead of the verbs
        /// from the base designer.
        /// </summary>
        public ComplexGraphDesigner()
            : base()
        {
            Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        /// <summary>
        /// Builds a new list on every read, in the order X axes, Y axes, plots, cursors,
        /// annotations. When the component is not an IComplexGraph, the list is empty.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                IComplexGraph complexGraph = Component as IComplexGraph;
                ArrayList associatedComponents = new ArrayList();
                if (complexGraph != null)
                {
                    foreach(ComplexXAxis xAxis in complexGraph.XAxes)
                    {
                        associatedComponents.Add(xAxis);
                    }
                    foreach (ComplexYAxis yAxis in complexGraph.YAxes)
                    {
                        associatedComponents.Add(yAxis);
                    }
                    foreach (ComplexPlot plot in complexGraph.Plots)
                    {
                        associatedComponents.Add(plot);
                    }
                    foreach (ComplexCursor cursor in complexGraph.Cursors)
                    {
                        associatedComponents.Add(cursor);
                    }
                    foreach (ComplexAnnotation annotation in complexGraph.Annotations)
                    {
                        associatedComponents.Add(annotation);
                    }
                }
                return associatedComponents;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this designer supports AutoFormat.
        /// </summary>
        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the AutoFormatEditor that will be used to build the AutoFormatEditorDialog.
        /// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new ComplexGraphAutoFormatEditor(typeof(ComplexGraphAutoFormat), Site);
        }

        /// <summary>
        /// Base initialization runs first. Default sub-objects are added only when the component is
        /// an IComplexGraph.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            IComplexGraph complexGraph = component as IComplexGraph;
            if (complexGraph != null)
            {
                InitializeDefaultSubObjects(complexGraph);
            }
        }

        /// <summary>
        /// Ensures that the graph contains at least one instance of each sub-object
        /// (X axis, Y axis, plot) so that the graph will always be visible.
        /// </summary>
        /// <param name="graph">The complex graph.</param>
        private void InitializeDefaultSubObjects(IComplexGraph graph)
        {
            if (graph != null)
            {
                // Set whenever a default object is added or an axis binding is filled in, so Tag
                // is marked dirty only on an actual change.
                bool updated = false;

                // Add default X axis if none present
                if (graph.XAxes.Count == 0)
                {
                    updated = true;
                    graph.XAxes.Add(new ComplexXAxis());
                }
                // Add default Y axis if none present
                if (graph.YAxes.Count == 0)
                {
                    updated = true;
                    graph.YAxes.Add(new ComplexYAxis());
                }
                // Add default plot if none present
                if (graph.Plots.Count == 0)
                {
                    updated = true;
                    graph.Plots.Add(new ComplexPlot());
                }
                
                // Ensure the default plot is bound to the default y-axis and default x-axis
                ComplexPlot defaultPlot = graph.Plots[0];
                // Plots[0] always exists here because an empty plot collection was just given one
                // plot, and the axis collections were filled the same way, so index 0 is valid in
                // each. Only missing bindings are filled; a plot already bound to some other axis
                // keeps that binding. For example, a graph loaded with two plots and no axes gets
                // one X axis and one Y axis, and only the first plot is bound to them. Cursors and
                // annotations get no defaults.
                if (defaultPlot != null)
                {
                    if (defaultPlot.XAxis == null)
                    {
                        updated = true;
                        defaultPlot.XAxis = graph.XAxes[0];
                    }
                    if (defaultPlot.YAxis == null)
                    {
                        updated = true;
                        defaultPlot.YAxis = graph.YAxes[0];
                    }
                }

                // When Tag is null, the change is made but not marked dirty.
                if (updated && Tag != null)
                {
                    Tag.SetDirty(true);
                }

                // Site the sub-objects if the design view is loaded
                SiteSubObjectsIfDesignerLoaded(graph);
            }
        }
		
        /// <summary>
        /// Extends the base exclusion list with the CustomDivisions property of the first X axis
        /// and of the first Y axis. Later axes are not covered. A graph with no axes of a kind adds
        /// nothing for that kind. This method reads the graph through Control, not Component.
        /// </summary>
        public override PropertyDescriptorCollection GetExcludedResetProperties()
        {
            PropertyDescriptorCollection properties = base.GetExcludedResetProperties();

            IComplexGraph complexGraph = Control as IComplexGraph;
            if (complexGraph != null)
            {
                // Reset on graph should retain custom divisions set on the x axis
                if (complexGraph.XAxes.Count > 0)
                {
                    PropertyDescriptor xAxisCustomDivisions = TypeDescriptor.GetProperties(complexGraph.XAxes[0])[PropertyNameCustomDivisions];
                    properties.Add(xAxisCustomDivisions);
                }

                // Reset on graph should retain custom divisions set on the y axis
                if (complexGraph.YAxes.Count > 0)
                {
                    PropertyDescriptor yAxisCustomDivisions = TypeDescriptor.GetProperties(complexGraph.YAxes[0])[PropertyNameCustomDivisions];
                    properties.Add(yAxisCustomDivisions);
                }
            }

            return properties;
        }

        #endregion

        #region Verbs

        /// <summary>
        /// Each verb handler passes one collection's property name to LaunchModalPropertyEditor.
        /// </summary>
        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }
        
        private void OnEditXAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameXAxes);
        }
        
        private void OnEditYAxesClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameYAxes);
        }

        private void OnEditCursorsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }
        
        private void OnEditAnnotationsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }

        #endregion

        protected override DesignerActionList[] GetDesignerActionList()
        {
            // The as-cast yields null when Control is not the Web Forms ComplexGraph, and that
            // null is still passed to the action list.
            NationalInstruments.UI.WebForms.ComplexGraph complexGraph = Control as NationalInstruments.UI.WebForms.ComplexGraph;
            ComplexGraphDesignerActionList<NationalInstruments.UI.WebForms.ComplexGraph, ComplexGraphDesigner> actionList = new ComplexGraphDesignerActionList<NationalInstruments.UI.WebForms.ComplexGraph, ComplexGraphDesigner>(complexGraph, this);
            return new DesignerActionList[] { actionList };
        }

        #region IPropertyValueFilterService Implementation
        
        /// <summary>
        /// Returns true only for FormatStringMode.Engineering. Every other value, including values
        /// of other types and null, is not filtered.
        /// </summary>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool shouldFilter = false;
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode formatStringMode = (FormatStringMode)propertyValue;
                if (formatStringMode == FormatStringMode.Engineering)
                {
                    shouldFilter = true;
                }
            }
            return shouldFilter;
        }

        #endregion
    }
}
