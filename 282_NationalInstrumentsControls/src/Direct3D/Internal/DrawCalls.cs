/*
 * Builds vertex streams for plot rendering and submits them as Direct3D draws through a
 * ProcessPlotDataInfo. It covers simple, thick and dashed lines, filled areas against a baseline,
 * convex areas, bars, point shapes, pixel rectangles, intensity textures and text elements. Each
 * draw follows the same order: BeginSingleDraw with a vertex capacity, then a run of Add,
 * AddWithOffset or AddNaN calls, then EndSingleDraw with a topology, shader group and variables.
 * Data is split into runs by info.CullLocations, whose Next calls return successive run end
 * indices, and runs are joined by NaN vertices. Intensity draws upload samples to a texture and
 * color them through a ramp texture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Vector2 = SharpDX.Vector2;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    [SuppressMessage(FxCopCategories.Maintainability, FxCopRules.ReviewMisleadingFieldNames,
    MessageId = "i",
        Justification = "It is a loop variable.")]
    internal static class DrawCalls
    {
        /// <summary>
        /// Built lazily on the first linear mapper seen by TryGetIntensityColorRangeData and reused
        /// for every later call; it yields a delegate bound to GetIntensityColorRangeData for a
        /// given data type.
        /// </summary>
        private static IGenericMaker<Func<IRangeDataMapper, RangeData>> _getIntensityColorRangeDataMaker;

        public static void DrawLinesCore(ProcessPlotDataInfo info)
        {
            // A null pattern fails the property pattern, so only a non-empty pattern chooses the
            // dashed path. Otherwise lines of thickness at most 1 without anti-aliasing use plain
            // line strips, and all other lines use the thick line shaders.
            if (info.DashInfo.LinePattern is { Length: > 0 })
            {
                DrawPatternedLinesCore(info);
            }
            else if (CanRenderSimpleLines(info.Thickness, info.IsAntiAliased))
            {
                DrawThinLinesCore(info, info.ShaderManager.NoGeometryShaders, info.GetVariables(1));
            }
            else
            {
                DrawThickLinesCore(info);
            }
        }

        public static bool CanRenderSimpleLines(double thickness, bool isAntiAliased)
        {
            // Example: thickness 1.0 with anti-aliasing off returns true; thickness 1.5, or any
            // thickness with anti-aliasing on, returns false.
            return thickness <= 1.0 && !isAntiAliased;
        }

        public static void DrawThinLinesCore(
            ProcessPlotDataInfo info,
            ShaderGroup noGeometryShaders,
            ShaderGroupVariables variables)
        {
            // Fills the vertices once. Both EndSingleDraw calls below draw those same vertices
            // without a new BeginSingleDraw, the second one as points at the joins.
            StartDrawThinOrThickLinesCore(info);
            info.EndSingleDraw(PrimitiveTopology.LineStrip, noGeometryShaders, variables, info.Stroke);
            if (RenderLineJoins(info))
            {
                info.EndSingleDraw(PrimitiveTopology.PointList, noGeometryShaders, variables, info.Stroke);
            }
        }

        public static void DrawThickLinesCore(ProcessPlotDataInfo info)
        {
            StartDrawThinOrThickLinesCore(info);

            var variables = info.GetVariables(1);
            // The thick line shaders receive half the thickness and then the aspect ratio as
            // geometry variables.
            variables.GeometryVariables.Add(info.HalfThickness);
            variables.GeometryVariables.Add(info.AspectRatio);
            info.EndSingleDraw(PrimitiveTopology.LineStrip, info.ShaderManager.ThickLineShaders, variables, info.Stroke);

            if (RenderLineJoins(info))
            {
                // Joins are drawn as textured points at each vertex. When no point texture is
                // returned, the joins are left out but the line itself is still drawn.
                var pointTexture = info.GetOrCreatePointTextureVariableSetter("thick lines line join");
                if (pointTexture != null)
                {
                    var pointVariables = info.GetVariables(2);
                    pointVariables.GeometryVariables.Add(info.HalfPointSize);
                    pointVariables.PixelTextures.Add(pointTexture);
                    pointVariables.PixelSamplers.Add(info.Samplers.GetPoint(info.IsAntiAliased));
                    info.EndSingleDraw(PrimitiveTopology.PointList, info.ShaderManager.PointChannelShaders,
                        pointVariables, info.Stroke, null, 1, 1);
                }
            }
        }

        private static bool RenderLineJoins(ProcessPlotDataInfo info)
        {
            // && binds tighter than ||, so joins render for Round or Miter, or when no join is set
            // and the thickness exceeds 3; Bevel never renders them.
            return info.LineJoin == PenLineJoin.Round || info.LineJoin == PenLineJoin.Miter || !info.LineJoin.HasValue && info.Thickness > 3.0;
        }

        public static void DrawPatternedLinesCore(ProcessPlotDataInfo info)
        {
            var lineVariables = info.GetVariables(1);
            lineVariables.GeometryVariables.Add(info.HalfThickness);
            lineVariables.GeometryVariables.Add(info.RangeData, info.IsPolar);
            lineVariables.GeometryVariables.Add(info.Screen.Width, info.Screen.Height);
            lineVariables.GeometryVariables.Add(info.AspectRatio);

            // The dash pattern length in pixels scales with thickness. For example, a PixelLength
            // of 4 at thickness 2.5 gives 10 pixels, and the pixel shader gets its reciprocal,
            // 0.1.
            var patternLength = (float)info.DashInfo.PixelLength * info.Thickness;
            var inversePatternLength = 1.0f / patternLength;
            lineVariables.PixelVariables.Add(inversePatternLength);

            var patternTexture = info.GetOrCreateTexture1DVariableSetter("line pattern", info.DashInfo.LinePattern);
            lineVariables.PixelTextures.Add(patternTexture);
            lineVariables.PixelSamplers.Add(info.Samplers.AntiAliased);

            var screenSize = new Vector2(info.Screen.Width, info.Screen.Height);

            var travel = 0f;
            var data0 = info.Data.Array[0].Array;
            var data1 = info.Data.Array[1].Array;
            var xRange = info.RangeData.X;
            var yRange = info.RangeData.Y;
            // rawToRadians scales data deltas before GetPixelDistance multiplies them by screen
            // size. In polar mode both axes use half the inverse Y span, because the Cartesian
            // coordinates are built from the radius. xRawToRadians maps one full X span to 2π.
            Vector2 rawToRadians;
            double xRawToRadians;
            if (info.IsPolar)
            {
                rawToRadians = new Vector2(yRange.InverseRangeSpan * 0.5f);
                xRawToRadians = xRange.InverseRangeSpan * Math.PI * 2;
            }
            else
            {
                rawToRadians = new Vector2(xRange.InverseRangeSpan, yRange.InverseRangeSpan);
                xRawToRadians = double.NaN;
            }

            // Every segment adds three entries (previous point, current point, travel pair), and
            // each run separator adds three NaNs, so the capacity is three times the values plus
            // separators.
            info.BeginSingleDraw((info.ValueCount + info.CullLocations.Count) * 3);
            var i = 0;
            do
            {
                // Next returns the end of the next run. Runs with fewer than two points are
                // skipped but still move i forward. Example: ends 5, 6 and 10 draw [0,5) and
                // [6,10), with NaNs before the second.
                var e = info.CullLocations.Next();
                if (e - i >= 2)
                {
                    // Three NaNs take the place of one segment triple so later triples stay
                    // aligned, and resetting travel restarts the dash pattern for the new run.
                    if (i > 0)
                    {
                        // Stitched linestrips just add NaN.
                        info.AddNaN();
                        info.AddNaN();
                        info.AddNaN();
                        travel = 0.0f;
                    }

                    // lastCartesian holds the last point whose segment produced a finite travel.
                    // When set, segmentLength holds the pixel distance from the first finite point
                    // after a NaN back to that point.
                    Vector2? lastCartesian = null;
                    float? segmentLength = null;

                    var rightCartesian = new Vector2();
                    var rightRaw = new VertexSingle();
                    // Each point (left) is paired with the previous one (right), so a run of n
                    // points emits n−1 segments; the first point only seeds the right values.
                    for (var m = i; m < e; m++)
                    {
                        // The Cartesian point is used only to measure pixel distance; the emitted
                        // vertices come from leftRaw, the range-offset data.
                        var leftCartesian = info.IsPolar
                            ? RadialToCartesian(
                                data0[m],
                                data1[m],
                                xRawToRadians)
                            : new Vector2((float)data0[m], (float)data1[m]);
                        var leftRaw = VertexSingle.FromDouble(
                            xRange.Offset(data0[m]),
                            yRange.Offset(data1[m]));
                        if (m > i)
                        {
                            // Wrapping before the add keeps travel near one pattern length. For
                            // example, pattern 10 and travel 23 becomes 3 before the next segment
                            // is added.
                            if (travel > patternLength)
                            {
                                travel %= patternLength;
                            }

                            var travelStart = travel;
                            var segment = GetPixelDistance(leftCartesian, rightCartesian, rawToRadians, screenSize);
                            travel += segment;
                            // A NaN travel means one of the two points has a NaN coordinate. The
                            // segment is still emitted, but with equal start and end travel, so it
                            // adds no dash progress.
                            if (float.IsNaN(travel))
                            {
                                // Restore travel (before the NaN messes it up) and skip the point.
                                travel = travelStart;
                                if (lastCartesian.HasValue && !HasNaN(leftCartesian))
                                {
                                    // Fill the rest of the last segment (the longest before the NaN) with the NaN.
                                    segmentLength = GetPixelDistance(
                                        leftCartesian,
                                        lastCartesian.Value,
                                        rawToRadians,
                                        screenSize);
                                }
                            }
                            else
                            {
                                // A null segmentLength makes this lifted comparison false. The
                                // branch therefore runs only on the first finite segment after a
                                // NaN gap longer than one pattern.
                                if (segmentLength > patternLength)
                                {
                                    // The segment was a break segment of NaN that is over the block range.
                                    // Fill the rest of the last segment (the longest before the NaN) with the broken line.
                                    travel = travelStart;
                                    travelStart = 0.0f;
                                }
                                else if (DoesLineGoOffScreen(segment))
                                {
                                    // We are "drawing" off screen, don't accumulate visual travel.
                                    travel = travelStart;
                                }

                                lastCartesian = leftCartesian;
                                segmentLength = null;
                            }

                            // Each segment is emitted as a triple: the previous vertex, the
                            // current vertex, then dash travel at its start and end.
                            info.Add(rightRaw);
                            info.Add(leftRaw);
                            info.Add(travelStart, travel);
                        }

                        rightCartesian = leftCartesian;
                        rightRaw = leftRaw;
                    }
                }

                i = e;
            }
            while (info.CullLocations.HasNext);

            info.EndSingleDraw(PrimitiveTopology.TriangleList, info.ShaderManager.PatternedLineShaders,
                lineVariables, info.Stroke);
        }

        private static bool HasNaN(Vector2 lastCartesian)
        {
            return float.IsNaN(lastCartesian.X) || float.IsNaN(lastCartesian.Y);
        }

        private static float GetPixelDistance(
            Vector2 leftRaw,
            Vector2 rightRaw,
            Vector2 inverseRangeSpans,
            Vector2 screen)
        {
            // Scales the raw delta per axis to screen pixels and takes the Euclidean length. For
            // example, delta (0.5, 0) with inverse spans (0.1, 1) on an 800-wide screen gives 0.05
            // × 800 = 40.
            return ((leftRaw - rightRaw) * inverseRangeSpans * screen).Length();
        }

        private static bool DoesLineGoOffScreen(
            float segmentLength)
        {
            // Segments longer than 6144 pixels count as off screen and do not advance dash travel.
            return segmentLength > 6144f;
        }

        private static Vector2 RadialToCartesian(double xRadial, double yRadial, double xRawToRadians)
        {
            // theta is the X value in radians and Y is the radius. For example, with an X span of
            // 360 and X = 90, theta is π/2 and the result is (0, radius).
            var theta = xRadial * xRawToRadians;
            var y = Math.Sin(theta);
            var x = Math.Cos(theta) * yRadial;
            var y2 = y * yRadial;
            return new Vector2((float)x, (float)y2);
        }

        private static void StartDrawThinOrThickLinesCore(ProcessPlotDataInfo info)
        {
            // The capacity is one vertex per value plus one NaN per run separator.
            info.BeginSingleDraw(info.ValueCount + info.CullLocations.Count);
            var pointCountBeforeNaN = 0;
            do
            {
                var numElements = info.CullLocations.Next();
                // A run of fewer than two points cannot form a segment and is skipped, though
                // pointCountBeforeNaN still advances to its end.
                if (numElements - pointCountBeforeNaN >= 2)
                {
                    if (pointCountBeforeNaN > 0)
                    {
                        // Stitched linestrips just add NaN.
                        info.AddNaN();
                    }

                    for (var i2 = pointCountBeforeNaN; i2 < numElements; i2++)
                    {
                        info.AddWithOffset(i2);
                    }
                }

                pointCountBeforeNaN = numElements;
            }
            while (info.CullLocations.HasNext);
        }

        /// <summary>
        ///     Draws a filled representation of data in <paramref name="info" />. This must be called in such a manner as to
        ///     properly alternate <see cref="ProcessPlotDataInfo.AddWithOffset" /> calls from
        ///     <param name="yBaselineUnoffset"> to the filled portion.
        ///         For example:
        ///         <para>
        ///             info.AddWithOffset(i);
        ///         </para>
        ///         <para>
        ///             info.AddWithOffset(i, value); //where value is the "fill to" value.
        ///         </para>
        ///     </param>
        /// </summary>
        public static void DrawFilledAreaCore(
            ProcessPlotDataInfo info,
            double? yBaselineUnoffset)
        {
            // The data arrays are read as X at 0, Y at 1, baseline Y at 2 and baseline X at 3.
            var xData = info.Data.Array[0];
            var yData = info.Data.Array[1];
            var baselineYData = info.Data.Array[2];
            var baselineXData = info.Data.Array[3];
            var rangeData = info.RangeData;
            var valueCount = info.ValueCount;
            // The first run end is fetched before the loop. Whenever i reaches it, a NaN breaks
            // the strip and the next end is fetched.
            var nextCullLocation = info.CullLocations.Next();
            // A constant baseline replaces the per-point baseline Y data; null falls back to array
            // 2.
            double? offsetBaseline = yBaselineUnoffset.HasValue ? rangeData.Y.Offset(yBaselineUnoffset.Value) : default(double?);
            // Each value adds a line vertex and a baseline vertex plus up to two crossover
            // vertices, hence four per value, plus one NaN per cull location.
            info.BeginSingleDraw(valueCount * 4 + info.CullLocations.Count);
            Point lastLinePoint = default(Point);
            Point lastBaselinePoint = default(Point);
            var segmentStart = 0;
            for (var i = 0; i < valueCount; i++)
            {
                if (i == nextCullLocation)
                {
                    info.AddNaN();
                    segmentStart = i;
                    nextCullLocation = info.CullLocations.Next();
                }

                var linePoint = new Point(rangeData.X.Offset(xData.Array[i]), rangeData.Y.Offset(yData.Array[i]));
                var baselineX = rangeData.X.Offset(baselineXData.Array[i]);
                var baselineY = offsetBaseline ?? rangeData.Y.Offset(baselineYData.Array[i]);
                var baselinePoint = new Point(baselineX, baselineY);
                // A NaN in either point breaks the strip and moves segmentStart past i, so the
                // next point does not look back across the gap.
                if (linePoint.HasNaN() || baselinePoint.HasNaN())
                {
                    info.AddNaN();
                    segmentStart = i + 1;
                    continue;
                }

                // When the line crosses the baseline between consecutive points, the crossing is
                // added twice, so the strip narrows to zero width there.
                if (i > segmentStart && TryGetCrossover(lastLinePoint, linePoint, lastBaselinePoint, baselinePoint, out var crossover))
                {
                    info.Add(crossover);
                    info.Add(crossover);
                }

                // Line and baseline vertices alternate, so each pair forms two strip triangles
                // with the previous pair.
                info.Add(linePoint);
                info.Add(baselinePoint);
                lastLinePoint = linePoint;
                lastBaselinePoint = baselinePoint;
            }

            info.EndSingleDraw(PrimitiveTopology.TriangleStrip, info.ShaderManager.NoGeometryShaders,
                info.GetVariables(1), info.Fill);
        }

        public static void DrawConvexAreaCore(
            ProcessPlotDataInfo info,
            ShaderGroup noGeometryShaders,
            ShaderGroupVariables variables)
        {
            info.BeginSingleDraw(info.ValueCount + info.CullLocations.Count);
            var segmentStart = 0;
            do
            {
                var segmentEnd = info.CullLocations.Next();
                // A convex area needs at least three points; shorter runs are skipped.
                if (segmentEnd - segmentStart >= 3)
                {
                    if (segmentStart > 0)
                    {
                        info.AddNaN();
                    }

                    // Indices are taken alternately from both ends. For example, run 0..4 gives 0,
                    // 4, 1, 3, 2, a zigzag order that a triangle strip can fill across a convex
                    // outline.
                    var takeFromStart = true;
                    var low = segmentStart;
                    var high = segmentEnd - 1;
                    while (low <= high)
                    {
                        var index = takeFromStart ? low++ : high--;
                        takeFromStart = !takeFromStart;
                        info.Add(index);
                    }
                }

                segmentStart = segmentEnd;
            }
            while (info.CullLocations.HasNext);

            info.EndSingleDraw(PrimitiveTopology.TriangleStrip, noGeometryShaders, variables, info.Fill);
        }

        internal static bool TryGetCrossover(Point line1, Point line2, Point baseline1, Point baseline2,
            out Point crossover)
        {
            // First tries point pairs that share X. If that fails, it swaps X and Y so pairs that
            // share Y go through the same code, then swaps the result back.
            if (TryGetCrossoverCore(line1, line2, baseline1, baseline2, out crossover))
            {
                return true;
            }

            if (TryGetCrossoverCore(
                line1.SwapXY(),
                line2.SwapXY(),
                baseline1.SwapXY(),
                baseline2.SwapXY(),
                out crossover))
            {
                crossover = crossover.SwapXY();
                return true;
            }

            crossover = default;
            return false;
        }

        private static bool TryGetCrossoverCore(
            Point line1,
            Point line2,
            Point baseline1,
            Point baseline2,
            out Point crossover)
        {
            // Applies only when each line point has the same X as its baseline point; otherwise no
            // crossover is reported.
            if (baseline1.X == line1.X && baseline2.X == line2.X)
            {
                var difference1 = line1.Y - baseline1.Y;
                var difference2 = line2.Y - baseline2.Y;
                // The signs must strictly differ, so a zero difference at either end is not a
                // crossing.
                if ((difference1 < 0.0 && 0.0 < difference2) || (0.0 < difference1 && difference2 < 0.0))
                {
                    // An infinite difference has no finite interpolation, so the crossover snaps
                    // to an end point: baseline2 when line1.Y is the infinite value, else line2.
                    if (double.IsInfinity(difference1))
                    {
                        crossover = double.IsInfinity(line1.Y)
                            ? baseline2
                            : line2;
                        return true;
                    }

                    if (double.IsInfinity(difference2))
                    {
                        crossover = double.IsInfinity(line2.Y)
                            ? baseline1
                            : line1;
                        return true;
                    }

                    // Interpolates linearly to where the difference is zero. For example, a line
                    // from (0,2) to (4,−2) over baseline y = 0 gives fraction 2/4 = 0.5 and
                    // crossover (2, 0).
                    var fraction = difference1 / (difference1 - difference2);
                    var deltaX = (line2.X - line1.X) * fraction;
                    var deltaY = (line2.Y - line1.Y) * fraction;
                    var vector = new System.Windows.Vector(deltaX, deltaY);
                    crossover = line1 + vector;
                    // Returns false if the interpolation still produced NaN, with crossover left
                    // at that NaN point.
                    return !crossover.HasNaN();
                }
            }

            crossover = default;
            return false;
        }

        public static void DrawRectanglesCore(
            ProcessPlotDataInfo info,
            int color,
            int left,
            int top,
            int width,
            int height)
        {
            float screenWidth = info.Screen.Width;
            float screenHeight = info.Screen.Height;
            // Converts pixel edges to 0..1 fractions with Y flipped so that 1 is the top. For
            // example, top 50 and height 20 on a 200-pixel screen give y0 0.75 and y1 0.65.
            var x0 = left / screenWidth;
            var x1 = (left + width) / screenWidth;
            var y0 = 1f - top / screenHeight;
            var y1 = 1f - (top + height) / screenHeight;

            info.BeginSingleDraw(4);
            // The order top-left, top-right, bottom-left, bottom-right lets a four-vertex strip
            // cover the rectangle with two triangles.
            info.Add(x0, y0);
            info.Add(x1, y0);
            info.Add(x0, y1);
            info.Add(x1, y1);
            info.EndSingleDraw(
                PrimitiveTopology.TriangleStrip,
                info.ShaderManager.NoGeometryShaders,
                info.GetVariables(1),
                new PhosphorColorInfo(color));
        }

        public static void DrawIntensityUniformTextureCore(
            ProcessPlotDataInfo info,
            object? dataTextureKey,
            Type pixelValuesType,
            HardwareIntensityRect bounds,
            int stride,
            RangeData colorRangeData,
            bool colorCacheInvalidated)
        {
            var zData = info.ZData;
            // Integer division, so a trailing partial row of samples is dropped.
            var rowCount = zData.Count / stride;
            // The texture under dataTextureKey is reused unless the predicate finds it narrower
            // than stride or shorter than rowCount; in that case the factory creates one of the
            // needed size.
            var dataTextureSetter = info.GetOrCreateTextureVariableSetter(
                dataTextureKey,
                setter =>
                    stride > setter.Texture.TextureWidth
                    || rowCount > setter.Texture.TextureHeight,
                device => new Texture2DVariableSetter(CpuWritableShaderTextureBase.CreateDataTexture(
                    pixelValuesType,
                    LocalizationHelpers.NotLocalized("intensity data"),
                    device,
                    stride,
                    rowCount)));

            var intensityData = (CpuWritableShaderTextureBase)dataTextureSetter.Texture;
            intensityData.TryWrite(info.DeviceContext, zData, stride, colorRangeData.RangeAdjustment);

            var colorLookupSetter = info.GetOrCreateTexture1DVariableSetter(
                "intensity color ramp",
                info.ColorRamp,
                colorCacheInvalidated);

            var dataSizeSetter = GetIntensityDataSizeSetter(intensityData);
            var valuesPerPixelSetter = GetIntensityValuesPerPixel(info.Screen, bounds, intensityData);

            var vars = info.GetVariables(0);
            vars.VertexVariables.Add(dataSizeSetter);
            vars.PixelVariables.Add(colorRangeData.Minimum);
            vars.PixelVariables.Add(colorRangeData.InverseRangeSpan);
            vars.PixelVariables.Add(dataSizeSetter);
            vars.PixelVariables.Add(valuesPerPixelSetter);
            vars.PixelTextures.Add(colorLookupSetter);
            vars.PixelTextures.Add(dataTextureSetter);
            vars.PixelSamplers.Add(info.Samplers.ColorRamps);

            // The quad corners use the same strip order as DrawRectanglesCore.
            info.BeginSingleDraw(4);
            info.Add(bounds.TopLeft);
            info.Add(bounds.TopRight);
            info.Add(bounds.BottomLeft);
            info.Add(bounds.BottomRight);
            var shaderGroup = info.ShaderManager.GetIntensityShaders(intensityData.DataType);
            info.EndSingleDraw(
                PrimitiveTopology.TriangleStrip,
                shaderGroup,
                vars);
        }

        internal static bool TryGetIntensityColorRangeData(IColorScale colorScale, object context,
            out RangeData colorRangeData)
        {
            colorRangeData = RangeData.Invalid;
            // A null context uses the relative mapper. Otherwise the scale's mapper is unwrapped,
            // and a mapper that is not an IRangeDataMapper becomes null, fails the linear check
            // and leaves the result Invalid.
            IRangeDataMapper dataMapper = context == null
                ? (IRangeDataMapper)RelativeDataMapper.Instance
                : colorScale.GetDataMapper(context).Unwrap() as IRangeDataMapper;
            if (dataMapper is ILinearDataMapper)
            {
                // The expression only identifies the generic method; Make rebinds it to the
                // mapper's DataType. A null result from Make also leaves the range Invalid.
                _getIntensityColorRangeDataMaker ??= GenericMemberUtility.CreateMethodMaker<IRangeDataMapper, RangeData>(
                    () => GetIntensityColorRangeData<double>(null));

                var maker = _getIntensityColorRangeDataMaker.Make(dataMapper.DataType);
                colorRangeData = maker != null ? maker(dataMapper) : RangeData.Invalid;
            }

            return colorRangeData.IsValid;
        }

        /// <devdoc>
        ///     This method is bound genericly by concrete data mapper type.
        /// </devdoc>
        private static RangeData GetIntensityColorRangeData<T>(IRangeDataMapper<T>? colorMapper)
        {
            var result = colorMapper != null ? RangeData.Create((IRangeDataMapper)colorMapper, (Unit)null, 8192.0) : RangeData.Invalid;
            // A range whose minimum is infinite is returned as Invalid.
            return float.IsInfinity(result.Minimum) ? RangeData.Invalid : result;
        }

        internal static Vector2 GetIntensityDataSizeSetter(ICpuWritableShaderTexture data)
        {
            return new Vector2(data.DataWidth, data.DataHeight);
        }

        internal static Vector2 GetIntensityValuesPerPixel(Int32Size screen, HardwareIntensityRect bounds,
            ICpuWritableShaderTexture data)
        {
            // Each ratio is clamped to at least 1.
            var widthRatio = Math.Max(1.0, data.DataWidth / (bounds.Height * 0.5 * screen.Height));
            var heightRatio = Math.Max(1.0, data.DataHeight / (bounds.Width * 0.5 * screen.Width));
            return new Vector2((float)widthRatio, (float)heightRatio);
        }

        public static void DrawBarsCore(
            ProcessPlotDataInfo info,
            double baselineConstant,
            double barWidth,
            RelativeInterval relativeInterval)
        {
            // Example: barWidth 0.8 with intervals 0.5 and 0.5 gives 0.8. The result is then
            // raised to at least one pixel's width, 1/Screen.Width.
            var updateWidth = (float)(barWidth
                * (relativeInterval.LowerInterval + relativeInterval.UpperInterval));

            var minThickness = 1.0f / info.Screen.Width;
            var width = Math.Max(updateWidth, minThickness);

            // Draw.
            var xData = info.Data.Array[0];
            var yData = info.Data.Array[1];
            var numElements = info.ValueCount;
            // Two vertices per bar, the data point and its foot on the baseline. LineList makes
            // each pair a separate segment for the bar shaders, which receive the width as a
            // geometry variable.
            info.BeginSingleDraw(numElements * 2);
            var offset = info.RangeData.Y.Offset(baselineConstant);
            for (var i = 0; i < numElements; i++)
            {
                var x = info.RangeData.X.Offset(xData.Array[i]);
                var y = info.RangeData.Y.Offset(yData.Array[i]);
                info.Add(x, y);
                info.Add(x, offset);
            }

            var vars = info.GetVariables(1);
            vars.GeometryVariables.Add(width);

            info.EndSingleDraw(PrimitiveTopology.LineList, info.ShaderManager.BarShaders, vars, info.Fill);
        }

        public static void DrawShapesCore(ProcessPlotDataInfo info)
        {
            var numElements = info.ValueCount;
            info.BeginSingleDraw(numElements);

            // One vertex per value, drawn as a point list with the shape texture and both the
            // stroke and fill colors.
            for (var i = 0; i < numElements; i++)
            {
                info.AddWithOffset(i);
            }

            var textureSetter = info.GetOrCreatePointTextureVariableSetter("shape texture");

            var vars = info.GetVariables(2);

            vars.GeometryVariables.Add(info.HalfPointSize);
            vars.PixelTextures.Add(textureSetter!);
            vars.PixelSamplers.Add(info.Samplers.GetPoint(info.IsAntiAliased));

            info.EndSingleDraw(
                PrimitiveTopology.PointList,
                info.ShaderManager.PointChannelShaders,
                vars,
                info.Stroke,
                info.Fill);
        }

        public static void DrawValueParts(ProcessPlotDataInfo info, List<DrawValueVirtualizer.PixelInfo> pixelInfos,
            Int32Size allElementsSize, Point relativePosition, PointAlignment alignment, Vector offset)
        {
            // The whole block of elements is positioned first, then the elements are placed left
            // to right from its rounded left edge.
            var pointOnBitmap = alignment.PositionOnBitmap((Size)info.Screen, (Size)allElementsSize, relativePosition, offset.X,
                offset.Y);
            var x = (float)Math.Round(pointOnBitmap.X) / info.Screen.Width;
            // Y is the block's vertical center, flipped so that 1 is the top of the screen.
            var y = 1f - (float)(Math.Round(pointOnBitmap.Y) + 0.5 * allElementsSize.Height) / info.Screen.Height;
            foreach (var pixelInfo in pixelInfos)
            {
                var halfWidth = 0.5f * pixelInfo.ElementSize.Width / info.Screen.Width;
                // Advancing by half a width before and after each element puts its center at x.
                // For example, widths of 10 then 6 pixels give centers at 5 and 13.
                x += halfWidth;
                // Whitespace elements only take up space; every other element is its own one-point
                // draw with its own texture.
                if (!pixelInfo.IsWhiteSpace)
                {
                    var vars = info.GetVariables(0);
                    vars.GeometryVariables.Add(info.GetHalfTextureSize(pixelInfo.ElementSize));
                    var textureSetter = info.GetOrCreatePointTextureVariableSetter(pixelInfo.StringValue,
                        pixelInfo.Pixels, pixelInfo.ElementSize, !pixelInfo.IsCacheHit);
                    vars.PixelTextures.Add(textureSetter);
                    vars.PixelSamplers.Add(info.Samplers.GetPoint(info.IsAntiAliased));
                    info.BeginSingleDraw(1);
                    info.Add(x, y);
                    info.EndSingleDraw(PrimitiveTopology.PointList, info.ShaderManager.PointSampleShaders, vars);
                }

                x += halfWidth;
            }
        }
    }
}
