/*
 * Form-designer support for ComplexGraph controls: edit verbs and tool-strip editors for its
 * collections, an AutoFormat editor, a smart-tag action list and default child components. When a
 * new graph is created, one X axis, one Y axis and one plot are created through the designer host.
 * Each is bracketed by change notifications so the designer's change tracking sees it, and the
 * plot is bound to the first axes. All children are reported as associated components, and the
 * property filter marks the MaskedDecimal format mode.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// The class implements IDesignerActionServiceProvider so the action list can take this
    /// designer as its service. It implements IPropertyValueFilterService through
    /// ShouldFilterPropertyValue.
    /// </summary>
    internal class    
        ComplexGraphDesigner : GraphDesigner, IDesignerActionServiceProvider, IPropertyValueFilterService
    {
        /// <summary>
        /// These names are used for TypeDescriptor lookups, the modal editors and the tool strip.
        /// Each must match a public property of the graph; otherwise the descriptor lookup returns
        /// null and the notifications for that collection are skipped.
        /// </summary>
        private const string PropertyNameInteractionMode = "InteractionMode";
        private const string PropertyNameXAxes = "XAxes";
        private const string PropertyNameYAxes = "YAxes";
        private const string PropertyNamePlots = "Plots";
        private const string PropertyNameAnnotations = "Annotations";
        private const string PropertyNameCursors = "Cursors";
        /// <summary>
        /// Built in InitializeDesignerActionList and returned as is by GetDesignerActionList. It
        /// stays null until the first method runs.
        /// </summary>
        private DesignerActionList[] _actionList;

        /// <summary>
        /// Each verb is inserted at index 0, so the final order is the reverse of the code: Edit
        /// Plots, Edit XAxes, Edit YAxes, Edit Cursors, Edit Annotations. Verbs already in the list
        /// come after them.
        /// </summary>
        public ComplexGraphDesigner()
        {
            Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", OnEditAnnotationsClicked));
            Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", OnEditCursorsClicked));
            Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", OnEditYAxesClicked));
            Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", OnEditXAxesClicked));
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", OnEditPlotsClicked));
        }



        #region Auto Format

		public override bool SupportsAutoFormat
		{
			get
			{
				return true;
			}
		}

		public override AutoFormatEditor CreateAutoFormatEditor()
		{
			// The editor works with the ComplexGraphAutoFormat type and receives this designer's
			// site.
			return new ComplexGraphAutoFormatEditor(typeof(ComplexGraphAutoFormat), Site);
		}

        #endregion

        #region Default Component Instantiating
        /// <summary>
        /// Base initialization runs first, then the default children are added. Nothing is added
        /// when no designer host is available or the component is not a ComplexGraph.
        /// </summary>
        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            base.InitializeNewComponentCore(defaultValues);

            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            ComplexGraph complexGraph = Component as ComplexGraph;
            if (host != null && complexGraph != null)
            {
                // The axes must be added before the plot, because AddDefaultPlot binds the new
                // plot to XAxes[0] and YAxes[0]. In any other order, those assignments would be
                // skipped.
                AddDefaultXAxis(host, complexGraph, defaultValues);
                AddDefaultYAxis(host, complexGraph, defaultValues);
                AddDefaultPlot(host, complexGraph, defaultValues);
            }
        }


        /// <summary>
        /// Adds a ComplexXAxis only when the graph has no X axes, so a graph that already has one
        /// is left unchanged.
        /// </summary>
        private void AddDefaultXAxis(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(graph);
            if (graph.XAxes.Count == 0)
            {
                PropertyDescriptor xAxesDescriptor = propertyCollection[PropertyNameXAxes];
                if (xAxesDescriptor != null)
                {
                    // Changing is raised before the collection is modified, and Changed is raised
                    // after it with the new axis as the new value. If the descriptor is null, the
                    // axis is still added but without either notification.
                    RaiseComponentChanging(xAxesDescriptor);
                }

                // Creating the axis through the host places it in the design container as a
                // separate component. If the result is not a ComplexXAxis, nothing is added.
                ComplexXAxis xAxis = host.CreateComponent(typeof(ComplexXAxis)) as ComplexXAxis;
                if (xAxis != null)
                {  
                    // If the axis's own designer is a ComponentDesigner, it initializes the axis
                    // with the same defaultValues before the axis joins the graph.
                    IDesigner xAxisDesigner = host.GetDesigner(xAxis);
                    if (xAxisDesigner is ComponentDesigner)
                    {
                        ((ComponentDesigner)xAxisDesigner).InitializeNewComponent(defaultValues);
                    }
                    graph.XAxes.Add(xAxis);
                    if (xAxesDescriptor != null)
                    {
                        RaiseComponentChanged(xAxesDescriptor, null, xAxis);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as AddDefaultXAxis, applied to the Y axes collection and ComplexYAxis.
        /// </summary>
        private void AddDefaultYAxis(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(graph);
            if (graph.YAxes.Count == 0)
            {
                PropertyDescriptor yAxesDescriptor = propertyCollection[PropertyNameYAxes];
                if (yAxesDescriptor != null)
                {
                    RaiseComponentChanging(yAxesDescriptor);
                }

                ComplexYAxis yAxis = host.CreateComponent(typeof(ComplexYAxis)) as ComplexYAxis;
                if (yAxis != null)
                {  
                    IDesigner xAxisDesigner = host.GetDesigner(yAxis);
                    if (xAxisDesigner is ComponentDesigner)
                    {
                        ((ComponentDesigner)xAxisDesigner).InitializeNewComponent(defaultValues);
                    }
                    graph.YAxes.Add(yAxis);
                    if (yAxesDescriptor != null)
                    {
                        RaiseComponentChanged(yAxesDescriptor, null, yAxis);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a ComplexPlot only when the graph has no plots, using the same host creation,
        /// designer initialization and change notifications as the axes.
        /// </summary>
        private void AddDefaultPlot(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
        {
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(graph);
            if (graph.Plots.Count == 0)
            {
                PropertyDescriptor plotsDescriptor = propertyCollection[PropertyNamePlots];
                if (plotsDescriptor != null)
                {
                    RaiseComponentChanging(plotsDescriptor);
                }

                ComplexPlot plot = host.CreateComponent(typeof(ComplexPlot)) as ComplexPlot;
                if (plot != null)
                {  
                    IDesigner xAxisDesigner = host.GetDesigner(plot);
                    if (xAxisDesigner is ComponentDesigner)
                    {
                        ((ComponentDesigner)xAxisDesigner).InitializeNewComponent(defaultValues);
                    }

                    // Binds the plot to the first X and Y axes when they exist. With the call
                    // order above, these are the axes just created, unless the host failed to
                    // create them.
                    if (graph.XAxes.Count > 0)
                    {
                        plot.XAxis = graph.XAxes[0];
                    }

                    if (graph.YAxes.Count > 0)
                    {
                        plot.YAxis = graph.YAxes[0];
                    }

                    graph.Plots.Add(plot);

                    if (plotsDescriptor != null)
                    {
                        RaiseComponentChanged(plotsDescriptor,null,plot);
                    }
                }
            }
        }

        #endregion

        #region Deletes Associated Components

        /// <summary>
        /// Returns every axis, plot, annotation and cursor of the graph, in that order, so the
        /// designer treats them as belonging to the graph. When the component is not a
        /// ComplexGraph, the list is empty.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                ComplexGraph complexGraph = Component as ComplexGraph;
                ArrayList components = new ArrayList();
                if (complexGraph != null)
                {
                    foreach (ComplexXAxis xAxis in complexGraph.XAxes)
                    {
                        components.Add(xAxis);
                    }

                    foreach (ComplexYAxis yAxis in complexGraph.YAxes)
                    {
                        components.Add(yAxis);
                    }

                    foreach (ComplexPlot plot in complexGraph.Plots)
                    {
                        components.Add(plot);
                    }

                    foreach (ComplexAnnotation annotation in complexGraph.Annotations)
                    {
                        components.Add(annotation);
                    }

                    foreach (ComplexCursor cursor in complexGraph.Cursors)
                    {
                        components.Add(cursor);
                    }
                }

                return components;
            }
        }

        #endregion

        #region Verbs

        /// <summary>
        /// Each verb handler opens the modal editor for the graph property of the same name.
        /// </summary>
        private void OnEditXAxesClicked(Object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameXAxes);
        }

        private void OnEditYAxesClicked(Object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameYAxes);
        }

        private void OnEditPlotsClicked(Object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        private void OnEditAnnotationsClicked(Object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameAnnotations);
        }

        private void OnEditCursorsClicked(Object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNameCursors);
        }

        #endregion

        #region Property Filter

        /// <summary>
        /// Returns true only for FormatStringMode.MaskedDecimal. Every other value, including null
        /// and values of other types, returns false.
        /// </summary>
        public bool ShouldFilterPropertyValue(object propertyValue)
        {
            bool returnValue = false;
            if (propertyValue is FormatStringMode)
            {
                FormatStringMode number = (FormatStringMode)propertyValue;
                if (number == FormatStringMode.MaskedDecimal)
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        #endregion

        #region DesignerActionUIService
        protected override void InitializeDesignerActionList()
        {
            // The action list is built around this graph with this designer as its service
            // provider and wrapped in a one-element array.
            ComplexGraph complexGraph = Control as ComplexGraph;

            ComplexGraphDesignerActionList<ComplexGraph, ComplexGraphDesigner> actionList = new ComplexGraphDesignerActionList<ComplexGraph, ComplexGraphDesigner>(complexGraph, this);
            _actionList = new DesignerActionList[1] { actionList };

        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
           
        #endregion

        #region IToolStripItemService

        public override bool SupportsToolStrip
        {
            get { return true; }
        }

        /// <summary>
        /// Adds four label and editor pairs, each label showing its property name through
        /// FormatPropertyName. They are added in the order interaction mode, cursors, annotations,
        /// plots, which differs from the order in which they are created above.
        /// </summary>
        public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
        {
            IComplexGraph complexGraph = Control as IComplexGraph;

            ToolStripLabel interactionModelabel = new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
            ToolStripPropertyEditor interactionModeEditor = new ToolStripPropertyEditor(complexGraph, PropertyNameInteractionMode);

            ToolStripLabel plotsLabel = new ToolStripLabel(FormatPropertyName(PropertyNamePlots));
            ToolStripPropertyEditor plotsEditor = new ToolStripPropertyEditor(complexGraph, PropertyNamePlots);

            ToolStripLabel cursorsLabel = new ToolStripLabel(FormatPropertyName(PropertyNameCursors));
            ToolStripPropertyEditor cursorsEditor = new ToolStripPropertyEditor(complexGraph, PropertyNameCursors);

            ToolStripLabel annotationLabel = new ToolStripLabel(FormatPropertyName(PropertyNameAnnotations));
            ToolStripPropertyEditor annotationEditor = new ToolStripPropertyEditor(complexGraph, PropertyNameAnnotations);

            toolStrip.Items.Add(interactionModelabel);
            toolStrip.Items.Add(interactionModeEditor);
            toolStrip.Items.Add(cursorsLabel);
            toolStrip.Items.Add(cursorsEditor);
            toolStrip.Items.Add(annotationLabel);
            toolStrip.Items.Add(annotationEditor);
            toolStrip.Items.Add(plotsLabel);
            toolStrip.Items.Add(plotsEditor);
        }
        #endregion

    }
}
