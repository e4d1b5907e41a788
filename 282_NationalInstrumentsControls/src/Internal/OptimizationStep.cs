/*
 * Acts as a pipeline step that culls the incoming double buffers against the stored horizontal and
 * vertical index sets, then decimates the culled result to the render area size when the first
 * buffer carries a valid one. The readable buffers of the final collection are published in place
 * of the input. Input whose first buffer is empty or not in RelativeValueUnit is passed through
 * unchanged.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// A pipeline step which culls and decimates the specified data.
	/// </summary>
	internal sealed class OptimizationStep : IPipelineStep
	{
		private readonly DataCulling _culling;
		private readonly DataDecimation _decimation;
		private readonly int[] _horizontalIndices;
		private readonly int[] _verticalIndices;

		public OptimizationStep(DataCulling culling, DataDecimation decimation, int dimensions, IList<int> horizontalIndices, IList<int> verticalIndices)
		{
			_culling = culling;
			_decimation = decimation;
			_horizontalIndices = horizontalIndices.ToArray();
			_verticalIndices = verticalIndices.ToArray();
			// Input and output dimensions are the same, so this step never changes how many
			// buffers flow through the pipeline.
			Contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(dimensions, dimensions), false);
		}

		public PipelineContractCollection Contracts { get; }

		public void Invoke(PipelineDataSet data)
		{
			// Only the first buffer is tested; the whole set is processed only if that buffer is
			// non-empty and in relative units.
			if (data.PeekFirst<IBuffer, bool>(false, (b, s) => b.Size > 0 && b.Unit is RelativeValueUnit))
				ProcessDataCore(data);
			else
				data.PassThru();
		}

		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Disposing a buffer collection multiple times is safe.")]
		[SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
		private void ProcessDataCore(PipelineDataSet data)
		{
			// If decimation is skipped, decimated is the same object as result, so the using below
			// and this one both dispose it.
			using (var data0 = new RelativeDataCollection(data.ExtractAll<Buffer<double>>()))
			using (var result = _culling.Cull(data0, _horizontalIndices, _verticalIndices))
			{
				// A culled size of zero means nothing survived culling; the first source buffer
				// identifies the plot in the log.
				if (result.Size == 0)
					DataCulling.LogCulledPlot(data0[0]);
				// A missing trait or an invalid render area size skips decimation, and the culled
				// data is published as is.
				var context = ProcessingContextTrait.Get(data0[0].Traits);
				var decimated = context != null && context.IsRenderAreaSizeValid
					? _decimation.Decimate(result, _horizontalIndices, _verticalIndices, context.RenderAreaSize)
					: result;
				using (decimated)
					data.PublishAll<IBuffer>(BufferLifetimeOperations.BuffersOnly.GetReadableBuffers<Buffer<double>>(decimated, null));
			}
		}
	}
}
