/*
 * Windows Forms scatter graph designer built on the XY graph designer: it adds an Edit Plots verb,
 * auto format, a cached smart-tag action list and a default plot for a new graph. On creation the
 * base step first adds default axes, then this class adds one ScatterPlot tied to the first X and
 * Y axes. The plots are added to the associated components, so they are handled together with the
 * graph in the designer.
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
    internal class ScatterGraphDesigner : XYGraphDesigner
    {
        private const string PropertyNamePlots = "Plots";
        private DesignerActionList[] _actionList;

        public ScatterGraphDesigner()
        {
            // The base constructor has already inserted its verbs, so this one ends up first,
            // above Edit XAxes.
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
        }

        public override bool SupportsAutoFormat
        {
            get
            {
                return true;
            }
        }

        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new ScatterGraphAutoFormatEditor(typeof(ScatterGraphAutoFormat), Site);
        }

        protected override void InitializeNewComponentCore(System.Collections.IDictionary defaultValues)
        {
            // The base call must come first because it creates the default X and Y axes that the
            // new plot is attached to below.
            base.InitializeNewComponentCore(defaultValues);
            
            IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            ScatterGraph scatterGraph = Component as ScatterGraph;

            if (host != null && scatterGraph != null)
            {
                IDesigner designer;
                
                PropertyDescriptorCollection propertyDescriptorCollection =
                    TypeDescriptor.GetProperties(scatterGraph);

                // A plot is added only to an empty Plots collection. For a new graph with no axes
                // or plots, the result is one XAxis, one YAxis and one ScatterPlot using them.
                if (scatterGraph.Plots.Count == 0)
                {
                    PropertyDescriptor propertyDescriptor = propertyDescriptorCollection[PropertyNamePlots];
                    if (propertyDescriptor != null)
                    {
                        // Changing and Changed bracket the collection edit, so component change
                        // listeners see it with null as the old value and the plot as the new one.
                        RaiseComponentChanging(propertyDescriptor);
                    }

                    // Creating through the host sites the plot in the design container, and its
                    // own designer then applies the same default values.
                    ScatterPlot defaultPlot =
                        host.CreateComponent(typeof(ScatterPlot)) as ScatterPlot;

                    if (defaultPlot != null)
                    {
                        designer = host.GetDesigner(defaultPlot);
                        if (designer is ComponentDesigner)
                        {
                            ((ComponentDesigner)designer).InitializeNewComponent(defaultValues);
                        }

                        if (scatterGraph.XAxes.Count > 0)
                        {
                            defaultPlot.XAxis = scatterGraph.XAxes[0];
                        }

                        if (scatterGraph.YAxes.Count > 0)
                        {
                            defaultPlot.YAxis = scatterGraph.YAxes[0];
                        }

                        scatterGraph.Plots.Add(defaultPlot);

                        if (propertyDescriptor != null)
                        {
                            RaiseComponentChanged(propertyDescriptor, null, defaultPlot);
                        }
                    }
                }
            }
        }

        public override ICollection AssociatedComponents
        {
            get
            {
                ScatterGraph graph = Component as ScatterGraph;
                // Starts from the base list, which holds the axes, annotations and cursors, and
                // appends every plot.
                ArrayList collection = new ArrayList(base.AssociatedComponents);

                if (graph != null)
                {
                    // We need to bubble up associated components.
                    foreach (ScatterPlot plot in graph.Plots)
                    {
                        collection.Add(plot);
                    }
                }

                return collection;
            }
        }

        private void OnEditPlotsClicked(object sender, EventArgs e)
        {
            LaunchModalPropertyEditor(PropertyNamePlots);
        }

        protected override void InitializeDesignerActionList()
        {
            ScatterGraph graph = Control as ScatterGraph;
            ScatterGraphDesignerActionList<ScatterGraph, ScatterGraphDesigner> actionList =
                new ScatterGraphDesignerActionList<ScatterGraph, ScatterGraphDesigner>(graph, this);
            _actionList = new DesignerActionList[] { actionList };
        }

        protected override System.ComponentModel.Design.DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
    }
}
