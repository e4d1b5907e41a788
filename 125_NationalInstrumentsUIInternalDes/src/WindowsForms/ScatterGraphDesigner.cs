/*
 * Designer for ScatterGraph that turns on color generation and adds one starting ScatterPlot to a
 * newly created graph, bound to the graph's first X and Y axes when they exist. The plot is
 * created through the designer host, and the change is bracketed by component-changing and
 * component-changed notifications on Plots, so the host records it like an edit made in the
 * Properties window. Plots are reported as associated components, an Edit Plots verb opens the
 * Plots editor, auto-format uses ScatterGraphAutoFormat with Plots included, and the smart-tag
 * panel uses a ScatterGraph-specific action list.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    //This is the ScatterGraph designer class
    internal class ScatterGraphDesigner : XYGraphDesigner
    {
        private const string PropertyNamePlots = "Plots";

        private DesignerActionList[] _actionList;

        public ScatterGraphDesigner()
            : base()
        {
            // Inserted at index 0, so Edit Plots is listed ahead of any verbs added by base
            // constructors.
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new ScatterGraphAutoFormatEditor(typeof(ScatterGraphAutoFormat), Site);
        }

        protected override void InitializeNewComponentCore(IDictionary defaultValues)
        {
            // Base initialization runs first, so any axes it creates already exist when the new
            // plot is bound below.
            base.InitializeNewComponentCore(defaultValues);

            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            ScatterGraph scatterGraph = Component as ScatterGraph;

            if (host != null && scatterGraph != null)
            {
                scatterGraph.UseColorGenerator = true;

                PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(scatterGraph);

                // A graph that already has plots gets no extra plot and raises no change
                // notifications.
                if (scatterGraph.Plots.Count == 0)
                {
                    PropertyDescriptor pd = propertyDescriptorCollection[PropertyNamePlots];
                    if (pd != null)
                    {
                        // Raised before the collection changes, so the host can record the earlier
                        // Plots state, for example for undo.
                        RaiseComponentChanging(pd);
                    }

                    // Create a new scatter plot to display.
                    ScatterPlot newPlot = host.CreateComponent(typeof(ScatterPlot)) as ScatterPlot;
                    // CreateComponent sites the plot in the host's container, so it is named and
                    // serialized like the graph; the cast yields null if the host returns another
                    // type, and then nothing is added.
                    if (newPlot != null)
                    {
                        // Init the plot
                        IDesigner designer = host.GetDesigner(newPlot);
                        // Gives the plot's own designer its default initialization with the same
                        // defaultValues.
                        if (designer is ComponentDesigner)
                        {
                            ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                        }
                        // Example: with one X axis and one Y axis present, the plot is bound to
                        // XAxes[0] and YAxes[0]; with no axes, the plot keeps the axis settings it
                        // was created with.
                        if (scatterGraph.XAxes.Count > 0)
                        {
                            newPlot.XAxis = scatterGraph.XAxes[0];
                        }
                        if (scatterGraph.YAxes.Count > 0)
                        {
                            newPlot.YAxis = scatterGraph.YAxes[0];
                        }

                        // Attach the new plot.
                        scatterGraph.Plots.Add(newPlot);

                        if (pd != null)
                        {
                            // An old value of null and a new value of the plot mark the change as
                            // the addition of newPlot.
                            RaiseComponentChanged(pd, null, newPlot);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the base components plus every plot in Plots, so the plots go along with the
        /// graph when it is copied or deleted.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                ScatterGraph scatterGraph = Component as ScatterGraph;
                ArrayList components = new ArrayList(base.AssociatedComponents);
                if (scatterGraph != null)
                {
                    foreach (ScatterPlot plot in scatterGraph.Plots)
                    {
                        components.Add(plot);
                    }
                }
                return components;
            }
        }

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        /// <summary>
        /// Replaces the base list with a ScatterGraph action list held in this designer's own
        /// field, which the GetDesignerActionList override returns.
        /// </summary>
        protected override void InitializeDesignerActionList()
        {
            var scatterGraph = Control as ScatterGraph;
            var actionListService = new ScatterGraphDesignerActionList<ScatterGraph,
	              ScatterGraphDesigner>(scatterGraph, this);
			_actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();

			GenerateAutoFormatAppearanceProperties(typeof(ScatterGraph));

		    var propertyDescriptors = TypeDescriptor.GetProperties(Control);
			// Adds the control's Plots property to the auto-format properties after the
			// ScatterGraph appearance properties.
			AddPropertyDescriptor(GetPropertyDescriptor(propertyDescriptors, PropertyNamePlots), Control);
		}
    }
}
