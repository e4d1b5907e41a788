/*
 * Design-time support for a ComplexGraph. It adds five verbs that open modal collection editors,
 * and it seeds a newly dropped graph with one X axis, one Y axis and one plot bound to those axes.
 * It reports every axis, plot, annotation and cursor of the graph as an associated component. It
 * also supplies an auto-format editor and the list of auto-format properties, a toolstrip with
 * editors for four properties, a smart-tag action list that is built once and then returned on
 * each request, and a value filter that flags the DateTime and Time format modes. Every sub-object
 * lookup goes through the name constants at the end of the class, so those strings must match the
 * graph's property names.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	/// <summary>
	/// ShouldFilterPropertyValue provides the IPropertyValueFilterService member, and the service
	/// lookups rely on this designer being an IServiceProvider.
	/// </summary>
	internal class ComplexGraphDesigner : GraphDesigner, IDesignerActionServiceProvider, IServiceProvider, IPropertyValueFilterService
	{
		#region Constructors

		public ComplexGraphDesigner()
		{
			// Each verb is inserted at index 0, which pushes the earlier ones down, so the menu
			// shows them in the reverse of these lines: Edit Plots, Edit XAxes, Edit YAxes, Edit
			// Cursors, Edit Annotations, followed by any verbs that were already in the
			// collection.
			this.Verbs.Insert(0, new DesignerVerb("Edit Annotations ...", new EventHandler(OnEditAnnotationsClicked)));
			this.Verbs.Insert(0, new DesignerVerb("Edit Cursors ...", new EventHandler(OnEditCursorsClicked)));
			this.Verbs.Insert(0, new DesignerVerb("Edit YAxes ...", new EventHandler(OnEditYAxesClicked)));
			this.Verbs.Insert(0, new DesignerVerb("Edit XAxes ...", new EventHandler(OnEditXAxesClicked)));
			this.Verbs.Insert(0, new DesignerVerb("Edit Plots ...", new EventHandler(OnEditPlotsClicked)));
		}
		
		#endregion Constructors

		#region Properties

		#region SupportsAutoFormat

		public override bool SupportsAutoFormat
		{
			get
			{
				return true;
			}
		}

		#endregion SupportsAutoFormat

		#endregion Properties

		#region Methods

		#region CreateAutoFormatEditor

		public override AutoFormatEditor CreateAutoFormatEditor()
		{
			return new ComplexGraphAutoFormatEditor(typeof(ComplexGraphAutoFormat), Site);
		}

		#endregion CreateAutoFormatEditor

		#region InitializeNewComponentCore
		
		protected override void InitializeNewComponentCore(IDictionary defaultValues)
		{
			// Base initialization runs first; each helper below then adds an item only when its
			// collection is still empty, so any existing axes or plots are kept.
			base.InitializeNewComponentCore (defaultValues);
			IDesignerHost host = GetService(typeof(IDesignerHost)) as IDesignerHost;
			ComplexGraph graph = this.Component as ComplexGraph;
			// Without a designer host, or when the component is not a ComplexGraph, nothing is
			// added and UseColorGenerator is left unchanged.
			if (host != null && graph != null)
			{
				graph.UseColorGenerator = true;
				// The axes must be added before the plot, because AddDefaultPlot binds the new
				// plot to XAxes[0] and YAxes[0]; reversing the order would leave the plot without
				// those axis assignments.
				AddDefaultXAxis(host, graph, defaultValues);
				AddDefaultYAxis(host, graph, defaultValues);
				AddDefaultPlot(host, graph, defaultValues);
			}
		}
		
		private void AddDefaultXAxis(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(graph);
			if (graph.XAxes.Count == 0)
			{
				// A missing descriptor does not stop the axis from being added, but the changing
				// and changed notifications are then skipped.
				PropertyDescriptor xAxesDescriptor = properties[PropertyNameXAxes];
				if (xAxesDescriptor != null)
				{
					RaiseComponentChanging(xAxesDescriptor);
				}
				
				// The axis is created through the host so that it is sited in the designer
				// container as its own component; if the cast fails, no axis is added and no
				// changed notification is raised.
				ComplexXAxis xAxis = host.CreateComponent(typeof(ComplexXAxis)) as ComplexXAxis;
				if (xAxis != null)
				{
					IDesigner xAxisDesigner = host.GetDesigner(xAxis);
					
					// Only a ComponentDesigner receives defaultValues; with any other designer the
					// axis keeps the values it was constructed with.
					if (xAxisDesigner is ComponentDesigner)
					{
						((ComponentDesigner)xAxisDesigner).InitializeNewComponent(defaultValues);
					}
					
					graph.XAxes.Add(xAxis);
					
					if (xAxesDescriptor != null)
					{
						// The old value is reported as null and the new value as the added axis,
						// which brackets the Add that follows RaiseComponentChanging.
						RaiseComponentChanged(xAxesDescriptor, null, xAxis);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same steps as AddDefaultXAxis, applied to YAxes.
		/// </summary>
		private void AddDefaultYAxis(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(graph);
			if (graph.YAxes.Count == 0)
			{
				PropertyDescriptor yAxesDescriptor = properties[PropertyNameYAxes];
				if (yAxesDescriptor != null)
				{
					RaiseComponentChanging(yAxesDescriptor);
				}
				ComplexYAxis yAxis = host.CreateComponent(typeof(ComplexYAxis)) as ComplexYAxis;
				if (yAxis != null)
				{
					IDesigner yAxisDesigner = host.GetDesigner(yAxis);
					if (yAxisDesigner is ComponentDesigner)
					{
						((ComponentDesigner)yAxisDesigner).InitializeNewComponent(defaultValues);
					}
					graph.YAxes.Add(yAxis);
					
					if (yAxesDescriptor != null)
					{
						RaiseComponentChanged(yAxesDescriptor, null, yAxis);
					}
				}
			}
		}

		private void AddDefaultPlot(IDesignerHost host, ComplexGraph graph, IDictionary defaultValues)
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(graph);
			if (graph.Plots.Count == 0)
			{
				PropertyDescriptor plotsDescriptor = properties[PropertyNamePlots];
				if (plotsDescriptor != null)
				{
					RaiseComponentChanging(plotsDescriptor);
				}
				ComplexPlot plot = host.CreateComponent(typeof(ComplexPlot)) as ComplexPlot;
				if (plot != null)
				{
					IDesigner plotDesigner = host.GetDesigner(plot);
					if (plotDesigner is ComponentDesigner)
					{
						((ComponentDesigner)plotDesigner).InitializeNewComponent(defaultValues);
					}
					// These guards leave the plot unbound when an axis could not be created; for a
					// fresh graph with one default axis of each kind, the plot gets exactly those
					// two axes.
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
						RaiseComponentChanged(plotsDescriptor, null, plot);
					}
				}
			}
		}
		#endregion InitializeNewComponentCore

		#region AssociatedComponents

		public override ICollection AssociatedComponents
		{
			get
			{
				ComplexGraph complexGraph = Component as ComplexGraph;
				ArrayList components = new ArrayList();
				
				// When the component is not a ComplexGraph, an empty list is returned.
				if (complexGraph != null)
				{
					// Items are collected in the order X axes, Y axes, plots, annotations,
					// cursors; for a freshly initialized graph the result is [x axis, y axis,
					// plot].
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

		#endregion AssociatedComponents
		
		#region Verbs
		
		private void OnEditXAxesClicked(object sender, EventArgs e)
		{
			// Each verb handler opens the modal editor for one collection property, named by its
			// constant.
			LaunchModalPropertyEditor(PropertyNameXAxes);
		}

		private void OnEditYAxesClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameYAxes);
		}
		
		private void OnEditPlotsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNamePlots);
		}

		private void OnEditAnnotationsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameAnnotations);
		}
		
		private void OnEditCursorsClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameCursors);
		}

		#endregion Verbs
		
		#region IPropertyValueFilterService
		
		public bool ShouldFilterPropertyValue(object propertyValue)
		{
			bool shouldFilter = false;
			
			// Returns true only for the DateTime and Time values of FormatStringMode; any other
			// mode, a value of any other type, or null all give false.
			if (propertyValue is FormatStringMode)
			{
				FormatStringMode mode = (FormatStringMode)propertyValue;
				if (mode == FormatStringMode.DateTime || mode == FormatStringMode.Time)
				{
					shouldFilter = true;
				}
			}

			return shouldFilter;
		}
		
		#endregion IPropertyValueFilterService

		#region ActionLists

		/// <summary>
		/// Fills in the chosen list of action list. All chosen actions are of type DesignerActionList
		/// </summary>
		protected override void InitializeDesignerActionList()
		{
			// The cast result is passed on even if it is null. The resulting array is stored in
			// _actionList, and GetDesignerActionList returns that same array until this method
			// runs again.
			ComplexGraph graph = Control as ComplexGraph;
			ComplexGraphDesignerActionList<ComplexGraph, ComplexGraphDesigner> designerActionList =
				new ComplexGraphDesignerActionList<ComplexGraph, ComplexGraphDesigner>(graph, this);
			_actionList = new DesignerActionList[] { designerActionList };
		}

		/// <summary>
        /// This member overrides GetDesignerActionList().
		/// </summary>
		protected override DesignerActionList[] GetDesignerActionList()
		{            
			return _actionList;
		}

		/// <summary>
		/// Stays null until InitializeDesignerActionList has run.
		/// </summary>
		private DesignerActionList[] _actionList;

		#endregion ActionLists

		#endregion Methods
		
		#region ToolStrip
		
		public override bool SupportsToolStrip
		{
			get
			{
				return true;
			}
		}
		#endregion ToolStrip
		
		#region AddToolStripItems
		public override void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip)
		{
			IComplexGraph graph = Control as IComplexGraph;
			// Labels and editors are paired by property name. The strip layout comes from the add
			// order below, not from the order of creation: interaction mode, cursors, annotations,
			// plots. The axes have no toolstrip entry.
			ToolStripLabel interactionModeLabel = new ToolStripLabel(FormatPropertyName(PropertyNameInteractionMode));
			ToolStripPropertyEditor interactionModeEditor = new ToolStripPropertyEditor(graph, PropertyNameInteractionMode);
			ToolStripLabel plotsLabel = new ToolStripLabel(FormatPropertyName(PropertyNamePlots));
			ToolStripPropertyEditor plotsEditor = new ToolStripPropertyEditor(graph, PropertyNamePlots);
			ToolStripLabel cursorsLabel = new ToolStripLabel(FormatPropertyName(PropertyNameCursors));
			ToolStripPropertyEditor cursorsEditor = new ToolStripPropertyEditor(graph, PropertyNameCursors);
			ToolStripLabel annotationsLabel = new ToolStripLabel(FormatPropertyName(PropertyNameAnnotations));
			ToolStripPropertyEditor annotationsEditor = new ToolStripPropertyEditor(graph, PropertyNameAnnotations);
			
			toolStrip.Items.Add(interactionModeLabel);
			toolStrip.Items.Add(interactionModeEditor);
			toolStrip.Items.Add(cursorsLabel);
			toolStrip.Items.Add(cursorsEditor);
			toolStrip.Items.Add(annotationsLabel);
			toolStrip.Items.Add(annotationsEditor);
			toolStrip.Items.Add(plotsLabel);
			toolStrip.Items.Add(plotsEditor);
		}
		#endregion AddToolStripItems
		
		#region GenerateAutoFormatProperties
		protected override void GenerateAutoFormatProperties()
		{
			// Base properties come first, then the Appearance properties declared on ComplexGraph
			// itself, then the five collection properties looked up by name.
			base.GenerateAutoFormatProperties ();
			GenerateAutoFormatAppearanceProperties(typeof(ComplexGraph));
			
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(Control);

			AddPropertyDescriptor(GetPropertyDescriptor(properties,PropertyNameAnnotations),Control);
			AddPropertyDescriptor(GetPropertyDescriptor(properties,PropertyNameCursors),Control);
			AddPropertyDescriptor(GetPropertyDescriptor(properties,PropertyNameXAxes),Control);
			AddPropertyDescriptor(GetPropertyDescriptor(properties,PropertyNameYAxes),Control);
			AddPropertyDescriptor(GetPropertyDescriptor(properties,PropertyNamePlots),Control);
		}
		#endregion GenerateAutoFormatProperties
		
		#region Prooerty Name Constants
		
		/// <summary>
		/// These must match the ComplexGraph property names exactly, because descriptors are looked
		/// up by string. With a mismatch the lookup returns null, and the AddDefault helpers then
		/// skip the change notifications without any error.
		/// </summary>
		private const string PropertyNameInteractionMode = "InteractionMode";
		private const string PropertyNameXAxes = "XAxes";
		private const string PropertyNameYAxes = "YAxes";
		private const string PropertyNamePlots = "Plots";
		private const string PropertyNameAnnotations = "Annotations";
		private const string PropertyNameCursors = "Cursors";
		#endregion Prooerty Name Constants
	}
}
