using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Represents a helper for querying a <see cref="DigitalGraph"/>'s data.
	/// </summary>
	internal sealed class QueryableGraphDigitalHelper : QueryableGraphDigitalHelperBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QueryableGraphDigitalHelper"/> class.
		/// </summary>
		/// <param name="graph">The graph to query.</param>
		/// <param name="dataProcessor">The data processor of the graph.</param>
		internal QueryableGraphDigitalHelper(LayeredGraph graph, DataProcessorBase dataProcessor)
			: base(graph, dataProcessor)
		{
		}

		/// <inheritdoc />
		public override Point DataToRelative(IPlot plot, object horizontalValue, object verticalValue)
		{
			var digitalSample = GetTargetedSample(plot, verticalValue);
			return base.DataToRelative(plot, horizontalValue, digitalSample);
		}

		/// <inheritdoc />
		protected override IPlot GetPlotParent(IChildPlot signalPlot)
		{
			return signalPlot.PlotParent;
		}

		/// <inheritdoc />
		protected override bool IsDigitalPlot(IPlotObserver plot)
		{
			return true;
		}
	}

	/// <summary>
	/// Represents a helper for querying a <see cref="DigitalGraph"/>'s data.
	/// </summary>
	internal abstract class QueryableGraphDigitalHelperBase : QueryableGraphCartesianHelper
	{
		protected abstract bool IsDigitalPlot(IPlotObserver plot);
		protected abstract IPlot GetPlotParent(IChildPlot signalPlot);

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryableGraphDigitalHelperBase"/> class.
		/// </summary>
		/// <param name="graph">The graph to query.</param>
		/// <param name="dataProcessor">The data processor of the graph.</param>
		internal QueryableGraphDigitalHelperBase(LayeredGraph graph, DataProcessorBase dataProcessor)
			: base(graph, dataProcessor)
		{
		}

		/// <inheritdoc/>
		protected override Interpolator GraphDefaultInterpolator => Interpolator.Digital;

		protected static DigitalSample GetTargetedSample(IPlot plot, object verticalValue)
		{
			DigitalSample digitalSample;
			IChildPlot childPlot;
			//if vertical value is a digital state then we need to create a digital sample
			if (verticalValue is DigitalState && plot.TryUnwrapTo<IChildPlot>(out childPlot))
			{
				var digitalState = (DigitalState)verticalValue;
				var parentIndex = childPlot.PlotParent.Index;
				var index = childPlot.Index;
				digitalSample = new DigitalSample(Create.FixedList(digitalState, index + 1), parentIndex,
					index);
			}
			else
			{
				ConversionUtility.TryConvertToType(verticalValue, out digitalSample);
				// A converted sample takes the plot's index (or a signal plot's parent index) as its
				// parent so it maps onto this plot's row.
				digitalSample = digitalSample.ChangeParentIndex(
					plot.TryUnwrapTo<IChildPlot>(out childPlot) ? childPlot.PlotParent.Index : plot.Index);
			}
			return digitalSample;
		}

		protected sealed override int GetPlotDataIndex(IPlot plot)
		{
			var signalPlotDataIndex = TryGetSignalPlotDataIndex(plot);
			// Signal plots share their parent digital plot's data, so the parent's index is used.
			return signalPlotDataIndex ?? base.GetPlotDataIndex(plot);
		}
		private static int? TryGetSignalPlotDataIndex(IPlot plot)
		{
			IChildPlot childPlot;
			if (!plot.TryUnwrapTo<IChildPlot>(out childPlot))
				return null;
			return childPlot.PlotParent.Index;
		}

		protected sealed override bool HasData(IPlotObserver plot, BufferCollection allRawData)
		{
			var hasData = TryGetSignalPlotHasData(plot, allRawData);
			return hasData ?? base.HasData(plot, allRawData);
		}
		private static bool? TryGetSignalPlotHasData(IPlotObserver plot, BufferCollection allRawData)
		{
			IChildPlot childPlot;
			if (!plot.TryUnwrapTo<IChildPlot>(out childPlot))
				return null;
			// Dimension 1 holds the digital samples; the signal has data only if its index is
			// below the signal count.
			var digitalSampleBuffer = allRawData[1].AssertType<Buffer<DigitalSample>>();
			var signalCount = digitalSampleBuffer.GetSignalCount(-1);
			var index = childPlot.Index;
			return index < signalCount;
		}

		protected sealed override IEnumerable<IPlotObserver> GetAllPlots(IQueryableGraph graph)
		{
			foreach (IPlotObserver plot in graph.AllPlots)
			{
				// Each digital plot comes before its signal plots, so both can be queried.
				yield return plot;
				DigitalPlot digitalPlot;
				if (!plot.TryUnwrapTo<DigitalPlot>(out digitalPlot))
					continue;
				foreach (var signalPlots in digitalPlot.AllSignalPlots)
				{
					yield return signalPlots;
				}
			}
		}

		private static Buffer<double> GetSignalPlotMappedVerticalData(IQueryableGraph graph, BufferCollection allRawData, int dimension, IChildPlot signalPlot)
		{
			var sampleBuffer = allRawData[dimension].AssertType<Buffer<DigitalSample>>();
			var plotIndex = signalPlot.PlotParent.Index;
			var signalIndex = signalPlot.Index;
			// One cache entry per signal index is kept on the sample buffer, so each signal maps
			// its data only once.
			var key = "Cached Mapped Signal Data " + signalIndex;
			var cached = CachingServiceTrait.Retrieve<ValidatableRelativeData>(sampleBuffer, key);
			var cachedData = cached?.TryGetData();
			// TryGetData gives null when the cached data no longer fits the current mapper, and
			// the data is then mapped again.
			if (cachedData != null)
				return cachedData;
			var axis = graph.AssertType<IDigitalGraph>().DigitalAxis;
			var mapper = axis.GetDataMapper();
			var mapperCalculator = mapper.GetMapperCalculator();
			var mappedData =
				sampleBuffer.Transform(s => mapperCalculator.Map(s, plotIndex, signalIndex), RelativeValueUnit.Instance, Default<Trait>.EmptyArray);
			cached = new ValidatableRelativeData(mappedData, mapper);
			CachingServiceTrait.Cache(sampleBuffer, key, cached);
			return mappedData;
		}

		/// <inheritdoc/>
		protected sealed override Buffer<double> GetUndecimatedMappedData(IPlotObserver plot, BufferCollection allRawData,
			int dimension)
		{
			IChildPlot childPlot;
			Buffer<double> mappedData;
			if (plot.TryUnwrapTo<IChildPlot>(out childPlot) && dimension == 1)
			{
				mappedData = GetSignalPlotMappedVerticalData(Graph, allRawData, dimension, childPlot);
			}
			else
			{
				// childPlot is still set when the dimension is not 1, meaning a signal plot's
				// horizontal axis.
				if (childPlot != null)
				{
					// for example, if we're dealing with a signal plot, get the data for the digital plot instead (that is, mapping the horizontal axis for the entire horizontal plot).
					plot = Graph.GetPlotObserver(GetPlotParent(childPlot));
				}
				mappedData = base.GetUndecimatedMappedData(plot, allRawData, dimension);
			}
			return mappedData;
		}
	}
}
