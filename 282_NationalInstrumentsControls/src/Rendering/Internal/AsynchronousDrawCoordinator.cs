/*
 * Collects plot render infos on the calling thread, hands them with a recycled back pixel buffer
 * to a background pipeline that renders them, and takes the finished pixels back in ReceiveData as
 * the new front buffer. The display loop later takes the front buffer through TryGetPixels, shows
 * it, and returns it to the back-buffer pool when its scope is disposed. Render-info arrays and
 * pixel arrays circulate through two LimitedStack pools instead of being reallocated each frame.
 * Callers must run BeginGetRenderInfos, then any number of GetNextRenderInfo calls, then
 * EndGetRenderInfos, and BeginGetRenderInfos returns false until SetSize has supplied a non-empty
 * size.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering.Internal
{
	/// <summary>
	/// Coordinates rendering between the render process and the UI thread.
	/// </summary>
	internal sealed class AsynchronousDrawCoordinator : IRenderTargetDrawCoordinator, IDisposable, IImageDisplayLoopCoordinator
	{
		/// <summary>
		/// The ReplaceWithLatest property reads this factory once and caches the result, so a
		/// substituted value must be in scope before the first frame that uses it.
		/// </summary>
		internal static readonly ScopedVariable<Func<Action<PipelineDataSet>, AsynchronousQueueBehavior>> CreateReplaceWithLatestBehavior =
			new ScopedVariable<Func<Action<PipelineDataSet>, AsynchronousQueueBehavior>>(
				"Create ReplaceWithLatest queue behavior",
				AsynchronousQueueBehavior.CreateReplaceWithLatestBehavior);

		private readonly RenderTargetConfiguration _configuration;
		private readonly PipelineExecutor _executor;
		private readonly AsynchronousSequenceCoordinator _pipeline;
		private readonly ImageDisplayLoop _displayLoop;
		/// <summary>
		/// Pool of reusable render-info arrays, filled by canceled or over-limit frames, by
		/// ReceiveData and by data the queue drops, and drained by BeginGetRenderInfos.
		/// </summary>
		private readonly LimitedStack<ResizableArray<PlotRenderInfo>> _awaitingRenderInfos = new LimitedStack<ResizableArray<PlotRenderInfo>>(3);
		/// <summary>
		/// Pool of pixel buffers, refilled by disposed display scopes, by replaced front buffers
		/// and by render arguments the queue drops.
		/// </summary>
		private readonly LimitedStack<SizedPixelArray> _pixelBackBuffers = new LimitedStack<SizedPixelArray>(2);
		/// <summary>
		/// Reused pipeline input: key 0 holds the asynchronous configuration and key 1 the render
		/// arguments, and it is cleared before and after each invocation.
		/// </summary>
		private readonly Dictionary<int, object> _pipelineInput = new Dictionary<int, object>(2);

		private AsynchronousConfiguration _previousConfiguration;
		/// <summary>
		/// The array being filled between BeginGetRenderInfos and EndGetRenderInfos; it is null
		/// outside that span.
		/// </summary>
		private ResizableArray<PlotRenderInfo> _incomingRenderInfos;
		/// <summary>
		/// True when the last received frame drew something, which lets an empty timed phosphor
		/// frame redraw from the cache instead of replacing the image.
		/// </summary>
		private bool _hasCachedRenderData;
		private bool _processAll;
		private bool _useAsync;
		/// <summary>
		/// Latest finished frame; TryGetPixels takes it and sets this to null, so each frame is
		/// handed to the display loop at most once.
		/// </summary>
		private SizedPixelArray _pixelFrontBuffer;
		private ScreenAndBackingSize _sizes;
		private bool _isAntiAliased;
		private readonly Dispatchable.Action<RenderProcessArgs> _reclaimUnusedRenderArgs;
		private AsynchronousQueueBehavior _add;
		private AsynchronousQueueBehavior _replaceWithLatest;

		/// <summary>
		/// The pipeline runs the render processor followed by a pass-through step sized to its
		/// outputs, and hit-test targets get no display loop, so their pixels are read only through
		/// ReadPixelValues. With the default screen size, SetSizeCore leaves the sizes empty.
		/// </summary>
		public AsynchronousDrawCoordinator(Image image, RenderTargetConfiguration configuration, Size screen = default(Size))
		{
			Dispatcher dispatcher = image.Dispatcher;

			_configuration = configuration;
			_executor = new PipelineExecutor(ReceiveData);

			RenderProcessorStep renderProcessor = new RenderProcessorStep();
			IPipelineStep passThru = PassThruStep.ForContractSize(renderProcessor.Contracts.Summary.OutputCount);
			_pipeline = new AsynchronousSequenceCoordinator("Background Rendering", null, dispatcher, renderProcessor, new[] { passThru });

			_reclaimUnusedRenderArgs = Dispatchable.CreateAction<RenderProcessArgs>(_pipeline.ToDispatchTarget(dispatcher), ReclaimUnusedRenderArgs, DispatcherPriority.Normal);

			if (!configuration.IsHitTestTarget)
			{
				_displayLoop = new ImageDisplayLoop(this, image, configuration);
				_displayLoop.Rendered += OnDisplayLoopRendered;
			}
			SetSizeCore(screen);
		}

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Other fields are disposed by FinishDispose")]
		public void Dispose()
		{
			if (_displayLoop != null)
			{
				_displayLoop.Rendered -= OnDisplayLoopRendered;
				_displayLoop.Dispose();
			}

			_pipeline.Dispose();
			_awaitingRenderInfos.Clear();
			_pixelBackBuffers.Clear();
			_pixelFrontBuffer = null;
		}

		/// <inheritdoc/>
		public event EventHandler RenderDisplayed;

		private void OnDisplayLoopRendered(object sender, EventArgs e)
		{
			OnRenderDisplayed(e);
		}

		private void OnRenderDisplayed(EventArgs e)
		{
			RenderDisplayed?.Invoke(this, e);
		}

		#region IRenderTargetDrawCoordinator Members

		Int32Size IRenderTargetDrawCoordinator.Screen { get { return _sizes.Screen; } }

		void IRenderTargetDrawCoordinator.SetSize(Size screen)
		{
			SetSizeCore(screen);
		}

		/// <summary>
		/// Empty sizes are ignored, which keeps the previous sizes. Update keeps the old backing
		/// width or height unless the new screen value exceeds it or drops to an eighth of it or
		/// less, so small resizes reuse the same buffers.
		/// </summary>
		private void SetSizeCore(Size screen)
		{
			if (screen.IsEffectivelyEmpty())
			{
				return;
			}

			ScreenAndBackingSize oldSizes = _sizes;
			ScreenAndBackingSize newSizes = oldSizes.Update(_configuration.DPI, screen);
			if (oldSizes != newSizes)
			{
				_sizes = newSizes;
				_displayLoop?.UpdateScreenSize(_sizes.Screen);
			}
		}

		bool IRenderTargetDrawCoordinator.BeginGetRenderInfos(bool isAntiAliased)
		{
			// Without a size there is nothing to render into, so the caller is told not to collect
			// render infos.
			if (_sizes.IsEmpty)
			{
				return false;
			}

			_isAntiAliased = isAntiAliased;
			if (!_awaitingRenderInfos.TryPop(out _incomingRenderInfos))
			{
				_incomingRenderInfos = new ResizableArray<PlotRenderInfo>(0);
			}

			_incomingRenderInfos.Clear();
			return true;
		}

		/// <summary>
		/// Canceled frames and anti-aliased frames over the vertex limit go straight back to the
		/// pool. Otherwise the array's ownership passes to the pipeline, and it returns later
		/// through ReceiveData or ReclaimUnusedRenderArgs.
		/// </summary>
		void IRenderTargetDrawCoordinator.EndGetRenderInfos(PhosphorUpdate phosphorUpdate, bool canceled, bool useAsync, bool processAll, out bool antiAliasingVertexCountExceeded)
		{
			_useAsync = useAsync;
			_processAll = processAll;
			antiAliasingVertexCountExceeded = false;
			ResizableArray<PlotRenderInfo> unrendered;
			if (canceled || AntiAliasedVertexCountExceeded(out antiAliasingVertexCountExceeded))
			{
				unrendered = _incomingRenderInfos;
			}
			else
			{
				// Hand off the RenderInfos to the pipeline.
				unrendered = null; /* will have been pushed into the pipeline executor */
				PhosphorPlotRenderInfos phosphorRenderInfos = EndGetRenderInfosCore(phosphorUpdate);
				StartProcessorAndDisplayLoop(phosphorRenderInfos);
			}

			_incomingRenderInfos = null; // This was either cleared or handed off.
			ClearAndReuseUnrenderedData(unrendered);
		}

		private PhosphorPlotRenderInfos EndGetRenderInfosCore(PhosphorUpdate phosphorUpdate)
		{
			// GetNextRenderInfo already trims the previous entry before adding another, so only
			// the final entry can still need trimming here.
			RemoveLastIfCannotRender(_incomingRenderInfos);

			// Reduce the memory usage now instead of in the background thread, where it will count against the millisecond busy time. 
			_incomingRenderInfos.ClearUnusedReferences();
			return new PhosphorPlotRenderInfos(phosphorUpdate, _incomingRenderInfos);
		}

		/// <summary>
		/// Update sizes the back buffer to the current sizes before it is handed to the pipeline.
		/// Phosphor frames processed in process-all mode use Add so every frame is kept in order;
		/// other frames use ReplaceWithLatest, which drops older pending frames and reclaims their
		/// buffers through the callback.
		/// </summary>
		private void StartProcessorAndDisplayLoop(PhosphorPlotRenderInfos phosphorRenderInfos)
		{
			SizedPixelArray backPixels;
			if (!_pixelBackBuffers.TryPop(out backPixels))
			{
				backPixels = SizedPixelArray.Empty;
			}

			SizedPixelArray.Update(ref backPixels, _sizes);

			_pipelineInput.Clear();

			TimeSpan nextExecutionInterval = TimeSpan.Zero; // Start processing ASAP.
			bool hasPhosphor = _processAll && phosphorRenderInfos.Phosphor.HasPhosphor;
			AsynchronousQueueBehavior queueBehavior = hasPhosphor ? Add : ReplaceWithLatest;
			AsynchronousConfiguration config = AsynchronousConfiguration.Update(ref _previousConfiguration, _useAsync, hasPhosphor, nextExecutionInterval, queueBehavior);

			_pipelineInput.Add(0, config);
			_pipelineInput.Add(1, new RenderProcessArgs(phosphorRenderInfos, backPixels, _configuration, _isAntiAliased));
			_executor.Invoke<object>(_pipeline, _pipelineInput, "RenderProcessor");
			_pipelineInput.Clear(); // Save memory by removing data now instead of later.

			// Creates the display timer on the first frame only; later calls leave the running
			// timer alone.
			_displayLoop?.StartOnce();
		}

		/// <summary>
		/// Sums ValueCount over every collected render info, but only when anti-aliasing is on;
		/// otherwise the result is always false.
		/// </summary>
		private bool AntiAliasedVertexCountExceeded(out bool antiAliasingVertexCountExceeded)
		{
			if (!_isAntiAliased)
			{
				antiAliasingVertexCountExceeded = false;
			}
			else
			{
				int totalValues = 0;
				foreach (PlotRenderInfo renderInfo in _incomingRenderInfos)
				{
					totalValues += renderInfo.ValueCount;
				}
				antiAliasingVertexCountExceeded = totalValues > GraphConfiguration.MaximumAntiAliasedVertexCount;
			}
			return antiAliasingVertexCountExceeded;
		}

		private void ClearAndReuseUnrenderedData(ResizableArray<PlotRenderInfo> unrendered)
		{
			if (unrendered != null)
			{
				unrendered.Count = 0; // "Clear"
				unrendered.ClearUnusedReferences(); // Reduce memory usage before being pushed into the shared buffer.
				_awaitingRenderInfos.Push(unrendered);
			}
		}

		/// <summary>
		/// Reuses a PlotRenderInfo object left in the slot past Count by an earlier frame,
		/// allocating only when that slot is null. The hit-test color override is reassigned on
		/// every call, so a recycled object cannot keep a stale one.
		/// </summary>
		PlotRenderInfo IRenderTargetDrawCoordinator.GetNextRenderInfo()
		{
			RemoveLastIfCannotRender(_incomingRenderInfos);
			_incomingRenderInfos.EnsureAdditionalSpace(1);
			PlotRenderInfo renderInfo = _incomingRenderInfos.Array[_incomingRenderInfos.Count] ?? new PlotRenderInfo();
			renderInfo.HitTestColorOverride = _configuration.GetHitTestColorOverride?.Invoke();
			_incomingRenderInfos.AddUnsafe(renderInfo);
			return renderInfo;
		}

		private static void RemoveLastIfCannotRender(ResizableArray<PlotRenderInfo> renderInfos)
		{
			// Remove the frontmost render info if it cannot be rendered (empty or unrenderable data or no displayed phosphor).
			int lastIndex = renderInfos.Count - 1;
			if (lastIndex >= 0 && !renderInfos.Array[lastIndex].CanRender)
			{
				--renderInfos.Count;
			}
		}

		/// <summary>
		/// A timed phosphor frame carries no new render infos, and the null list makes ReceiveData
		/// skip recycling it.
		/// </summary>
		void IRenderTargetDrawCoordinator.RenderTimeBasedPhosphorFrame(PhosphorUpdate phosphorUpdate)
		{
			PhosphorPlotRenderInfos phosphorRenderInfos = new PhosphorPlotRenderInfos(phosphorUpdate, null);
			StartProcessorAndDisplayLoop(phosphorRenderInfos);
		}

		/// <summary>
		/// Copies the front buffer without taking it, so the display loop can still show it; with
		/// no finished frame the buffer is emptied and the empty buffer's sizes are returned.
		/// </summary>
		ScreenAndBackingSize IRenderTargetDrawCoordinator.ReadPixelValues(ResizableArray<int> hitTestBuffer)
		{
			SizedPixelArray pixels = _pixelFrontBuffer ?? SizedPixelArray.Empty;
			hitTestBuffer.Clear();
			hitTestBuffer.AddRange(pixels.Pixels);
			return pixels.Sizes;
		}

		internal void RenderImageImmediatelyForTesting()
		{
			_displayLoop.DisplayImage();
		}

		#endregion

		#region IImageDisplayLoopCoordinator Members

		/// <summary>
		/// Taking the front buffer leaves null behind, so later ticks get nothing until a new frame
		/// arrives, and disposing the scope pushes the buffer back into the pool.
		/// </summary>
		ScopedAccess<SizedPixelArray> IImageDisplayLoopCoordinator.TryGetPixels()
		{
			SizedPixelArray pixels = _pixelFrontBuffer;
			_pixelFrontBuffer = null;
			if (pixels == null)
			{
				return null;
			}

			return new ScopedAccess<SizedPixelArray>(pixels, spa => _pixelBackBuffers.Push(spa));
		}

		#endregion

		/// <inheritdoc/>
		public override string ToString()
		{
			return $"{GetType().GetDisplayName()}: Process {(_processAll ? "All" : "Latest")} {(_useAsync ? "Asynchronously" : "Synchronously")} ({(_hasCachedRenderData ? "Has" : "No")} Cached Data); {_sizes}, {_configuration}";
		}

		/// <summary>
		/// Key -1 marks a failed run, which is ignored. Otherwise the pipeline output holds the
		/// render arguments at key 0.
		/// </summary>
		private void ReceiveData(ulong id, IDictionary<int, object> data)
		{
			if (data.ContainsKey(-1)) // Error
			{
				return;
			}

			RenderProcessArgs args = data[0].AssertType<RenderProcessArgs>();
			PhosphorPlotRenderInfos phosphorRenderInfos = args.PhosphorRenderInfos;
			SizedPixelArray pixels = args.Pixels;
			
			// Recycle the memory used for the latest RenderInfos now instead of when they're replaced by the next frame. 
			if (phosphorRenderInfos.RenderInfos != null)
			{
				_awaitingRenderInfos.Push(phosphorRenderInfos.RenderInfos);
			}

			// In the cache branch the displayed image is kept and only the redraw event is raised;
			// in the other branch the cache flag is recomputed and the pixels become the front
			// buffer.
			if (phosphorRenderInfos.IsTimedPhosphor && _hasCachedRenderData && args.DrawCalls == 0)
			{
				// Nothing new to draw.  Redraw from the cache.
				OnRenderDisplayed(PhosphorEffect.RedrawEventArgs);
			}
			else
			{
				// Update the cache availability.
				_hasCachedRenderData = args.DrawCalls > 0 || (phosphorRenderInfos.RenderInfos?.Count > 0);
				WriteFrontBuffer(pixels);
			}

			if (_useAsync)
			{
				// Updates a background thread to not be canceled by Windows when the candidate graphics device is rejected.
				Direct3DRenderer.UpdateLiveDeviceWorkaround();
			}
		}

		/// <summary>
		/// A front buffer that was replaced before the display loop took it goes back into the
		/// pool.
		/// </summary>
		private void WriteFrontBuffer(SizedPixelArray pixels)
		{
			SizedPixelArray originalFrontBuffer = _pixelFrontBuffer;
			_pixelFrontBuffer = pixels;
			if (originalFrontBuffer != null)
			{
				_pixelBackBuffers.Push(originalFrontBuffer);
			}
		}

		#region AsynchronousQueueBehavior

		private AsynchronousQueueBehavior Add
		{
			get
			{
				return _add ?? (_add = AsynchronousQueueBehavior.CreateAddBehavior(ReclaimUnusedRenderArgsFromPipelineData));
			}
		}

		private AsynchronousQueueBehavior ReplaceWithLatest
		{
			get
			{
				return _replaceWithLatest ?? (_replaceWithLatest = CreateReplaceWithLatestBehavior.Value(ReclaimUnusedRenderArgsFromPipelineData));
			}
		}

		/// <summary>
		/// The queue behavior calls this with data it is dropping: the render arguments are
		/// extracted from key 0, the rest is abandoned, and recycling runs directly when already on
		/// the pipeline's dispatch target and is dispatched there otherwise.
		/// </summary>
		private void ReclaimUnusedRenderArgsFromPipelineData(PipelineDataSet data)
		{
			RenderProcessArgs args = data.Extract(0).AssertType<RenderProcessArgs>();

			data.Abandon(null);

			if (_reclaimUnusedRenderArgs.CheckAccess())
			{
				ReclaimUnusedRenderArgs(args);
				return;
			}

			_reclaimUnusedRenderArgs.Dispatch(args);
		}

		/// <summary>
		/// Pixels always return to the pool, while render infos return only for frames that are not
		/// timed phosphor.
		/// </summary>
		private void ReclaimUnusedRenderArgs(RenderProcessArgs args)
		{
			PhosphorPlotRenderInfos phosphorRenderInfos = args.PhosphorRenderInfos;
			SizedPixelArray pixels = args.Pixels;

			// The timed phosphor RenderInfos need to stay in their persistent list instead of being recycled.
			_pixelBackBuffers.Push(pixels);
			if (!phosphorRenderInfos.IsTimedPhosphor)
			{
				_awaitingRenderInfos.Push(phosphorRenderInfos.RenderInfos);
			}
		}

		#endregion
	}
}
