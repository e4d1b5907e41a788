using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
	{
	/// <summary>
	/// A PolarPlot ViewModel class.
	/// </summary>
	public class PolarPlotViewModel : RenderablePlotViewModel, IGraphViewModelComponent
		{
		/// <summary>
		/// Constructor to create a PolarPlot environment.
		/// </summary>
		/// <param name="model">PolarPlotModel</param>
		public PolarPlotViewModel(Element model) : base(model)
			{
			}

		/// <summary>
		/// Gets the PolarPlotModel.
		/// </summary>
		public PolarPlotModel PlotModel { get { return (PolarPlotModel)Model; } }

		/// <summary>
		/// Gets the strongly-typed PolarPlotElement.
		/// </summary>
		public PolarPlot PlotElement { get { return (PolarPlot)ProxiedElement; } }

		/// <summary>
		/// Instantiate the proxied element PolarPlot.
		/// </summary>
		/// <returns>PolarPlot.</returns>
		protected override PlotBase CreatePlotView()
			{
			// This instance becomes the proxied element that PlotElement casts back to PolarPlot.
			return new PolarPlot();
			}
		/// <summary>
		/// Create the monitor to listen for changes to the view and the model in each direction.
		/// </summary>
		/// <param name="plot">The view of the plot.</param>
		/// <returns>The ViewMonitor.</returns>
		protected override object CreatePlotMonitor(PlotBase plot)
			{
			// The cast requires the view to be a RenderablePlot, which PolarPlot must satisfy.
			return new PlotViewMonitor(this, (RenderablePlot)plot);
			}
		/// <summary>
		/// Load the content for the configuration page using the ShellCommands.
		/// </summary>
		/// <param name="context">The context for the command.</param>
		public override void CreateCommandContent(ICommandPresentationContext context)
			{
			// Unlike the axis, this does not call base.CreateCommandContent, so only the header
			// and groups below are shown.
			using(ConfigurationPaneExtensions.AddConfigurationPaneHeaderContent(context))
				{
				AddConfigurationPanelHeaderContent(context);
				}
			
			using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
				{
				using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
					{
					// The plot style appears as a gallery in the default group, ahead of the
					// visual style options.
					context.Add(GraphPlotCommands.PolarPlotStyleCommand, GalleryFactory.ForConfigurationPane);
					}

				using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
					{
					// Shared line options come first, followed by the point-style combo box.
					GraphPlotCommands.AddLineOptionsContent(context);
					context.Add(GraphPlotCommands.SetPointStyleCommand, ChoiceComboBoxFactory.ForConfigurationPane);
					}
				}
			}
		#region IGraphViewModelComponent Implementation

		// Graph owner set by graph.
		GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

		// Return the view monitor of this component.
		IViewMonitor IGraphViewModelComponent.ViewMonitor { get { return PlotMonitor; } }

		#endregion IGraphViewModelComponent Implementation
		/// <summary>
		/// Gets an enumeration of Render data (image maps) for use in situations like the Palette.
		/// </summary>
		protected override IEnumerable<RenderData> RenderData
			{
			get
				{
				// A single neutral icon is the only palette image for the plot.
				yield return new ViewModelIconData(this)
					{
					ImageUri = new ResourceUri(typeof(PolarPlotViewModel), "Resources/FrontPanel/NeutralPolarPlot")
					};
				}
			}
		}
	}
