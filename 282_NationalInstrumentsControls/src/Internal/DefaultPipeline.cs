/*
 * Bundles one configured data pipeline: a group of decompose steps, a cached-data reader, a
 * background coordinator and four further steps exposed as properties. Callers look up decompose
 * steps by position, register expected data items with the cache reader, and call Disconnect to
 * halt background work and value observation.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data.Internal;

namespace NationalInstruments.Controls.Internal
{
	internal sealed class DefaultPipeline : IDisposable
	{
		public DefaultPipeline(
			PipelineStepGroup decompose,
			RetrieveCachedDataStep readCache,
			AsynchronousSequenceCoordinator backgroundWorker,
			IPipelineStep validate,
			IPipelineStep process,
			IPipelineStep processObservedData,
			IPipelineStep remap)
		{
			_decompose = decompose;
			_readCache = readCache;
			_backgroundWorker = backgroundWorker;
			Validate = validate;
			Process = process;
			ProcessObservedData = processObservedData;
			Remap = remap;
		}

		public int DecomposeStepCount
		{
			get { return _decompose.Steps.Count; }
		}

		public int IndexOfDecomposeStep(DecomposeStep source)
		{
			return _decompose.Steps.IndexOf(source);
		}

		/// <summary>
		/// Returns null both when dataIndex lies outside the group's step list and when the step
		/// there is not a DecomposeStep, so callers cannot tell the two cases apart.
		/// </summary>
		public DecomposeStep TryGetDecomposeStep(int dataIndex)
		{
			return _decompose.Steps.ElementAtOrDefault(dataIndex) as DecomposeStep;
		}

		public void Expect(DefaultDataItemDescription description)
		{
			_readCache.Expect(description);
		}

		public void Disconnect()
		{
			_backgroundWorker.Disconnect();
			// Only the DecomposeStep entries in the group are told to stop observing; any other
			// step type is skipped.
			foreach (var decomposeStep in _decompose.Steps.OfType<DecomposeStep>())
				decomposeStep.StopObservingValues();
		}

		public void Dispose()
		{
			// Only Process is disposed, and only when it implements IDisposable.
			var pipelineToDispose = Process as IDisposable;
			pipelineToDispose.SafeDispose();
		}

		public IPipelineStep Validate { get; private set; }

		public IPipelineStep Process { get; private set; }

		public IPipelineStep ProcessObservedData { get; private set; }

		public IPipelineStep Remap { get; private set; }

		public static readonly object ValidateSentinel = "Validate";
		public static readonly object ProcessSentinel = "Process";
		public static readonly object RemapSentinel = "Remap";

		private readonly PipelineStepGroup _decompose;
		private readonly RetrieveCachedDataStep _readCache;
		private readonly AsynchronousSequenceCoordinator _backgroundWorker;
	}
}
