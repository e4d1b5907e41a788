using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ResourceStrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Represents the PlotLegend source for runtime serialization.
	/// </summary>
	public class PlotLegendModel : GraphLegendModel, IPlotLegendModel
	{
		/// <summary>
		/// Creates a PlotLegendXamlHelper for serializing this model to xaml.
		/// </summary>
		public override XamlGenerationHelper XamlGenerationHelper
		{
			// A new helper is built on every read, so no state carries over between XAML
			// generations.
			get { return new PlotLegendXamlHelper(); }
		}

		/// <summary>
		/// The name of the PlotLegend element in xml.
		/// </summary>
		public const string PlotLegendName = "PlotLegend";

		/// <summary>
		/// The xml element name for the model (e.g. "<c>PlotLegend</c>").
		/// </summary>
		public override XName XmlElementName
		{
			get { return XName.Get(PlotLegendName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
		}

		/// <summary>
		/// Gets an array holding part information for the design properties
		/// </summary>
		public override IEnumerable<PartInformation> ControlDesignParts
		{
			get
			{
				return new PartInformation[]
				{
					new PartInformation(CommonRenderProperties.BackgroundImageProperty, ResourceStrings.CommonRenderProperties_BackgroundImageName),
				};
			}
		}

		/// <summary>
		/// Create factory method for PlotLegendModel.
		/// </summary>
		/// <param name="info"><see cref="IElementCreateInfo"/> of model.</param>
		/// <returns><see cref="PlotLegendModel"/>.</returns>
		[XmlParserFactoryMethod(PlotLegendName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
		public static PlotLegendModel Create(IElementCreateInfo info)
		{
			PlotLegendModel plotLegend = new PlotLegendModel();
			plotLegend.Init(info);

			return plotLegend;
		}

		/// <summary>
		/// Gets the number of plots associated with this item.
		/// </summary>
		public int PlotCount
		{
			get
			{
				var renderableGraph = Graph as IRenderableGraphModel;

				// A legend not attached to a renderable graph, or with no graph, reports zero
				// plots rather than throwing.
				return renderableGraph?.Plots.Count ?? 0;
			}
		}

		/// <summary>
		/// Gets or sets the height of the legend. To give the legend a fixed size, set this to a valid double.
		/// <para>NOTE: Legend sizes can be adjusted within the bounds of the graph only.</para>
		/// </summary>
		public override float Height
		{
			get { return base.Height; }
			set
			{
				// Digital graphs take the requested height unchanged: no row snapping and no
				// artificial plots are added for them.
				DigitalGraphModel digitalGraph = Graph as DigitalGraphModel;
				if (digitalGraph != null)
				{
					// For DigitalGraphs we don't want to do the update
					base.Height = value;
					return;
				}

				// The base receives the snapped height, not the requested one, so a read after a
				// set can differ from the value set.
				base.Height = UpdateHeight(Graph, this, value, ItemHeight, PlotCount);
			}
		}

		/// <summary>
		/// Update the height of a plot legend item.
		/// These values will be adjusted such that the desired height is multiple of rows + the border height above.
		/// </summary>
		/// <param name="graph">The graph model that contains this legend.</param>
		/// <param name="legend">The legend model that is being changed.</param>
		/// <param name="newHeight">Height of legend.</param>
		/// <param name="itemHeight">The height of one item - only used for plot legends.</param>
		/// <param name="plotCount">The number of plots in the graph - only used for plot legends.</param>
		/// <returns>The total height of the legend that we wnt to set.</returns>
		public static float UpdateHeight(GraphBaseModel graph, GraphLegendModel legend, double newHeight, double itemHeight, int plotCount)
		{
			float desiredHeight = (float)newHeight;
			// The current height is measured before any plots are added, so the snapping below is
			// relative to the legend as it stands.
			float actualHeight = legend.GetActualCurrentHeight((float)itemHeight);
			// With a zero or negative item height no snapping happens and the requested height is
			// returned as given.
			if (itemHeight > 0)
			{
				// for plot legends, we need to create invisible plots in order to grow/shrink
				int plotCountInternal = plotCount;
				// Rows that the new height can hold beyond the existing plots and border; for
				// example height 100, 3 plots, item 20, border 10 gives floor(30 / 20) = 1 extra
				// plot. A negative result adds nothing.
				int requiredArtificialPlots = (int)Math.Floor(Math.Round(newHeight - (plotCountInternal * itemHeight + legend.LegendBorderHeight)) / itemHeight);

				// We need to make the height a multiple of the desired row height in the LV UI
				if (desiredHeight <= actualHeight)
				{
					// Shrinking removes whole rows but never goes below one row; for example
					// actual 100, desired 65, item 20 gives 100 - ceil(36 / 20) * 20 + 20 = 80.
					desiredHeight = Math.Max((actualHeight - (float)(Math.Ceiling((actualHeight - desiredHeight + 1) / (float)itemHeight) * itemHeight)) + (float)itemHeight, (float)itemHeight);
				}
				else
				{
					// Growing adds only whole rows that fit; for example actual 100, desired 145,
					// item 20 gives 100 + floor(46 / 20) * 20 = 140.
					desiredHeight = actualHeight + (float)(Math.Floor((desiredHeight - actualHeight + 1) / (float)itemHeight) * itemHeight);
				}

				// This is done all the time, independent of the newHeight previous value and the new one.
				for (int i = 0; i < requiredArtificialPlots; i++)
				{
					RenderablePlotModel newPlot;

					CartesianGraphModel cartesianGraph = graph as CartesianGraphModel;
					if (cartesianGraph != null)
					{
						// Cartesian plots are bound to the first horizontal and first vertical
						// axis; First throws if the graph lacks either orientation.
						newPlot = cartesianGraph.CreatePlot(new ElementCreateInfo(graph.Host));
						((CartesianPlotModel)newPlot).HorizontalScale = cartesianGraph.Axes.First(a => a.Orientation == NationalInstruments.Core.SMOrientation.Horizontal);
						((CartesianPlotModel)newPlot).VerticalScale = cartesianGraph.Axes.First(a => a.Orientation == NationalInstruments.Core.SMOrientation.Vertical);
					}
					else
					{
						// Any graph that is not cartesian gets a polar plot, and the cast below
						// requires the graph to implement IRenderableGraphModel.
						newPlot = PolarPlotModel.Create(new ElementCreateInfo(graph.Host));
					}

					((IRenderableGraphModel)graph).AssignPlotUniqueName(newPlot);
					((IRenderableGraphModel)graph).Plots.Add(newPlot);
				}
			}

			return desiredHeight;
		}

		/// <summary>
		/// XAML helper for PlotLegend.
		/// </summary>
		protected class PlotLegendXamlHelper : GraphFollowerXamlHelper
		{
			/// <summary>
			/// Constructor for PlotLegendXamlHelper
			/// </summary>
			public PlotLegendXamlHelper()
				: base(typeof(NationalInstruments.Controls.Legend), ItemsSourceSymbol, "AllPlots")
			{
			}

			/// <summary>
			/// Determines the <see cref="NameWithNamespace"/> to use for serializing a particular model property.
			/// </summary>
			/// <param name="model">The <see cref="UIModel"/> whose property is being generated.</param>
			/// <param name="propertyName">The <see cref="Symbol"/> of the property.</param>
			/// <returns>The <see cref="NameWithNamespace"/> to use for the property.</returns>
			public override NameWithNamespace AttributeName(UIModel model, DynamicProperties.PropertySymbol propertyName)
			{
				string s = propertyName.Name;

				#region Handle Legend specific elements: Width
				if (s == "Width")
				{
					// Returning null keeps Width out of the generated legend attributes.
					return null;
				}
				#endregion

				return base.AttributeName(model, propertyName);
			}

			/// <summary>
			/// Generates the xaml style/binding for additional values. We have
			/// to generate some items that aren't backed by any symbol in the
			/// model.
			/// </summary>
			/// <param name="model">The UI model type</param>
			/// <param name="uiElement">The xaml element</param>
			/// <param name="context">The xaml generation context</param>
			public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				base.GenerateAdditionalData(model, uiElement, context);

				// Add a custom property just for PlotLegends, not shared with DigitalPlotLegends. This will handle the right-click context menu.
				uiElement.AttributePropertyValues.Add(new NameWithNamespace("PlotLegendCommandHost.AttachContextMenu", "http://schemas.ni.com/controls/2009/xaml/presentation"), true);
			}

			/// <summary>
			/// Visits a model's property.  Custom element handlers can override visit implementations for individual properties.
			/// </summary>
			/// <param name="model">UIModel to serialize</param>
			/// <param name="propertySymbol">PropertySymbol being generated</param>
			/// <param name="propertyValue">Property value being generated</param>
			/// <param name="uiElement">Xaml element</param>
			/// <param name="context">Helper with access to shared properties such as name creator and parent element stack</param>
			public override void VisitProperty(UIModel model, DynamicProperties.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);

				if (propertySymbol.Name == GraphFollowerModel.GraphSymbol.Name)
				{
					// The item background is bound to the graph's plot area background, so legend
					// rows follow the graph's colour.
					GraphBaseModel graph = (GraphBaseModel)propertyValue.CurrentValue;
					var itemBackgroundName = new NameWithNamespace("ItemBackground", string.Empty);
					uiElement.AttributePropertyValues.Add(itemBackgroundName, GetGraphPropertyBinding(graph, "PlotAreaBackground", context));
				}

				//Make sure labels cannot receive legend plot row selection events.
				var isLabelHitTestVisibleName = new NameWithNamespace("IsLabelHitTestVisible", string.Empty);
				// The key is checked first because Add on an existing key would throw, and a value
				// already present is kept.
				if (!uiElement.AttributePropertyValues.ContainsKey(isLabelHitTestVisibleName))
				{
					uiElement.AttributePropertyValues.Add(isLabelHitTestVisibleName, false);
				}
			}

			/// <summary>
			/// Applies a converter to PlotsBinding to ensure inheritance of plot colors.
			/// </summary>
			/// <param name="graphModel">GraphModel</param>
			/// <param name="bindingExtension">The PlotsBinding MarkupExtension</param>
			/// <param name="context">XamlGenerationContext</param>
			protected override void ApplyConverterToPropertyBinding(GraphBaseModel graphModel, MarkupExtension bindingExtension, XamlGenerationContext context)
			{
				// Only digital graphs get the converter; other graph kinds keep the plots binding
				// unchanged.
				if (graphModel is DigitalGraphModel)
				{
					MarkupExtension converterMarkupExtension = new MarkupExtension()
					{
						Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
					};

					var key = context.ResourceHelper.AddKeyedResource(typeof(NationalInstruments.Controls.Converters.DigitalPlotsForLegendConverter));

					// The resource key becomes a property name with no value, so the
					// StaticResource extension refers to that key.
					converterMarkupExtension.Properties.Add(new NameWithNamespace(key, string.Empty), null);
					bindingExtension.Properties.Add(new NameWithNamespace("Converter", string.Empty), converterMarkupExtension);
				}
			}
		}
	}
}
