using System.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Represents a number of static methods that operate on graphs, such as updating plot renderers
	/// from a different renderable graph model or getting the plot color from a graph plot model.
	/// </summary>
	public static class GraphModelHelpers
	{
		#region DefaultSignificantDigitsAxisFormatter

		private static readonly string RelativeSecondsPrefix = ValueFormatterConverter.LVRelativeSecondsFormatterPrefix;
		private static readonly  string RelativeSecondsSuffix = LocalizationHelpers.NotLocalized("0.000E+0");
		private static readonly  string DefaultSignificantDigitsFormat = LocalizationHelpers.NotLocalized("G6");

		/// <summary>
		/// A formatter that formats labels to 6 significant digits.
		/// </summary>
		public static readonly SMValueFormatter DefaultSignificantDigitsAxisFormatter = new SMValueFormatter(RelativeSecondsPrefix, DefaultSignificantDigitsFormat, RelativeSecondsSuffix);
		#endregion DefaultSignificantDigitsAxisFormatter

		#region DefaultDigitsOfPrecisionAxisFormatter

		private static readonly  string DefaultDigitsOfPrecisionFormat = LocalizationHelpers.NotLocalized("0");

		/// <summary>
		/// A formatter that formats labels to a fixed number of digits of precision.
		/// </summary>
		public static readonly SMValueFormatter DefaultDigitsOfPrecisionAxisFormatter = new SMValueFormatter(RelativeSecondsPrefix, DefaultDigitsOfPrecisionFormat, string.Empty);
		#endregion DefaultDigitsOfPrecisionAxisFormatter

		#region DefaultWaveformXAxisFormatter

		/// <summary>
		/// For use with the x axis of waveform graph. Formats labels to at most six decimal places.
		/// </summary>
		public static readonly SMValueFormatter DefaultWaveformXAxisFormatter = new SMValueFormatter(RelativeSecondsPrefix, LocalizationHelpers.NotLocalized("0.######"), string.Empty);

		#endregion DefaultWaveformXAxisFormatter

		/// <summary>
		/// Updates the plot renderers of <paramref name="copyToModel"/> with the renderers of <paramref name="copyFromModel"/>.
		/// The renderers are repeated if <paramref name="copyToModel"/> has a larger amount of plots than <paramref name="copyFromModel"/> has renderers.
		/// </summary>
		public static void UpdatePlotRenderersFromNewGraphModel(this IRenderableGraphModel copyToModel, IRenderableGraphModel copyFromModel)
		{
			// With no source renderers there is nothing to cycle through, and the modulo below
			// would divide by zero, so the target plots keep their renderers untouched.
			if (copyFromModel.Renderers.Count == 0)
			{
				return;
			}

			for (int i = 0; i < copyToModel.Plots.Count; i++)
			{
				RenderablePlotModel plotModel = (RenderablePlotModel)copyToModel.Plots[i];
				if (plotModel.HasRendererSet())
				{
					// Source renderers are reused cyclically: with 5 target plots and 2 source
					// renderers, plots 0 to 4 take renderers 0, 1, 0, 1, 0.
					PlotRendererModel rendererModel = copyFromModel.Renderers[i % copyFromModel.Renderers.Count];
					// The brush is read before the symbols are cleared, so the plot keeps its own
					// current color whichever renderer kinds it ends up using.
					SMBrush rendererBrush = GetBrushFromRenderers(plotModel.Renderer);

					// Clear the renderer symbols because they don't match. We can't copy a Line Stroke Symbol
					// onto a Bar Fill Symbol for example. The user would be confused as to why their changes aren't
					// reflecting after changing renderers.
					plotModel.Renderer.ClearProperty(PlotRendererModel.LineStrokeSymbol);
					plotModel.Renderer.ClearProperty(PlotRendererModel.PointFillSymbol);
					plotModel.Renderer.ClearProperty(PlotRendererModel.BarFillSymbol);
					plotModel.Renderer.ClearProperty(PlotRendererModel.AreaFillSymbol);
										
					Renderers usedRenderers = rendererModel.GetUsedRenderers();
					if (usedRenderers.HasFlag(Renderers.Line))
					{
						plotModel.Renderer.LineStroke = rendererBrush;
						// Thickness is copied only when the target has not set it explicitly, so a
						// user-chosen value survives the copy.
						if (plotModel.Renderer.AllPropertyExpressions.All((kvp) => kvp.Key.Name != "LineThickness".NotLocalized()))
						{
							plotModel.Renderer.LineThickness = rendererModel.LineThickness;
						}
					}
					if (usedRenderers.HasFlag(Renderers.Point))
					{
						plotModel.Renderer.PointFill = rendererBrush;
						// As with line thickness, point size and shape are copied only while the
						// target leaves them unset.
						if (plotModel.Renderer.AllPropertyExpressions.All((kvp) => kvp.Key.Name != "PointSize".NotLocalized()))
						{
							plotModel.Renderer.PointSize = rendererModel.PointSize;
						}

						if (plotModel.Renderer.AllPropertyExpressions.All((kvp) => kvp.Key.Name != "PointShape".NotLocalized()))
						{
							plotModel.Renderer.PointShape = rendererModel.PointShape;
						}
					}
					if (usedRenderers.HasFlag(Renderers.Bar))
					{
						plotModel.Renderer.BarFill = rendererBrush;
						// An explicitly set bar baseline on the target wins over the source value.
						if (plotModel.Renderer.AllPropertyExpressions.All((kvp) => kvp.Key.Name != "BarBaseline".NotLocalized()))
						{
							plotModel.Renderer.BarBaseline = rendererModel.BarBaseline;
						}
					}
					if (usedRenderers.HasFlag(Renderers.Area))
					{
						plotModel.Renderer.AreaFill = rendererBrush;
						// An explicitly set area baseline on the target wins over the source
						// value.
						if (plotModel.Renderer.AllPropertyExpressions.All((kvp) => kvp.Key.Name != "AreaBaseline".NotLocalized()))
						{
							plotModel.Renderer.AreaBaseline = rendererModel.AreaBaseline;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the brush from the visible renderers on a plot.
		/// </summary>
		/// <param name="rendererModel">The plot renderer.</param>
		/// <returns>The brush of the first used renderer, or a transparent brush if none is used.</returns>
		public static SMBrush GetBrushFromRenderers(PlotRendererModel rendererModel)
		{
			var usedRenderers = rendererModel.GetUsedRenderers();
			// Line takes priority only when it has a stroke; a null stroke falls through to point,
			// bar and area in that order.
			if (usedRenderers.HasFlag(Renderers.Line) && rendererModel.LineStroke != null)
			{
				return rendererModel.LineStroke;
			}

			if (usedRenderers.HasFlag(Renderers.Point))
			{
				// Unlike the line case, these fills are returned without a null check, so the
				// result can be null.
				return rendererModel.PointFill;
			}

			if (usedRenderers.HasFlag(Renderers.Bar))
			{
				return rendererModel.BarFill;
			}

			if (usedRenderers.HasFlag(Renderers.Area))
			{
				return rendererModel.AreaFill;
			}

			// A new transparent brush is created on each call when no renderer is in use.
			return new SMSolidColorBrush(SMColors.Transparent);
		}

		/// <summary>
		/// Gets default axis formatter used for specific graph models' horizontal axis.
		/// </summary>
		public static SMValueFormatter GetDefaultHorizontalAxisFormatter(this GraphBaseModel graph)
		{
			// Waveforms, and arrays whose elements are waveforms, get the formatter with up to six
			// decimal places; all other types get the fixed-precision formatter.
			if (graph.RepresentationType.IsWaveform() || graph.RepresentationType.IsArray() && graph.RepresentationType.GetElementType().IsWaveform())
			{
				return DefaultWaveformXAxisFormatter;
			}
			else
			{
				return DefaultDigitsOfPrecisionAxisFormatter;
			}
		}

		/// <summary>
		/// Gets the plot color for the passed in plot from this graph model.
		/// </summary>
		/// <param name="graphModel">The renderable graph model.</param>
		/// <param name="plot">The plot for which we want the color.</param>
		/// <returns>The brush used as the plot color.</returns>
		public static SMBrush GetPlotColor(this IRenderableGraphModel graphModel, RenderablePlotModel plot)
		{
			// A brush set directly on the plot's renderer takes precedence over the graph-level
			// colors.
			SMBrush plotColor = plot.Renderer.GetRendererBrush();
			if (plotColor == null)
			{
				// Fall back first to the graph's renderers, and then to the
				// colors of the fallback renderers.
				var renderers = graphModel.Renderers;

				// If the plot is not in Plots, IndexOf gives -1; a negative modulo then yields a
				// negative index.
				int plotNumber = graphModel.Plots.IndexOf(plot);

				if (renderers.Count > 0)
				{
					// Graph renderers are reused cyclically by plot position, in the same way as
					// in UpdatePlotRenderersFromNewGraphModel.
					plotColor = renderers[plotNumber % renderers.Count].GetRendererBrush();
				}
				else
				{
					// This cast assumes every fallback renderer is a LinePlotRenderer; any other
					// type throws InvalidCastException.
					plotColor = SMBrush.FromBrush(
						((LinePlotRenderer)PlotRenderer.FallbackRenderers[plotNumber % PlotRenderer.FallbackRenderers.Count]).Stroke);
				}
			}

			return plotColor;
		}

		/// <summary>
		/// Gets the index of a child within the parent's collection of children casted to <typeparamref name="TModel"/>.
		/// </summary>
		public static int GetChildModelIndex<TModel>(this UIModel parent, TModel child)
			where TModel : UIModel
		{
			// The index counts only children of type TModel, so children of other types do not
			// shift it.
			var simpleList = parent.Components.OfType<TModel>();
			int actualValue = simpleList.ToList().IndexOf(child);
			// A child that is not found reports 0 rather than -1, which cannot be told apart from
			// the first child.
			return System.Math.Max(0, actualValue);
		}
	}
}
