/*
 * Designer for WaveformGraph that turns on color generation and adds one starting WaveformPlot to
 * a newly created graph, bound to the graph's first axes when they exist. The new plot is created
 * through the designer host between changing and changed notifications on Plots, so the host
 * records the addition as a tracked edit. Plots are also reported as associated components,
 * reached through an Edit Plots verb, and included in the WaveformGraphAutoFormat properties,
 * while the smart tags use a WaveformGraph action list.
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
	// This is the waveform graph designer class
	internal class WaveformGraphDesigner : XYGraphDesigner
	{
		private const string PropertyNamePlots = "Plots";

		private DesignerActionList[] _actionList;

		/// <summary>
        /// Creates a new WaveformGraph designer.
		/// </summary>
		public WaveformGraphDesigner() : base()
		{
            // Index 0 places Edit Plots before any verbs already added by base constructors.
            Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
		}

        public override bool SupportsAutoFormat
        {
            get { return true; }
        }

		/// <summary>
		/// Creates and returns a WaveformGraphAutoFormatEditor.
		/// </summary>
        public override AutoFormatEditor CreateAutoFormatEditor()
        {
            return new WaveformGraphAutoFormatEditor(typeof(WaveformGraphAutoFormat), Site);
        }
        
		/// <summary>
		/// Called by the framework immediately after the associated component 
		/// has been created, to give the designer a chance to initialize the 
		/// properties of the component it is managing.
		/// </summary>
		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			// Base setup runs first, so any axes it creates are available to bind the new plot to.
			base.InitializeNewComponentCore(defaultValues);

			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			// A host is needed because the plot must be created as a sited component, not with
			// new.
			if (host != null && Component is WaveformGraph) {
                WaveformGraph waveformGraph = Component as WaveformGraph;
                waveformGraph.UseColorGenerator = true;

                PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(waveformGraph);

				// A plot is added only when the collection is empty, so a graph that already has
				// plots keeps exactly those plots.
				if (waveformGraph.Plots.Count == 0) {
                    PropertyDescriptor pd = propertyDescriptorCollection[PropertyNamePlots];
                    if (pd != null)
                    {
                        // Notifying before the change lets the host capture the earlier Plots
                        // value, for example for undo.
                        RaiseComponentChanging(pd);
                    }

					// Create a new waveform plot to display.
					WaveformPlot newPlot = host.CreateComponent(typeof(WaveformPlot)) as WaveformPlot;
					// A null result from the cast skips the whole addition, so no changed
					// notification follows the changing one in that case.
					if (newPlot != null) {
						// Init the plot
						IDesigner designer = host.GetDesigner(newPlot);
						// Runs the plot designer's default initialization with the same
						// defaultValues given to the graph.
						if (designer is ComponentDesigner) {
							((ComponentDesigner) designer).InitializeNewComponent(defaultValues);
						}
						// Example: if the graph has two X axes, the plot is bound to XAxes[0];
						// with none, it keeps the axis it was created with.
						if (waveformGraph.XAxes.Count > 0) {
							newPlot.XAxis = waveformGraph.XAxes[0];
						}
						if (waveformGraph.YAxes.Count > 0) {
							newPlot.YAxis = waveformGraph.YAxes[0];
						}

						// Attach the new plot.
						waveformGraph.Plots.Add(newPlot);

                        if (pd != null)
                        {
                            // Reports the Plots change with the new plot as the new value and null
                            // as the old one.
                            RaiseComponentChanged(pd, null, newPlot);
                        }
					}
				}
			}
		}

        /// <summary>
        /// Provides a predefined list of associated components
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                WaveformGraph waveformGraph = Component as WaveformGraph;
                // Starts from the base list so components reported by XYGraphDesigner are kept,
                // then appends each plot.
                ArrayList components = new ArrayList(base.AssociatedComponents);
                if (waveformGraph != null)
                {
                    foreach (WaveformPlot plot in waveformGraph.Plots)
                    {
                        components.Add(plot);
                    }
                }
                return components;
            }
        }

		/// <summary>
        /// Launches a property editor for the Plots property
		/// </summary>
		private void OnEditPlotsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNamePlots);
		}
        protected override void InitializeDesignerActionList()
        {
            var waveformGraph = Control as WaveformGraph;
            var actionListService = new WaveformGraphDesignerActionList<
                WaveformGraph,
                WaveformGraphDesigner>(waveformGraph, this);
            // Stored in this designer's own field, which the override below returns instead of the
            // base list.
            _actionList = new DesignerActionList[] { actionListService };
        }

        protected override DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }
		protected override void GenerateAutoFormatProperties()
		{
			base.GenerateAutoFormatProperties();

			GenerateAutoFormatAppearanceProperties(typeof(WaveformGraph));

            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(Control);
			// Adds the control's Plots property after the WaveformGraph appearance properties, so
			// auto-format covers the plots as well.
			AddPropertyDescriptor(GetPropertyDescriptor(propertyDescriptorCollection, PropertyNamePlots), Control);
		}
	}
}
