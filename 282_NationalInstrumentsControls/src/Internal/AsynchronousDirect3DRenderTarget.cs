/*
 * Records plot drawing requests (lines, bars, filled areas, point shapes, rectangles, intensity
 * textures and formatted values) as render-info updates on a draw coordinator, which renders them
 * and reports each displayed frame back. Every public draw method first checks that a draw cycle
 * is active, and records work only while CanRender is true; BeginDrawCore sets that flag and
 * EndDrawCore clears it and hands the collected infos to the coordinator. The coordinator is
 * created once the owner has a non-empty size and either software rendering is configured or
 * hardware is available. It is resized on size changes and disposed at background priority when
 * the image is hidden, so a quick re-show can cancel the disposal. Raw-data calls that cannot be
 * handled return false or are remembered by plot index, and the owner is asked to redraw after the
 * cycle ends. Hardware-availability changes are marshalled to the UI thread and held back until no
 * draw cycle is running.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Rendering.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Resources;
using NationalInstruments.Restricted;
using Monotonicity = NationalInstruments.DataInfrastructure.Monotonicity;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Each drawing method turns its arguments into a PlotRenderInfoArgs plus a draw-call delegate
    /// and stores them in the next render info from _coordinator; the delegates run later, when the
    /// coordinator processes that info, so they capture every value they need.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="SharpDX objects are disposed on image and plot area unloading")]
    internal sealed class AsynchronousDirect3DRenderTarget : 
        ImageRenderTargetBase,
        IRawDataRenderTarget,
        IRenderTarget,
        IRasterRenderTarget,
        IHardwareRenderTargetInternal,
        IHardwareRenderTargetUnderTest
    {
        #region Render target overrides
        /// <summary>
        /// Draws one segment by packing the start and end points into two-element pooled buffers in
        /// relative coordinates and sending them down the unvalidated line path. The using blocks
        /// release both buffers once the render info has been updated.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification="Moving to roslyn")]
        public void DrawLine(RenderTargetOptions options, Point relativeStart, Point relativeEnd)
        {
            // The guard runs even when CanRender is false, so a call made outside a draw cycle is
            // still caught while the target is hidden or has no coordinator.
            GuardCanDrawAndOptions(options);
            if (CanRender)
            {
                using (var xRelativeValues = BufferPool.Default.GetBuffer(new double[] { relativeStart.X, relativeEnd.X }, Unit.None))
                using (var yRelativeValues = BufferPool.Default.GetBuffer(new double[] { relativeStart.Y, relativeEnd.Y }, Unit.None))
                {
                    DrawLinesNoValidation(options, RangeDataPair.Relative, xRelativeValues, yRelativeValues);
                }
            }
        }
        
        /// <summary>
        /// The guard requires both buffers to be present and of equal size; for example, 100 x
        /// values with 99 y values are rejected before anything is recorded.
        /// </summary>
        public void DrawLines(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            GuardCanDrawAndOptionsAndBuffers(options, xRelativeValues, yRelativeValues);
            if(CanRender)
            {
                DrawLinesNoValidation(options, RangeDataPair.Relative, xRelativeValues, yRelativeValues);
            }
        }

        /// <summary>
        /// Raw-data overload: the plot data must not be a relative collection and needs at least
        /// two dimensions unless it is empty. An InvalidRangeOrData result is not thrown; it marks
        /// the current plot as failed so that EndDrawCore asks the owner to redraw.
        /// </summary>
        public void DrawLines(RenderTargetOptions options, PlotData plotData)
        {
            GuardCanDrawOrQueryAndOptionsAndPlotData(options, plotData, 2);
            if (CanRender)
            {
                // Passing true selects stroke-based arguments, so the options' stroke thickness,
                // line pattern and caps apply.
                var args = GetLineRenderArgs(options, true);
                var updateResult = _coordinator.GetNextRenderInfo().TryUpdate(args, DrawCalls.DrawLinesCore, plotData, "DrawLines");
                ValidateRawDataAndRange(updateResult);
            }
        }

        /// <summary>
        /// Skips the argument guards; callers must already have validated the buffers and checked
        /// CanRender.
        /// </summary>
        private void DrawLinesNoValidation(RenderTargetOptions options, RangeDataPair rangeData, Buffer<double> xValues, Buffer<double> yValues)
        {
            var args = GetLineRenderArgs(options, true);
            DrawLinesNoValidation(args, rangeData, xValues, yValues);
        }

        /// <summary>
        /// Takes prebuilt arguments so area outlines can reuse fill-based line arguments with any
        /// range data, including the range data resolved by a raw-data fill.
        /// </summary>
        private void DrawLinesNoValidation(PlotRenderInfoArgs args, RangeDataPair rangeData, Buffer<double> xValues, Buffer<double> yValues)
        {
            _coordinator.GetNextRenderInfo().Update(args, DrawCalls.DrawLinesCore, rangeData, xValues, yValues, "DrawLinesNoValidation");
        }

        /// <summary>
        /// With useStroke the thickness comes from the options and stroke, thickness, line pattern
        /// and caps are used; without it the thickness is treated as 1 and only the fill colour is
        /// used, which is how area outlines are drawn. All line arguments share _linePatternInfos
        /// and enable cull locations.
        /// </summary>
        private PlotRenderInfoArgs GetLineRenderArgs(RenderTargetOptions options, bool useStroke)
        {
            var thickness = useStroke ? options.StrokeThickness : 1;
            var usedOptions = useStroke ? UsedOptions.Stroke | UsedOptions.Thickness | UsedOptions.LinePattern | UsedOptions.LineCaps : UsedOptions.Fill;
            var args = new PlotRenderInfoArgs(options, PhosphorEffect, usedOptions, IsAntiAliased, 2)
            {
                UseCullLocations = true,
                LinePatternInfos = _linePatternInfos,
            };
            // When DrawCalls reports that plain lines cannot be drawn for this thickness and
            // anti-aliasing setting, fill and point-shape options are added with an ellipse shape
            // and an empty screen size.
            if (!DrawCalls.CanRenderSimpleLines(thickness, IsAntiAliased))
            {
                args.UsedOptions |= UsedOptions.Fill | UsedOptions.PointShape;
                args.Shape = PointShape.Ellipse;
                args.ShapeScreenSize = default(Size);
            }

            return args;
        }

        /// <summary>
        /// Returns true both when nothing needs drawing (CanRender is false) and when the bars were
        /// recorded, and false when this target cannot draw them. Polar configurations, any stroke
        /// thickness above zero, non-monotonic x values, or a mapper collection that fails the
        /// count check below all return false.
        /// </summary>
        public bool DrawBars(RenderTargetOptions options, Buffer<double> xValues, Buffer<double> yValues, double baselineConstant, double barWidth, RelativeInterval relativeInterval, DataMapperCollection rawDataMappers)
        {
            GuardCanDrawAndOptionsAndBuffers(options, xValues, yValues);
            if (!CanRender)
            {
                return true;
            }

            // True when no mappers are given or at least two are; a collection holding exactly one
            // mapper makes this false and the method returns false.
            var singleRawDataMapperSet = rawDataMappers == null || rawDataMappers.Count >= 2;

            if (_configuration.IsPolar || !singleRawDataMapperSet || options.StrokeThickness > 0 || xValues.Traits.GetMonotonicity() == Monotonicity.NonMonotonic)
            {
                return false;
            }
			
            // With mappers, the first two build the x and y range data in the x buffer's unit;
            // without them the values are treated as relative coordinates.
            var rangeData = rawDataMappers != null
                    ? RangeDataPair.Create(rawDataMappers[0], rawDataMappers[1], xValues.Unit)
                    : RangeDataPair.Relative;
            var args = new PlotRenderInfoArgs(options, PhosphorEffect, UsedOptions.Fill, IsAntiAliased, 1);
            // The baseline, bar width and interval are captured here and applied only when the
            // coordinator runs the draw call.
            Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawBarsCore(info, baselineConstant, barWidth, relativeInterval);
            
            // IsValid rejects only InvalidRangeOrData, so any other update result counts as
            // success.
            return IsValid(_coordinator.GetNextRenderInfo().TryUpdate(args, drawCall, rangeData, new[] { xValues, yValues }, "DrawBars"));            
        }

        /// <summary>
        /// Records a convex fill of the polygon, then its outline with fill-colour line arguments;
        /// the outline is a second render info that uses the same buffers.
        /// </summary>
        public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            GuardCanDrawAndOptionsAndBuffers(options, xRelativeValues, yRelativeValues);
            if (CanRender)
            {
                var args = new PlotRenderInfoArgs(options, PhosphorEffect, UsedOptions.Fill, IsAntiAliased, 3) {UseCullLocations = true};
                Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawConvexAreaCore(info, info.ShaderManager.NoGeometryShaders, info.GetVariables(1));
                _coordinator.GetNextRenderInfo().Update(args, drawCall, RangeDataPair.Relative, xRelativeValues, yRelativeValues, "DrawArea");
                var lineArgs = GetLineRenderArgs(options, false);
                DrawLinesNoValidation(lineArgs, RangeDataPair.Relative, xRelativeValues, yRelativeValues);
            }
        }

        /// <summary>
        /// Filled band between a curve and a baseline. All four buffers must be non-null, and the
        /// nested checks require the sizes of all four to match: x against y, then against the x
        /// baseline, then against the y baseline.
        /// </summary>
        public void DrawArea(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, Buffer<double> xBaselineRelativeValues, Buffer<double> yBaselineRelativeValues)
        {
            GuardCanDrawAndOptions(options);
            DalneLix.NotNull(DalneLix.GuardParam(xRelativeValues, "xRelativeValues"));
            DalneLix.NotNull(DalneLix.GuardParam(yRelativeValues, "yRelativeValues"));
            DalneLix.NotNull(DalneLix.GuardParam(xBaselineRelativeValues, "xBaselineRelativeValues"));
            DalneLix.NotNull(DalneLix.GuardParam(yBaselineRelativeValues, "yBaselineRelativeValues"));
            DalneLix.IsEqualTo(
                DalneLix.IsEqualTo(DalneLix.IsEqualTo(DalneLix.GuardParam(xRelativeValues.Size, "xRelativeValues"),
                                                  yRelativeValues.Size,
                                                  "Baseline buffer sizes must be the same."),
                                                  xBaselineRelativeValues.Size,
                                                  "Baseline buffer sizes must be the same."),
                                                  yBaselineRelativeValues.Size,
                                                  "Baseline buffer sizes must be the same.");

            if (CanRender)
            {
                var args = new PlotRenderInfoArgs(options, PhosphorEffect, UsedOptions.Fill, IsAntiAliased, 2) { UseCullLocations = true };

                // A constant baseline is passed to the draw call as a single value; for example, y
                // baseline [0.2, 0.2, 0.2] gives 0.2, and any varying baseline gives null.
                var yBaselineUnoffset = GetBaselineConstant(yBaselineRelativeValues);

                Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawFilledAreaCore(info, yBaselineUnoffset);
                _coordinator.GetNextRenderInfo().Update(args, drawCall, RangeDataPair.Relative,
                    new[] { xRelativeValues, yRelativeValues, yBaselineRelativeValues, xBaselineRelativeValues }, "DrawArea");
                var lineArgs = GetLineRenderArgs(options, false);

                // Both the curve and the baseline get an outline, each as its own line render
                // info.
                DrawLinesNoValidation(lineArgs, RangeDataPair.Relative, xRelativeValues, yRelativeValues);
                DrawLinesNoValidation(lineArgs, RangeDataPair.Relative, xBaselineRelativeValues, yBaselineRelativeValues);
            }
        }

        /// <summary>
        /// Returns the first value only when the buffer is constant and non-empty; an empty buffer
        /// gives null instead of being indexed.
        /// </summary>
        private static double? GetBaselineConstant(Buffer<double> yBaselineValues)
        {
            return yBaselineValues.IsConstant() && yBaselineValues.Size > 0 ? yBaselineValues[0] : (double?)null;
        }

        /// <summary>
        /// Raw-data band: needs four dimensions. An empty plot data passes the guard, but the Count
        /// check then skips drawing.
        /// </summary>
        public void DrawArea(RenderTargetOptions options, PlotData plotData)
        {
            GuardCanDrawOrQueryAndOptionsAndPlotData(options, plotData, 4);
            if (CanRender && plotData.Data.Count >= 4)
            {
                // The `as` casts yield null for any dimension that is not a Buffer<double>.
                var xRelativeValues = plotData.Data[0] as Buffer<double>;
                var yRelativeValues = plotData.Data[1] as Buffer<double>;
                var xBaselineRelativeValues = plotData.Data[3] as Buffer<double>;
                var yBaselineRelativeValues = plotData.Data[2] as Buffer<double>;

                var plotRenderInfo = _coordinator.GetNextRenderInfo();
                var args = new PlotRenderInfoArgs(options, PhosphorEffect, UsedOptions.Fill, IsAntiAliased, 2) { UseCullLocations = true };
                var yBaselineUnoffset = GetBaselineConstant(yBaselineRelativeValues);
                Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawFilledAreaCore(info, yBaselineUnoffset);
                var result = plotRenderInfo.TryUpdate(args, drawCall, plotData, "DrawArea");
                ValidateRawDataAndRange(result);
                // Outlines are added only when the fill update succeeded, and they use the range
                // data the fill resolved, so the fill and the outlines are mapped in the same way.
                if (result == PlotRenderInfo.UpdateResult.Ok)
                {
                    var lineArgs = GetLineRenderArgs(options, false);

                    DrawLinesNoValidation(lineArgs, plotRenderInfo.RangeData, xRelativeValues, yRelativeValues);
                    DrawLinesNoValidation(lineArgs, plotRenderInfo.RangeData, xBaselineRelativeValues, yBaselineRelativeValues);
                }
            }
        }

        /// <summary>
        /// Draws a single shape by packing the position into one-element pooled buffers and reusing
        /// the unvalidated shapes path.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification="Moving to roslyn")]
        public void DrawShape(RenderTargetOptions options, Point relativePosition, PointShape shape, Size screenSize)
        {
            GuardCanDrawAndOptions(options);
            if (CanRender)
            {
                using (var xRelativeValues = BufferPool.Default.GetBuffer(new double[] { relativePosition.X }, Unit.None))
                using (var yRelativeValues = BufferPool.Default.GetBuffer(new double[] { relativePosition.Y }, Unit.None))
                {
                    DrawShapesNoValidation(options, xRelativeValues, yRelativeValues, shape, screenSize);
                }
            }
        }

        public void DrawShapes(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size screenSize)
        {
            GuardCanDrawAndOptionsAndBuffers(options, xRelativeValues, yRelativeValues);
            if (CanRender)
            {
                DrawShapesNoValidation(options, xRelativeValues, yRelativeValues, shape, screenSize);
            }
        }

        /// <summary>
        /// Raw-data shapes follow the same rules as raw-data lines: at least two dimensions unless
        /// empty, and failures are recorded by plot index.
        /// </summary>
        public void DrawShapes(RenderTargetOptions options, PlotData plotData, PointShape shape, Size screenSize)
        {
            GuardCanDrawOrQueryAndOptionsAndPlotData(options, plotData, 2);
            if (CanRender)
            {
                var args = GetShapeRenderArgs(options, shape, screenSize);
                var updateResult = _coordinator.GetNextRenderInfo().TryUpdate(args, DrawCalls.DrawShapesCore, plotData, "DrawShapes");
                ValidateRawDataAndRange(updateResult);
            }
        }

        private void DrawShapesNoValidation(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues, PointShape shape, Size shapeScreenSize)
        {
            var args = GetShapeRenderArgs(options, shape, shapeScreenSize);
            _coordinator.GetNextRenderInfo().Update(args, DrawCalls.DrawShapesCore, RangeDataPair.Relative, xRelativeValues, yRelativeValues, "DrawShapesNoValidation");
        }

        /// <summary>
        /// Shapes always use stroke, thickness, fill and point-shape options, with the given shape
        /// and screen size.
        /// </summary>
        private PlotRenderInfoArgs GetShapeRenderArgs(RenderTargetOptions options, PointShape shape, Size shapeScreenSize)
        {
            const UsedOptions usedOptions = UsedOptions.Stroke | UsedOptions.Thickness | UsedOptions.Fill | UsedOptions.PointShape;
            return new PlotRenderInfoArgs(options, PhosphorEffect, usedOptions, IsAntiAliased, 1)
                   {
                       ShapeScreenSize = shapeScreenSize,
                       Shape = shape,
                   };
        }

        /// <summary>
        /// Unlike the other draw methods this calls no draw-cycle guard and depends only on
        /// CanRender; fully transparent colours record nothing.
        /// </summary>
        public void DrawRectangle(int color, int left, int top, int width, int height)
        {
            if (CanRender && !ColorUtility.IsTransparent(color))
            {
                _coordinator
                    .GetNextRenderInfo()
                    .UpdateBasicDrawCall(
                        info => DrawCalls.DrawRectanglesCore(info, color, left, top, width, height),
                        RangeDataPair.Relative, "DrawRectangle");
            }
        }

        /// <summary>
        /// pixelBuffer must hold a whole number of rows of stride pixels; for example, 8192 pixels
        /// with stride 1024 is accepted and gives a slice height of 8. These argument checks run
        /// before the draw-cycle guard.
        /// </summary>
        public bool DrawIntensityUniformTexture(object key, IBuffer pixelBuffer, int stride, IColorScale colorScale, HardwareIntensityRect bounds, object context)
        {
            DalneLix.NotNull(DalneLix.GuardParam(pixelBuffer, "pixelBuffer")).Satisfies(pixelBuffer.Size % stride == 0, "pixel length must be evenly divisible by stride");
            DalneLix.NotNull(DalneLix.GuardParam(colorScale, "colorScale"));

            GuardAndInitializeDraw();

            if (!CanRender)
            {
                return true;
            }

            var sliceHeight = pixelBuffer.Size / stride;

            RangeData colorRangeData;
            bool colorCacheInvalidated;

            // Returns false so the caller can draw the texture another way when a row is wider
            // than 4096, there are more than 4096 rows, the bounds exceed 500000 in either
            // direction, colour range data cannot be obtained for the scale, or the pixel data
            // type is unsupported.
            if (stride > 4096
                || sliceHeight > 4096
                || bounds.Width > 500000
                || bounds.Height > 500000
                || !DrawCalls.TryGetIntensityColorRangeData(colorScale, context, out colorRangeData)
                || !CpuWritableShaderTextureBase.IsIntensityTypeSupported(pixelBuffer.DataType))
            {
                return false;
            }
            
            // The colour ramp is sampled into a cache with 4096 entries; the invalidation flag is
            // passed to the draw call together with the colour range data.
            var colorData = colorScale.ColorRamp.GetColorDataCache(4096, out colorCacheInvalidated);

            Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawIntensityUniformTextureCore(
                info,
                key,
                pixelBuffer.DataType,
                bounds,
                stride,
                colorRangeData,
                colorCacheInvalidated);
            // Intensity updates pass the pixel buffer and colour data directly rather than range
            // data.
            _coordinator.GetNextRenderInfo().UpdateIntensity(drawCall, pixelBuffer, colorData, "DrawIntensityUniformTexture");
            return true;
        }
        #endregion

        /// <summary>
        /// While set, IsVisible reports true even if the image is hidden, so tests can draw without
        /// a visible window.
        /// </summary>
        internal static ScopedFlag CanRenderNowForTesting = new ScopedFlag("CanRenderNowForTesting");

        /// <summary>
        /// Values at positions that IsSpecialValue flags, empty bounds, or a target that is not
        /// rendering produce no draw call, but the draw-cycle guard still runs first.
        /// </summary>
        public void DrawValue<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition,
            PointAlignment alignment, Vector offset, Size relativeBounds)
        {
            DalneLix.NotNull(DalneLix.GuardParam(presenter, "presenter"));
            DalneLix.NotNull(DalneLix.GuardParam(presenterArgs, "presenterArgs"));
            DalneLix.NotNull(DalneLix.GuardParam(alignment, "alignment"));

            GuardAndInitializeDraw();
            if (relativePosition.X.IsSpecialValue()
                || relativePosition.Y.IsSpecialValue()
                || relativeBounds.IsEmpty
                || !CanRender)
            {
                return;
            }

            DrawValueCore(presenter, presenterArgs, value, relativePosition, alignment, offset, relativeBounds);
        }


        /// <summary>
        /// Relative bounds are scaled to pixels; for example, 0.5 × 0.1 on an 800 × 600 screen
        /// gives 400 × 60, which fits. Anything with a zero size, or wider or taller than 4096
        /// pixels, is dropped.
        /// </summary>
        internal void DrawValueCore<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value, Point relativePosition,
            PointAlignment alignment, Vector offset, Size relativeBounds)
        {
            var targetBounds = new Size(relativeBounds.Width * Screen.Width, relativeBounds.Height * Screen.Height);
            if (!CanFitInTexture(targetBounds))
            {
                return;
            }

            // Removing before adding keeps exactly one subscription however many values are drawn.
            Virtualizer.FontPropertyChanged -= OnVirtualizerFontPropertyChanged;
            Virtualizer.FontPropertyChanged += OnVirtualizerFontPropertyChanged;

            // A non-empty formatted string is laid out character by character; otherwise the raw
            // value itself is handed to the virtualizer to present.
            var formattedValue = GetDrawValueFormattedString(presenter, presenterArgs, value);

            Pair<Int32Size, List<DrawValueVirtualizer.PixelInfo>> pixelData =
                !string.IsNullOrEmpty(formattedValue)
                    ? Virtualizer.GetPixelInfos(presenter, presenterArgs, formattedValue.ToCharArray(), targetBounds, true)
                    : Virtualizer.GetPixelInfos(presenter, presenterArgs, new TData[] { value }, targetBounds, false);

            var allElementsSize = pixelData.Item1;
            var pixelInfos = pixelData.Item2;

            // The measured size of all parts must also fit the texture limits, or nothing is
            // drawn.
            if (pixelInfos == null || pixelInfos.Count == 0 || !CanFitInTexture((Size)allElementsSize))
            {
                return;
            }

            Log.Verbose(LogCategory, LocalizationHelpers.NotLocalized("DrawValue([{0}], {1}:{2})"), presenter, typeof(TData), value);

            Action<ProcessPlotDataInfo> drawCall = info => DrawCalls.DrawValueParts(info, pixelInfos, allElementsSize, relativePosition, alignment, offset);
            _coordinator.GetNextRenderInfo().UpdateBasicDrawCall(drawCall, RangeDataPair.Relative, "DrawValueCore");
        }

        /// <summary>
        /// Returns null when the presenter is not a ValueFormatter or its description is IsNotAKey;
        /// a null result sends DrawValueCore down the raw-value path.
        /// </summary>
        internal static string GetDrawValueFormattedString<TData>(ValuePresenter presenter, ValuePresenterArgs presenterArgs, TData value)
        {
            var formatter = presenter as ValueFormatter;
            if (formatter == null || formatter.Description.IsNotAKey)
            {
                return null;
            }
            
            return formatter.Format(value, presenterArgs);
        }

        /// <summary>
        /// A font change alters the rendered glyphs, so the whole target is redrawn.
        /// </summary>
        void OnVirtualizerFontPropertyChanged(object sender, EventArgs e)
        {
            TargetOwner.RedrawTarget(this, e);           
        }

        /// <summary>
        /// Both dimensions must lie in (0, 4096]; for example, 4096 × 1 fits, while 4097 × 10 and
        /// 100 × 0 do not.
        /// </summary>
        private static bool CanFitInTexture(Size size)
        {
            return size.Width > 0 &&
                   size.Width <= 4096 &&
                   size.Height > 0 &&
                   size.Height <= 4096;
        }

        /// <summary>
        /// Constant lines are not drawn by this target: the guards run and a warning is logged. The
        /// same holds for the two DrawConstantLine overloads below.
        /// </summary>
        public void DrawConstantLines(RenderTargetOptions options, Orientation orientation, Buffer<double> relativeValues)
        {
            GuardCanDrawAndOptions(options);
            
            Log.Warning(LogCategory, "DrawConstantLines is not supported by {0}.", this);
        }

        public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, double relativeValue)
        {
            GuardCanDrawAndOptions(options);

            Log.Warning(LogCategory, "DrawConstantLine is not supported by {0}.", this);
        }

        public void DrawConstantLine(RenderTargetOptions options, Orientation orientation, Point relativeStart, double relativeLength, double startScreenOffset, double endScreenOffset)
        {
            GuardCanDrawAndOptions(options);

            Log.Warning(LogCategory, "DrawConstantLine is not supported by {0}.", this);
        }

        #region Coordinator Management

        /// <summary>
        /// Both sizes are empty while no coordinator exists.
        /// </summary>
        Size IRenderTarget.Size => (Size)Screen;
        Int32Size Screen => _coordinator == null ? new Int32Size() : _coordinator.Screen;

        /// <summary>
        /// CanRender gates every draw method for this cycle; it requires a visible image (or a
        /// hit-test target), a coordinator, and the coordinator agreeing to begin collecting render
        /// infos.
        /// </summary>
        protected override void BeginDrawCore()
        {
            CanRender = IsVisible && _coordinator != null && _coordinator.BeginGetRenderInfos(IsAntiAliased);
        }

        protected override void EndDrawCore(PhosphorUpdate phosphorUpdate)
        {
            // CanRender is cleared first so that no later call records into a cycle that has been
            // handed off.
            if (CanRender)
            {
                CanRender = false;
                // Any failed raw-data call is passed on as the cleared-buffer flag for this frame.
                var clearedBuffer = RawDataCallsFailed;
                // A configuration override wins over the owner's background-rendering property.
                var useBackgroundRendering = _configuration.UseBackgroundRenderingOverride ??
                                             Owner.GetValue(GraphConfiguration.UseBackgroundRenderingProperty).AssertType<bool>();
                var forceAllUpdates = Owner.GetValue(GraphConfiguration.ProcessAllAsynchronousUpdatesProperty).AssertType<bool>();
                bool antiAliasingDisabled;
                _coordinator.EndGetRenderInfos(phosphorUpdate, clearedBuffer, useBackgroundRendering, forceAllUpdates, out antiAliasingDisabled);
                // Once the coordinator reports anti-aliasing disabled while it was on,
                // _antiAliasingDisabled stays set; nothing in this class clears it, so
                // IsAntiAliased stays false from then on.
                if (antiAliasingDisabled && IsAntiAliased)
                {
                    _antiAliasingDisabled = true;
                }

                Virtualizer.EndDraw();
                _linePatternInfos.ClearIfTooLarge();
                // Runs last so the redraw request goes out only after the coordinator has the
                // completed frame.
                RedrawForFailedRawDataCalls();
            }
        }

        protected override void ClearCore()
        {
        }

        /// <summary>
        /// Plot indices whose raw-data update failed in this cycle; -1 stands for an owner that is
        /// not a DataPlotArea, and duplicates collapse.
        /// </summary>
        readonly HashSet<int> _failedRawDataCalls = new HashSet<int>();
        /// <summary>
        /// Shared by all line arguments and trimmed by ClearIfTooLarge at the end of each draw
        /// cycle.
        /// </summary>
        private readonly LinePatternInfos _linePatternInfos = new LinePatternInfos();

        public bool IsHardwareAvailable { get { return RawPixelDirect3DRenderer.IsHardwareAvailable; } }

        public RenderMode ActualRenderMode { get { return _configuration.ActualRenderMode; } }

        /// <summary>
        /// The first subscriber creates the weak listener on hardware availability and removing the
        /// last one disposes it, so the listener exists only while someone is subscribed.
        /// </summary>
        event EventHandler IHardwareRenderTargetInternal.IsHardwareAvailableChanged
        {
            add 
            {
                if (_isHardwareAvailableChanged == null)
                {
                    _isHardwareAvailableChangedListener = WeakGraphEvent.CreateRawPixelDirect3DRendererIsHardwareAvailableChangedListener(OnIsHardwareAvailableChanged);
                }
                _isHardwareAvailableChanged += value;
            }
            remove 
            {
                _isHardwareAvailableChanged -= value;
                if(_isHardwareAvailableChanged == null)
                {
                    FrameworkExtensions.SafeDispose(ref _isHardwareAvailableChangedListener);
                }
            }
        }

        /// <summary>
        /// Assigned only for targets that are not hit-test targets, which follow the owner's
        /// anti-aliasing property.
        /// </summary>
        private readonly DependencyPropertyListener _antiAliasedListener;

        private readonly RenderTargetConfiguration _configuration;

        /// <summary>
        /// Null until InitializeCoordinator creates it, and again after DisposeCoordinator.
        /// </summary>
        IRenderTargetDrawCoordinator _coordinator;

        /// <summary>
        /// Reports anti-aliasing only when it is requested and the coordinator has not disabled it.
        /// </summary>
        public bool IsAntiAliased
        {
            get { return _isAntiAliased && !_antiAliasingDisabled; }
            private set { _isAntiAliased = value; }
        }

        EventHandler _isHardwareAvailableChanged;
        IDisposable _isHardwareAvailableChangedListener;
        /// <summary>
        /// Set when a hardware change arrives during a draw cycle; ProcessDeferredChildEvents
        /// replays it.
        /// </summary>
        bool _deferredHardwareAvailableChanged;     
    
        // A flag to indicate that the render target has been detached from the current owner, so that we don't reattach immediately after detaching.
        bool _disposeDeferred;

        bool _isAntiAliased;
        bool _antiAliasingDisabled;

        /// <summary>
        /// Phosphor ages only while the image is visible.
        /// </summary>
        protected override bool CanAgePhosphor { get { return Image.IsVisible; } }
        
        /// <summary>
        /// Time-based phosphor frames are skipped while no coordinator exists.
        /// </summary>
        protected override void RenderTimeBasedPhosphor(PhosphorUpdate phosphorUpdate)
        {
            if(_coordinator != null)
            {
                _coordinator.RenderTimeBasedPhosphorFrame(phosphorUpdate);
            }
        }

        /// <summary>
        /// Hit-test targets never anti-alias and create their coordinator at once, with no
        /// listeners. Other targets read anti-aliasing from the owner, redraw whenever that
        /// property changes, and tie the coordinator's lifetime to the image's visibility.
        /// </summary>
        public AsynchronousDirect3DRenderTarget(IRenderTargetOwner targetOwner, Panel virtualizerPanel, PhosphorEffect phosphorEffect, RenderTargetConfiguration configuration)
            : base(targetOwner, virtualizerPanel, phosphorEffect, configuration)
        {
            _configuration = configuration;

            if (_configuration.IsHitTestTarget)
            {
                IsAntiAliased = false;
                InitializeCoordinator();
            }
            else
            {
                IsAntiAliased = targetOwner.Owner.GetValue(GraphConfiguration.IsAntiAliasedProperty).AssertType<bool>();

                _antiAliasedListener = new DependencyPropertyListener(targetOwner.Owner, GraphConfiguration.IsAntiAliasedProperty);
                _antiAliasedListener.Changed += (d, e) =>
                {
                    IsAntiAliased = e.NewValue.AssertType<bool>();
                    TargetOwner.RedrawTarget(this, null);
                };

                Image.IsVisibleChanged += OnImageIsVisibleChanged;
            }
        }

        /// <summary>
        /// On showing, the coordinator is created or resized without its own redraw, the image is
        /// arranged to its desired size if that is non-empty, and a single redraw is requested. On
        /// hiding, disposal is queued rather than done at once.
        /// </summary>
        private void OnImageIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var isVisible = e.NewValue.Equals(true);
            Log.Verbose(LogCategory, "IsVisible={0}", isVisible);
            if (isVisible)
            {
                // Size update may have been deferred until IsVisible = true.
                InitializeCoordinator(screen: null, attemptRedraw: false);
                var desiredSize = Image.DesiredSize;
                if (!desiredSize.IsEffectivelyEmpty())
                {
                    Image.Arrange(new Rect(desiredSize));
                }

                TargetOwner.RedrawTarget(this, null);
            }
            else
            {
                DisposeCoordinatorDeferred();
            }
        }

        private bool RawDataCallsFailed
        {
            get { return _failedRawDataCalls.Count > 0; }
        }

        private static bool IsValid(PlotRenderInfo.UpdateResult updateResult)
        {
            return updateResult != PlotRenderInfo.UpdateResult.InvalidRangeOrData;
        }
        
        /// <summary>
        /// Failures are keyed by the owner's current plot index so that the redraw event can name
        /// which plots failed.
        /// </summary>
        private void ValidateRawDataAndRange(PlotRenderInfo.UpdateResult updateResult)
        {
            if (!IsValid(updateResult))
            {
                var currentIndex = (TargetOwner as DataPlotArea)?.CurrentPlotIndex ?? -1;
                _failedRawDataCalls.Add(currentIndex);
            }
        }

        /// <summary>
        /// The event arguments are built from the set before it is cleared, and the owner is asked
        /// to redraw once per cycle that had failures.
        /// </summary>
        private void RedrawForFailedRawDataCalls()
        {
            if (RawDataCallsFailed)
            {
                var args = new RawDataRenderFailedEventArgs(_failedRawDataCalls);
                _failedRawDataCalls.Clear();
                Log.Info(LogCategory, "Raw data rendering failed for plots: {0}", Log.Format(args.FailedPlots));
                TargetOwner.RedrawTarget(this, args);
            }
        }

        #endregion

        /// <summary>
        /// Test-only constructor that takes a ready-made coordinator and passes a new cartesian
        /// render area, the default phosphor effect and no image to the base.
        /// </summary>
        private AsynchronousDirect3DRenderTarget(IRenderTargetDrawCoordinator coordinator, Panel virtualizerPanel)
            : base(new CartesianRenderArea(new Control(), GraphLayerPosition.BelowPlots), virtualizerPanel, PhosphorEffect.Default, (Image)null)
        {
            _coordinator = coordinator;
        }

        internal static AsynchronousDirect3DRenderTarget CreateForTesting(IRenderTargetDrawCoordinator coordinator, Panel virtualizerPanel = null)
        {
            return new AsynchronousDirect3DRenderTarget(coordinator, virtualizerPanel ?? new Canvas());
        }

        event EventHandler IHardwareRenderTargetUnderTest.RenderDisplayed
        {
            add { _renderDisplayed += value; }
            remove { _renderDisplayed -= value; }
        }

        private EventHandler _renderDisplayed; 

        /// <summary>
        /// The phosphor redraw arguments are matched by reference and trigger a target redraw; any
        /// other arguments are forwarded to test subscribers of RenderDisplayed.
        /// </summary>
        void OnCoordinatorRenderDisplayed(object sender, EventArgs e)
        {
            if(ReferenceEquals(e, PhosphorEffect.RedrawEventArgs))
            {
                TargetOwner.RedrawTarget(this, null);
            }
            else
            {
                var displayed = _renderDisplayed;
                if(displayed != null)
                {
                    displayed(this, e);
                }
            }
        }

        /// <summary>
        /// The returned object disposes the coordinator immediately when disposed.
        /// </summary>
        IDisposable IHardwareRenderTargetUnderTest.InitializeForTesting()
        {
            InitializeCoordinator();
            return new CoordinatorDisposeWrapperForTesting(this);
        }

        /// <summary>
        /// Forces an immediate render only when the coordinator is an AsynchronousDrawCoordinator;
        /// in every case the image is returned.
        /// </summary>
        Image IHardwareRenderTargetUnderTest.RenderImageImmediatelyForTesting()
        {
            var asynchronousCoordinator = _coordinator as AsynchronousDrawCoordinator;
            if (asynchronousCoordinator != null)
            {
                asynchronousCoordinator.RenderImageImmediatelyForTesting();
            }
            return Image;
        }

        /// <summary>
        /// Nulls its reference after the first Dispose, so disposing it again does nothing.
        /// </summary>
        private sealed class CoordinatorDisposeWrapperForTesting : IDisposable
        {
            AsynchronousDirect3DRenderTarget _renderTarget;
            public CoordinatorDisposeWrapperForTesting(AsynchronousDirect3DRenderTarget renderTarget)
            {
                _renderTarget = renderTarget;
            }

            public void Dispose()
            {
                if (_renderTarget != null)
                {
                    _renderTarget.DisposeCoordinator(true);
                    _renderTarget = null;
                }
            }
        }

        /// <summary>
        /// The coordinator gets the new size without a redraw of its own; a hidden target reports
        /// Deferred, and becoming visible later re-initializes and redraws.
        /// </summary>
        protected override UpdateSizeOutcome OnSizeUpdated(Size newSize)
        {
            Log.Info(LogCategory, "Size changed to {0}", newSize);
            InitializeCoordinator(newSize, attemptRedraw: false);
            return IsVisible ?
                UpdateSizeOutcome.RedrawNeeded :
                UpdateSizeOutcome.Deferred;
        }

        bool CanRender { get; set; }

        /// <summary>
        /// True when the testing flag is set or the image is visible; a hidden image still counts
        /// as visible only for hit-test targets.
        /// </summary>
        private bool IsVisible
        {
            get 
            {
                if (!CanRenderNowForTesting.IsSet && !Image.IsVisible)
                {
                    return _configuration.IsHitTestTarget;
                }
           
                return true; 
            }
        }

        /// <summary>
        /// Only hit-test targets may read pixels back into hitTestBuffer.
        /// </summary>
        public ScreenAndBackingSize ReadPixelValues(ResizableArray<int> hitTestBuffer)
        {
            DalneLix.GuardCondition(_configuration.IsHitTestTarget, "Render target is not configured for hit testing.");
            return _coordinator.ReadPixelValues(hitTestBuffer);
        }
        
        #region Private


        private void InitializeCoordinator()
        {
            InitializeCoordinator(screen: null, attemptRedraw: true);
        }

        /// <summary>
        /// Clearing _disposeDeferred first cancels any pending background disposal, even when the
        /// size turns out to be empty. Without an explicit size, the owner's size without its
        /// border is used.
        /// </summary>
        private void InitializeCoordinator(Size? screen, bool attemptRedraw)
        {
            _disposeDeferred = false;
            var effectiveScreenSize = screen ?? OwnerSizeWithoutBorder;

            if (effectiveScreenSize.IsEffectivelyEmpty())
            {
                return;
            }
            // A new coordinator is created only when software rendering is configured or hardware
            // is available; otherwise _coordinator stays null and CanRender stays false in later
            // cycles. An existing coordinator is only resized.
            if (_coordinator == null)
            {
                if (_configuration.UseSoftwareRendering || IsHardwareAvailable)
                {
                    _coordinator = new AsynchronousDrawCoordinator(Image, _configuration, effectiveScreenSize);
                    _coordinator.RenderDisplayed += OnCoordinatorRenderDisplayed;
                    if (attemptRedraw)
                    {
                        TargetOwner.RedrawTarget(this, null);
                    }
                }
            }
            else
            {
                _coordinator?.SetSize(effectiveScreenSize);
            }
        }

        /// <summary>
        /// The queued call disposes only if _disposeDeferred is still true when it runs; any
        /// InitializeCoordinator call before then cancels it.
        /// </summary>
        private void DisposeCoordinatorDeferred()
        {
            if (_coordinator != null)
            {
                _disposeDeferred = true;
                // Perform disposal in a lower priority so that if a view flips too quickly, we can cancel the disposal (by setting _disposeDeferred=false).
                Action disposeCall = () => DisposeCoordinator(disposeImmediately: false);
                Dispatcher.BeginInvoke(DispatcherPriority.Background, disposeCall);
            }
        }

        /// <summary>
        /// Disposes when told to do so at once or when a deferred disposal is still pending. The
        /// image source is cleared only when running on the image's dispatcher thread.
        /// </summary>
        private void DisposeCoordinator(bool disposeImmediately)
        {
            if (_coordinator != null)
            {
                if (disposeImmediately || _disposeDeferred)
                {
                    Log.Verbose(LogCategory, "Disposing AsynchronousDrawCoordinator");
                    
                    CanRender = false;// Never draw again (to avoid crashing on race condition where a background viewport is disposed whilst trying to render).
                    if(Image.Dispatcher.CheckAccess())
                    {
                        Image.Source = null;
                    }
                    
                    _disposeDeferred = false;
                    _coordinator.RenderDisplayed -= OnCoordinatorRenderDisplayed;
                    FrameworkExtensions.SafeDispose(ref _coordinator);
                }
            }
        }

        /// <summary>
        /// Replays a hardware-availability change that arrived during the last draw cycle.
        /// </summary>
        protected override void ProcessDeferredChildEvents()
        {
            if (_deferredHardwareAvailableChanged)
            {
                OnIsHardwareAvailableChanged();
            }
        }

        /// <summary>
        /// DispatcherPriority.Send is the highest dispatcher priority, so the marshalled call runs
        /// ahead of other queued work.
        /// </summary>
        private void OnIsHardwareAvailableChanged(object sender, EventArgs e)
        {
            // The global property cache may be locked and invalidated from a background thread. Its likely outside a control our
            // scope, but this event handler needs to gracefully handle an RPIS lost event that triggers this, lock the resource 
            // cache, then resolves a resource delayed temporarily to resolve in this same call stack with a control wide
            // resource scope pushed around this call.  Basically marching it back to UI so a dead lock can't occur due to 
            // resource resolution in this graphed plot area control's scope.
            if (Dispatcher.CheckAccess())
            {
                OnIsHardwareAvailableChanged();
            }
            else
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(OnIsHardwareAvailableChanged));
            }
        }

        /// <summary>
        /// During a draw cycle the change is only flagged. Outside one, it does work only when
        /// there are subscribers: it creates or resizes the coordinator if hardware is now
        /// available, then notifies them.
        /// </summary>
        private void OnIsHardwareAvailableChanged()
        {
            if (InDrawCycle)
            {
                _deferredHardwareAvailableChanged = true;
            }
            else
            {
                _deferredHardwareAvailableChanged = false;

                var handler = _isHardwareAvailableChanged;
                if (handler != null)
                {
                    if (IsHardwareAvailable)
                    {
                        InitializeCoordinator();
                    }

                    handler(this, EventArgs.Empty);    
                }
            }            
        }

        /// <summary>
        /// Rejects relative data collections, and requires minimumDimensionsCount dimensions unless
        /// the plot data is empty; empty data passes whatever the count.
        /// </summary>
        void GuardCanDrawOrQueryAndOptionsAndPlotData(RenderTargetOptions options, PlotData plotData, int minimumDimensionsCount)
        {
            GuardCanDrawAndOptions(options);
            var relativePlotData = plotData.Data as RelativeDataCollection;
            var guard = DalneLix.GuardParam(plotData.Data, "plotData");
            guard = guard.Satisfies(relativePlotData == null, LocalizationHelpers.NotLocalized("IRawDataRenderTarget calls cannot be used to render relative data."));
            guard.Satisfies(plotData.IsEmpty || plotData.Data.Count >= minimumDimensionsCount, LocalizationHelpers.NotLocalized("data must have at least {0} dimensions"), minimumDimensionsCount);
      }

        void GuardCanDrawAndOptionsAndBuffers(RenderTargetOptions options, Buffer<double> xRelativeValues, Buffer<double> yRelativeValues)
        {
            GuardCanDrawAndOptions(options);
            DalneLix.NotNull(DalneLix.GuardParam(xRelativeValues, "xRelativeValues"));
            DalneLix.NotNull(DalneLix.GuardParam(yRelativeValues, "yRelativeValues"));
            DalneLix.IsEqualTo(DalneLix.GuardParam(xRelativeValues.Size, "xRelativeValues"), yRelativeValues.Size, "buffer sizes must be the same");
        }

        /// <summary>
        /// Every guarded draw call also updates the options with this target's phosphor effect
        /// before any draw arguments are built from them.
        /// </summary>
        void GuardCanDrawAndOptions(RenderTargetOptions options)
        {
            DalneLix.NotNull(DalneLix.GuardParam(options, "options"));
            GuardAndInitializeDraw();
            options.UpdatePhosphor(PhosphorEffect);
        }

        /// <summary>
        /// Requires an active draw cycle, then calls DrawingStarted.
        /// </summary>
        void GuardAndInitializeDraw()
        {
            DalneLix.IsEqualTo(DalneLix.GuardValue(InDrawCycle, "InDrawCycle"), true, "Cannot draw outside of a draw cycle.");
            DrawingStarted();
        }

        public override string ToString()
        {
            return "BackgroundIRasterRenderTarget";
        }
    }
    #endregion
}
