/*
 * Holds one plot's copied data and drawing settings from an update call until a later render call.
 * Every update entry point first resets the previous state through ClearPreviousValues. It then
 * either checks the options and copies the X/Y buffers (TryUpdate), stores only a range and a
 * callback (UpdateBasicDrawCall), or copies a Z buffer and a color ramp (UpdateIntensity).
 * RenderPlotData later passes a ProcessPlotDataInfo view of this object to the stored callback,
 * which reads Data, Stroke, Fill, DashInfo, the texture and the cull locations. A TryUpdate that
 * returns early leaves RangeData invalid, so CanRender reads false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Direct3D.Shaders.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using Int32Size = NationalInstruments.Controls.Internal.Int32Size;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal sealed class PlotRenderInfo
    {
		public PlotRenderInfo()
		{
			// Fills every slot of Data's initial capacity of two with an empty array, so X and Y
			// arrays exist before the first copy.
			for (int i = 0; i < Data.Capacity; ++i)
			{
				Data.Array[i] = new ResizableArray<double>(0);
			}
		}

        /// <summary>Updates the render info from the plot data and returns whether it can be rendered.</summary>		
        public UpdateResult TryUpdate(PlotRenderInfoArgs args, System.Action<ProcessPlotDataInfo> processPlotData, PlotData plotData, 
                                      [CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
        {
			// Builds the range from the first two data mappers and the unit of the first data set.
			var data0 = plotData.DataMappers[0];
			var data1 = plotData.DataMappers[1];
	        var rangeData = RangeDataPair.Create(data0, data1, plotData.Data[0].Unit);
			var values = new Buffer<double>[plotData.Data.Count];
	        for (int i = 0; i < values.Length; i++)
	        {
		        // A data buffer of a non-double element type casts to null, and IsValid then
		        // rejects the whole update as InvalidRangeOrData.
		        values[i] = plotData.Data[i] as Buffer<double>;
	        }
	        return TryUpdate(args, processPlotData, rangeData, values, caller, line);
        }

		/// <summary>Updates the render info from the provided data, caching if possible.</summary>
		public void Update(PlotRenderInfoArgs args, System.Action<ProcessPlotDataInfo> processPlotData,
							RangeDataPair rangeData, Buffer<double> xValues, Buffer<double> yValues,
							[CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
		{
			// Wraps the pair so index 0 is X and index 1 is Y, the layout ProcessPlotDataInfo
			// reads.
			Update(args, processPlotData, rangeData, new[] { xValues, yValues }, caller, line);
		}

		/// <summary>Updates the render info from the provided data, caching if possible.</summary>
		public void Update(PlotRenderInfoArgs args, System.Action<ProcessPlotDataInfo> processPlotData,
							RangeDataPair rangeData, Buffer<double>[] values,
							[CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
		{
			// The UpdateResult is discarded; callers that need to know why nothing is drawn use
			// TryUpdate.
			TryUpdate(args, processPlotData, rangeData, values, caller, line);
		}

		/// <summary>Updates the render info from the provided data and returns whether it can be rendered.</summary>
		public UpdateResult TryUpdate(PlotRenderInfoArgs args, System.Action<ProcessPlotDataInfo> processPlotData,
										RangeDataPair rangeData, Buffer<double>[] values,
										[CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
		{
			// The reset runs before any check, so a rejected update leaves no stale data or
			// styling behind and RangeData stays invalid.
			ClearPreviousValues(caller, line);

			// Void at the start means rendering won't do anything.
			if (!rangeData.IsValid || !IsValid(values))
				return UpdateResult.InvalidRangeOrData;
			// Ignored covers two cases: too few points in the first buffer (for example 1 point
			// when MinimumValues is 2), or options under which neither stroke nor fill would be
			// visible. ValidateAndSet may already have set some styling by then.
			if (values[0].Size < args.MinimumValues || !ValidateAndSet(args))
				return UpdateResult.Ignored;

			// RangeData is assigned only after every check passes, so on this path CanRender is
			// true only for an Ok result.
			RangeData = rangeData;
			_processPlotData = processPlotData;
			CopyFrom(values);

			if (args.UseCullLocations)
			{
				// Cull locations are indexed over the point count of the first buffer; without
				// UseCullLocations they stay empty from the reset.
				CullLocations = new ListIndexer<int>(values.GetCullLocations(), values[0].Size);
			}
			return UpdateResult.Ok;
		}

		/// <summary>Whether the graph can be rendered.</summary>
		public bool CanRender => RangeData.IsValid;

		/// <summary>The color ramp used to paint data, if any.</summary>
		public int[] ColorRamp { get; private set; } = Default<int>.EmptyArray;

		/// <summary>The data for each dimension.</summary>
		public ResizableArray<ResizableArray<double>> Data { get; } = new ResizableArray<ResizableArray<double>>(2);

		public ListIndexer<int> CullLocations { get; private set; }

		/// <summary>The dash pattern currently in effect.</summary>
		public LinePatternInfos.Value DashInfo { get; private set; }

		/// <summary>The fill color in effect.</summary>
		public PhosphorColorInfo Fill { get; private set; }

		/// <summary>The range data in effect.  RangeData.IsValid should be true before showing any output.</summary>
		public RangeDataPair RangeData { get; private set; }

		/// <summary>The stroke color in effect.</summary>
		public PhosphorColorInfo Stroke { get; private set; }

		/// <summary>The pixels for the current shape, if any.</summary>
		public int[] TexturePixels { get; private set; }

		/// <summary>
		/// Filled through the out parameter of GetPointColorChannelTexture and zeroed by each
		/// reset.
		/// </summary>
		public Int32Size TextureSize => _textureSize;

		/// <summary>The thickness for segments.</summary>
		public float Thickness { get; private set; }

		/// <summary>The color overrides for hit testing.</summary>
		public PhosphorColorInfo? HitTestColorOverride { get; set; }

		/// <summary>
		/// Reads slot 0 directly, so it works after Data.Clear; the reset clears each inner array
		/// first, so it reads zero until new values are copied.
		/// </summary>
		public int ValueCount => Data.Array[0].Count;

		/// <summary>
		/// ClearPreviousValues does not reset this, so it keeps the value from the last update that
		/// used the LineJoin option.
		/// </summary>
		public PenLineJoin? LineJoin { get; private set; }

		#region ... intensity and update...


		/// <summary>Clears the data from a previous update operation.</summary>
		private void ClearPreviousValues(string caller, int line)
		{
			// Inner arrays are cleared before Count drops to zero, because the foreach only visits
			// the first Count items. Their storage is kept for reuse.
			foreach (var item in Data)
			{
				item.Clear();
			}
			Data.Clear();
			DashInfo = LinePatternInfos.Value.Empty;
			CullLocations = ListIndexer<int>.Empty;
			Fill = PhosphorColorInfo.None;
			RangeData = RangeDataPair.Invalid;
			Stroke = PhosphorColorInfo.None;
			TexturePixels = null;
			_textureSize = new Int32Size();
			// NaN marks "not set". ValidateAndSet assigns a number only when a stroke option
			// applies.
			Thickness = float.NaN;
		}

		/// <summary>Updates the plot render info.</summary>
		public void UpdateBasicDrawCall(System.Action<ProcessPlotDataInfo> processPlotData,
										RangeDataPair rangeData,
										[CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
		{
			ClearPreviousValues(caller, line);

			// No buffers are copied; the callback draws using only the range.
			_processPlotData = processPlotData;
			RangeData = rangeData;
		}

		public void UpdateIntensity(System.Action<ProcessPlotDataInfo> processPlotData,
									IBuffer zBuffer, int[] colorRamp,
									[CallerMemberName] string caller = null, [CallerLineNumber] int line = -1)
		{
			ClearPreviousValues(caller, line);
			// Intensity data is drawn against the relative range instead of a range from data
			// mappers.
			RangeData = RangeDataPair.Relative;

			_processPlotData = processPlotData;
			// Reuses the existing ZData array when its element type matches the buffer's type.
			ZData = CopyBuffer(zBuffer, ZData);
			// The array is reallocated only when the length changes, and the ramp is always
			// copied, so later edits to the caller's array do not reach this one.
			if (ColorRamp.Length != colorRamp.Length)
			{
				ColorRamp = new int[colorRamp.Length];
			}
			colorRamp.CopyTo(ColorRamp, 0);
		}

		private static IResizableArray CopyBuffer(IBuffer buffer, IResizableArray array)
		{
			// The maker is built once and shared by all instances; the lambda only identifies the
			// generic method, which is then closed over each buffer's runtime DataType.
			_copyBufferMaker = _copyBufferMaker ?? GenericMemberUtility.CreateMethodMaker<IBuffer, IResizableArray, IResizableArray>(() => CopyBuffer<double>(null, null));
			return _copyBufferMaker.Make(buffer.DataType)?.Invoke(buffer, array);
		}

		private static ResizableArray<T> CopyBuffer<T>(Buffer<T> buffer, IResizableArray arrayUncast)
		{
			// A previous array of another element type is replaced by a new one.
			var array = arrayUncast as ResizableArray<T> ?? new ResizableArray<T>(0);
			array.CopyFrom(buffer);
			return array;
		}

		public IResizableArray ZData { get; private set; } = new ResizableArray<double>(0);

		/// <summary>Sets the stroke, fill, dash and point texture from the options, and returns whether anything will be drawn.</summary>
		private bool ValidateAndSet(PlotRenderInfoArgs args)
		{
			var options = args.Options;
			var usedOptions = args.UsedOptions;
			var phosphorEffect = args.PhosphorEffect;

			// Tracks whether the stroke will be visible. It starts true, so with no stroke flag at
			// all the thickness, dash and join steps still run.
			bool notInvalidated = true;

			if (usedOptions.HasFlag(UsedOptions.Stroke))
			{
				// Stroke takes precedence when both Stroke and StrokeFromFill are set.
				Stroke = options.GetStrokeInfo(phosphorEffect);
				bool hasAlpha = Stroke.HasAlpha;
				notInvalidated &= hasAlpha;
			}
			else if (usedOptions.HasFlag(UsedOptions.StrokeFromFill))
			{
				Stroke = options.GetFillInfo(phosphorEffect);
				bool hasAlpha = Stroke.HasAlpha;
				// A stroke borrowed from a visible fill gets thickness 1. A transparent fill gives
				// thickness 0 and skips the thickness, dash and join steps.
				Thickness = (hasAlpha ? 1 : 0);
				notInvalidated &= hasAlpha;
			}

			if (usedOptions.HasFlag(UsedOptions.Thickness) && notInvalidated)
			{
                // Replaces the default of 1 from StrokeFromFill; a thickness of 0 or less marks
                // the stroke invisible.
                Thickness = (float)options.StrokeThickness;
                notInvalidated &= Thickness > 0;
			}

            if (usedOptions.HasFlag(UsedOptions.DashArray) && notInvalidated)
            {
                var dashArray = options.StrokeDashArray;
                // A null or empty dash array leaves DashInfo at Empty, which is a solid line.
                if (dashArray?.Count > 0)
                {
                    DashInfo = args.LinePatternInfos.Get(dashArray);
				}
			}

			if (usedOptions.HasFlag(UsedOptions.LineJoin) && notInvalidated)
			{
				LineJoin = options.StrokeLineJoin;
			}

			// Fill counts as visible only when the Fill flag is used and its color has alpha.
			var notInvalidatedFull = false;
			if (usedOptions.HasFlag(UsedOptions.Fill))
			{
				Fill = options.GetFillInfo(phosphorEffect);
				notInvalidatedFull = Fill.HasAlpha;
			}

			// Visible if either the stroke or the fill is. For example, Stroke with alpha but
			// thickness 0 and no Fill flag gives false, so TryUpdate returns Ignored.
			var notInvalidatedFull2 = notInvalidated | notInvalidatedFull;
			if (usedOptions.HasFlag(UsedOptions.PointShape) && notInvalidatedFull2)
			{
				// The point texture is built only when something will be drawn.
				TexturePixels = options.GetPointColorChannelTexture(args.Shape, args.ShapeScreenSize,
																	args.IsAntiAliased, phosphorEffect, out _textureSize);
			}
			return notInvalidatedFull2;
		}

		#endregion ... intensity and update...

		#region ... rendering ...

		private static bool IsValid(Buffer<double>[] values)
		{
			// Invalidate everything if any of the data is missing.
			bool isValid = values.Length > 0;
			// An empty array is invalid, and the loop stops at the first null buffer.
			for (int i = 0; isValid && i < values.Length; ++i)
			{
				isValid = values[i] != null;
			}
			return isValid;
		}

		/// <summary>Copies the provided values into Data.</summary>
		private void CopyFrom(Buffer<double>[] values)
		{
			// Data grows to one slot per buffer. Slots past the two made in the constructor are
			// created here the first time they are needed.
			Data.Count = values.Length;
			for (int i = 0; i < Data.Count; ++i)
			{
				if (Data.Array[i] == null)
				{
					Data.Array[i] = new ResizableArray<double>(0);
				}
				Data.Array[i].CopyFrom(values[i]);
			}
		}

		/// <summary>
		/// Renders the plot data from the most recent update.
		/// </summary>
		public void RenderPlotData(RenderProcessor renderProcessor, DrawHelper helper)
		{
			// Nothing is rendered if no update has stored a callback yet.
			if (_processPlotData != null)
			{
				var data = new ProcessPlotDataInfo(this, renderProcessor, helper);
				// The hit-test color override applies only while the callback runs and is removed
				// when the using scope ends.
				using (helper.SetHitTestColorOverride(HitTestColorOverride))
				{
					_processPlotData(data);
				}
			}
		}

		#endregion ... rendering ...

		#region Instance Variables

        /// <summary>
        /// The reset does not clear this field; only an update that reaches its assignment replaces
        /// it.
        /// </summary>
        private System.Action<ProcessPlotDataInfo> _processPlotData;
		private Int32Size _textureSize;
		/// <summary>
		/// Static cache shared by all instances for CopyBuffer's per-type delegates.
		/// </summary>
		private static IGenericMaker<Func<IBuffer, IResizableArray, IResizableArray>> _copyBufferMaker;

		#endregion Instance Variables

		/// <summary>
		/// Values rise from no output (0) through skipped (1) to usable (2).
		/// </summary>
		public enum UpdateResult
		{
			InvalidRangeOrData = 0,
			Ignored = 1,
			Ok = 2,
		}
	}
}
