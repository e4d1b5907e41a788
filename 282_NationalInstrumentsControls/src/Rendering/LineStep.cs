using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using Buffer = NationalInstruments.DataInfrastructure.Buffer<double>;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Defines a way to draw a line plot.
	/// </summary>
	[global::System.ComponentModel.TypeConverter(typeof(global::NationalInstruments.Controls.Converters.EnumObjectConverter<global::NationalInstruments.Controls.Rendering.LineStep>))]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
	public abstract class LineStep : global::NationalInstruments.EnumObject
	{
		
		/*<GENERATED IncludeInDesigner="Always">*/
		/// <summary>
		/// No line step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep None
		{
			get { return NoneImpl.Instance; }
		}
		
		/// <summary>
		/// Decimation aware line step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep DecimationAware
		{
			get { return DecimationAwareImpl.Instance; }
		}
		
		/// <summary>
		/// Centered horizontal step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep CenteredHorizontalStep
		{
			get { return CenteredHorizontalStepImpl.Instance; }
		}
		
		/// <summary>
		/// Centered vertical line step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep CenteredVerticalStep
		{
			get { return CenteredVerticalStepImpl.Instance; }
		}
		
		/// <summary>
		/// Horizontal step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep HorizontalStep
		{
			get { return HorizontalStepImpl.Instance; }
		}
		
		/// <summary>
		/// Vertical step.
		/// </summary>
		public static global::NationalInstruments.Controls.Rendering.LineStep VerticalStep
		{
			get { return VerticalStepImpl.Instance; }
		}
		
		/// <summary>
		/// Gets the type of enumeration value.
		/// </summary>
		public sealed override Type UnderlyingType
		{
			get { return typeof(LineStep); }
		}
		/*</GENERATED>*/

		/// <summary>
		/// Draws line(s) using the specified options and buffers.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="options">Options in the collection correspond to drawing options.</param>
		/// <param name="data">
		/// Coordinates of the points.
		/// The arrays repeat 0 through size - 1 where size is the number of points.
		/// </param>
		/// <exception cref="global::System.ArgumentNullException">
		/// <paramref name="target"/> is a null reference (Nothing in Visual Basic).<br/>
		/// -or-<br/>
		/// <paramref name="options"/> is a null reference (Nothing in Visual Basic).<br/>
		/// -or-<br/>
		/// <paramref name="data"/> is a null reference (Nothing in Visual Basic).<br/></exception>
		/// <exception cref="global::System.ArgumentException">
		/// <paramref name="data"/> must contain at least two dimensions.<br/>
		/// -or-<br/>
		/// <paramref name="target"/> must not be disposed.<br/>
		/// -or-<br/>
		/// <paramref name="options"/> contains options not supported by the target. Verify that target.IsOptionSupported(option) returns true for all options in the options collection.
		/// </exception>
		public void Render(IRenderTarget target, RenderTargetOptions options, RelativeDataCollection data)
		{
			DalneLix.NotNull(DalneLix.GuardParam(target, nameof(target)));
			DalneLix.NotNull(DalneLix.GuardParam(options, nameof(options)));
			// The first two buffers are used as x and y, so fewer than two throws before any step
			// reads them.
			DalneLix.NotNull(DalneLix.GuardParam(data, nameof(data)))
				.Satisfies(data.Count >= 2, "Data must contain at least two dimensions.");
			RenderCore(target, options, data);
		}

		/// <summary>
		/// Renders the data using the specified render target and options.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="options">Options in the collection correspond to drawing options.</param>
		/// <param name="data">
		/// Index data.
		/// Each index corresponds with the samples in the other buffer(s) in the data tcc.
		/// This buffer must have either <see cref="DataCategories.IndexesIncreasing"/> or <see cref="DataCategories.IndexesDecreasing"/>.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="target"/> is a null reference (Nothing in Visual Basic).<br/>
		/// -or-<br/>
		/// <paramref name="options"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <paramref name="data"/> must contain at least two dimensions.<br/>
		/// -or-<br/>
		/// <paramref name="data"/> must not be relative.<br/>
		/// -or-<br/>
		/// <paramref name="target"/> must not be disposed.<br/>
		/// -or-<br/>
		/// <paramref name="options"/> contains options not supported by the target. Verify that target.IsOptionSupported(option) returns true for all options in the options collection.
		/// </exception>
		public bool RenderRawData(IRawDataRenderTarget target, RenderTargetOptions options, PlotData data)
		{
			DalneLix.NotNull(DalneLix.GuardParam(target, nameof(target)));
			DalneLix.NotNull(DalneLix.GuardParam(options, nameof(options)));
			// Raw rendering needs at least x and y buffers and must receive absolute, not
			// relative, data.
			DalneLix.GuardParam(data, nameof(data))
				.Satisfies(data.Data.Count >= 2, "Data must contain at least two dimensions.")
				.Satisfies(!(data.Data is RelativeDataCollection), "Data cannot be relative data.");
			return RenderRawDataCore(target, options, data);
		}
		
		/// <summary>
		/// This class defines no render line step so rendering using the overload
		/// that takes the <see cref="PlotData"/> has no effect. Users should define
		/// a custom render line step inheriting from the LineStep class and override
		/// RenderRawDataCore to define a custom approach.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="options">Options in the collection correspond to drawing options.</param>
		/// <param name="data">
		/// Index data.
		/// Each index corresponds with the samples in the other buffer(s) in the data tcc.
		/// This buffer must have either <see cref="DataCategories.IndexesIncreasing"/> or <see cref="DataCategories.IndexesDecreasing"/>.
		/// </param>
		protected virtual bool RenderRawDataCore(IRawDataRenderTarget target, RenderTargetOptions options, PlotData data)
		{
			// False tells the caller the step cannot draw raw data, so it renders from relative
			// data instead.
			return false;
		}
		
		/// <summary>
		/// Draws line(s) using the specified options and buffers.
		/// </summary>
		/// <param name="options">Options in the collection correspond to drawing options.</param>
		/// <param name="data">
		/// Coordinates of the points.
		/// The buffers in this collection have two dimensions and they repeat 0 through size - 1 where size is the number of points.
		/// </param>
		protected abstract void RenderCore(IRenderTarget target, RenderTargetOptions options, RelativeDataCollection data);

		internal static double MinimumSafeDenseDataThicknessForTesting
		{
			get { return DecimationAwareImpl.MinimumSafeDenseDataThickness;}
		}
		
		/*<GENERATED IncludeInDesigner="Never">*/
		
		private sealed class NoneImpl : LineStep
		{
			public static readonly NoneImpl Instance = new NoneImpl();
			
			private NoneImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "None"; }
			}

			protected override void RenderCore(IRenderTarget target, RenderTargetOptions options, RelativeDataCollection data)
			{
				// Points are joined directly with straight segments, with no extra vertices.
				target.DrawLines(options, data[0], data[1]);
			}

			/// <summary>
			/// Renders the data using the specified render target and options.
			/// </summary>
			///<param name="target"></param>
			/// <param name="options">Options in the collection correspond to drawing options.</param>
			/// <param name="data">
			/// The number of indexes in the data buffer must correspond with the number of samples.
			/// Each index corresponds with the samples in the data buffer and the other buffers in the data tcc.
			/// This buffer must have either <see cref="DataCategories.IndexesIncreasing"/> or <see cref="DataCategories.IndexesDecreasing"/>.
			/// </param>
			protected override bool RenderRawDataCore(IRawDataRenderTarget target, RenderTargetOptions options, PlotData data)
			{
				target.DrawLines(options, data);
				return true;
			}
		}
		
		private sealed class DecimationAwareImpl : LineStep
		{
			public static readonly DecimationAwareImpl Instance = new DecimationAwareImpl();
			
			private DecimationAwareImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "DecimationAware"; }
			}

			protected override void RenderCore(IRenderTarget target, RenderTargetOptions options, RelativeDataCollection data)
			{
				var adjustedOptions = AdjustForVisualArtifacts(options, target, data);
				target.DrawLines(adjustedOptions, data[0], data[1]);
			}

			protected override bool RenderRawDataCore(IRawDataRenderTarget target, RenderTargetOptions options, PlotData data)
			{
				var adjustedOptions = AdjustForVisualArtifacts(options, target, data.Data);
				target.DrawLines(adjustedOptions, data);
				return true;
			}

			private static RenderTargetOptions AdjustForVisualArtifacts(RenderTargetOptions options, IRenderTarget target, IBufferCollection buffers)
			{
				// Options are returned unchanged unless thin lines over dense data would show
				// gaps.
				if (!HasVisualArtifacts(target, options, buffers)) return options;
				// Only the stroke thickness is raised to the minimum; every other option is kept.
				return options.Update(_minimumThicknessOption);
			}

			/// <summary>
			/// Make a supplmental change to the RenderTargetOptions. This prevents 
			/// visual artifacts in Charts and in SG03/JT antialiased rendering of 
			/// charts and graphs for very dense data (enough data to cause rounding 
			/// errors that shift adjacent points into the same pixel).
			/// </summary>
			/// <param name="options"></param>
			/// <param name="target"></param>
			/// <param name="buffers"></param>
			private static bool HasVisualArtifacts(IRenderTarget target, RenderTargetOptions options, IBufferCollection buffers)
			{
				// With no buffers there is no trait to inspect, so no adjustment is made.
				if (buffers.Count == 0) return false;
				// potential artifacts only occur in graphics that have a fine 
				// decimation in progress. when decimation is active, smaller
				// thicknesses are being used for drawing so that groups of 
				// overlapping points that have been culled appear as opaque.
				if (!(target is IRasterRenderTarget)) return false;
				// the risk to the user experience is if the render target is a software
				// graphics context and the context is antialiased. In that case, users
				// might not see opaque line (which visual artifacts like dropped columns)
				// to antialiasing. an alternative safe check is to only set thicker lines
				// if the context is antialiased.
				if (options.StrokeThickness >= MinimumSafeDenseDataThickness) return false;
				var buffer = buffers[0];
				// The first buffer is taken as x; adjustment needs linearly decimated data and
				// either an antialiased target or chart data.
				return MathUtility.HasBooleanTrait(buffer.Traits, BufferExtensions.DecimatedLinearDataTrait.Name) &&
					    (target.IsAntiAliased || IsChart(buffer)); 
			}
			
			private static bool IsChart(IBuffer xBuffer)
			{
				// A chart is recognised by an observed-data-source trait on the x buffer.
				return NamedValueTrait
					       .GetNamedTrait(xBuffer.Traits,
					                      TraitScope.BufferScope, 
					                      BufferExtensions.ObservedDataSource) != null;
			}

			private static readonly RenderTargetOption _minimumThicknessOption = RenderTargetOption.CreateValue(RenderTargetOptionsProperty.StrokeThickness, MinimumSafeDenseDataThickness);
			/// <summary>
			/// Thickness that hides gaps when adjacent dense points round into the same pixel.
			/// </summary>
			internal const double MinimumSafeDenseDataThickness = 1.75;
		}
		private abstract class StepImpl : LineStep
		{
			protected StepImpl()
			{
			}
			
			protected sealed override void RenderCore(IRenderTarget target, RenderTargetOptions options, RelativeDataCollection data)
			{
				var size = data.Size;
				// With fewer than two points there is no step to build, so the data is drawn as
				// given.
				var stepData = size < 2 
					? Create.Pair<Buffer, Buffer>(data[0], data[1])
					: GetStepData(size, data[0], data[1]);
				target.DrawLines(options, stepData.Item1, stepData.Item2);
			}

			protected abstract NationalInstruments.Controls.Internal.Pair<Buffer, Buffer> GetStepData(int size, Buffer xData, Buffer yData);
		}
		private sealed class CenteredHorizontalStepImpl : StepImpl
		{
			public static readonly CenteredHorizontalStepImpl Instance = new CenteredHorizontalStepImpl();
			
			private CenteredHorizontalStepImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "CenteredHorizontalStep"; }
			}

			protected override NationalInstruments.Controls.Internal.Pair<Buffer, Buffer> GetStepData(int size, Buffer xData, Buffer yData)
			{
				// Each of the size-1 intervals adds three vertices after the first point: 1 +
				// 3*(size-1) = 3*size-2. For 3 points, 7 vertices.
				var count = 3 * size - 2;
				var adjustedX = BufferPool.Default.GetWritableBuffer<double>(count, xData.Unit);
				var adjustedY = BufferPool.Default.GetWritableBuffer<double>(count, yData.Unit);
				
				// fill the first and last elements
				adjustedX[0] = xData[0];
				adjustedY[0] = yData[0];
				adjustedX[count - 1] = xData[size - 1];
				adjustedY[count - 1] = yData[size - 1];
				
				// average adjacent x values to get center of steps,
				// leaving the y values as-is
				for (int i = 1; i < size; ++i)
				{
					var dstIndex = i * 3;
					var xprev = xData[i - 1];
					var xnext = xData[i];
					// For x 0 and 2 with y 5 and 9, the vertices are (1,5), (1,9), (2,9): a flat
					// run to the midpoint, a vertical jump, then on to the next point.
					var adjacentAvg = (xprev + xnext) / 2;
					adjustedX[dstIndex - 2] = adjacentAvg;
					adjustedX[dstIndex - 1] = adjacentAvg;
					adjustedX[dstIndex] = xnext;
					
					var yprev = yData[i - 1];
					var ynext = yData[i];
					adjustedY[dstIndex - 2] = yprev;
					adjustedY[dstIndex - 1] = ynext;
					adjustedY[dstIndex] = ynext;
				}

				return Create.Pair<Buffer, Buffer>(adjustedX.MakeReadable(), adjustedY.MakeReadable());
			}	
		}
		
		private sealed class CenteredVerticalStepImpl : StepImpl
		{
			public static readonly CenteredVerticalStepImpl Instance = new CenteredVerticalStepImpl();
			
			private CenteredVerticalStepImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "CenteredVerticalStep"; }
			}

			protected override NationalInstruments.Controls.Internal.Pair<Buffer, Buffer> GetStepData(int size, Buffer xData, Buffer yData)
			{
				// Same vertex count as the horizontal version: 3*size-2.
				var count = 3 * size - 2;
				var adjustedX = BufferPool.Default.GetWritableBuffer<double>(count, xData.Unit);
				var adjustedY = BufferPool.Default.GetWritableBuffer<double>(count, yData.Unit);
				
				// fill the first and last elements
				adjustedX[0] = xData[0];
				adjustedY[0] = yData[0];
				adjustedX[count - 1] = xData[size - 1];
				adjustedY[count - 1] = yData[size - 1];
				
				// average adjacent y values to get center of steps,
				// leaving the x values as-is
				for (int i = 1; i < size; ++i)
				{
					var dstIndex = i * 3;
					var xprev = xData[i - 1];
					var xnext = xData[i];
					adjustedX[dstIndex - 2] = xprev;
					adjustedX[dstIndex - 1] = xnext;
					adjustedX[dstIndex] = xnext;
					
					var yprev = yData[i - 1];
					var ynext = yData[i];
					// For x 0 and 2 with y 5 and 9, the vertices are (0,7), (2,7), (2,9): the rise
					// is split at the y midpoint, with a horizontal run between.
					var adjacentAvg = (yprev + ynext) / 2;
					adjustedY[dstIndex - 2] = adjacentAvg;
					adjustedY[dstIndex - 1] = adjacentAvg;
					adjustedY[dstIndex] = ynext;
				}

				return Create.Pair<Buffer, Buffer>(adjustedX.MakeReadable(), adjustedY.MakeReadable());
			}	
		}

		private sealed class HorizontalStepImpl : StepImpl
		{
			public static readonly HorizontalStepImpl Instance = new HorizontalStepImpl();
			
			private HorizontalStepImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "HorizontalStep"; }
			}

			protected override NationalInstruments.Controls.Internal.Pair<Buffer, Buffer> GetStepData(int size, Buffer xData, Buffer yData)
			{
				// Each interval adds a corner and the next point: 1 + 2*(size-1) = 2*size-1. For 3
				// points, 5 vertices.
				var count = 2 * size - 1;
				var adjustedX = BufferPool.Default.GetWritableBuffer<double>(count, xData.Unit); 
				var adjustedY = BufferPool.Default.GetWritableBuffer<double>(count, yData.Unit);

				// the total number of buffer elements needed is twice the size
				// and minus the first repeated coordinate (the first X is winning)
				adjustedX[0] = xData[0];
				adjustedY[0] = yData[0];

				for (int i = 1; i < size; ++i)
				{
					var pairIndex = i * 2;
					var xi = xData[i];
					// the x value is always the straight step
					adjustedX[pairIndex - 1] = xi;
					adjustedX[pairIndex] = xi;

					// y values are repeated at 0 (see adjustedX index calculation)
					var yim1 = yData[i - 1];
					var yi = yData[i];

					// the y value is always the data at i-1 for the first one,
					// only the second time do we actually reference the actual
					// data at index i
					adjustedY[pairIndex - 1] = yim1;
					adjustedY[pairIndex] = yi;
				}

				return Create.Pair<Buffer, Buffer>(adjustedX.MakeReadable(), adjustedY.MakeReadable());
			}	
		}

		private sealed class VerticalStepImpl : StepImpl
		{
			public static readonly VerticalStepImpl Instance = new VerticalStepImpl();
			
			private VerticalStepImpl()
			{
			}

			/// <summary>
			/// Gets the friendly name of the enumeration value.
			/// </summary>
			public sealed override string Name
			{
				get { return "VerticalStep"; }
			}

			protected override NationalInstruments.Controls.Internal.Pair<Buffer, Buffer> GetStepData(int size, Buffer xData, Buffer yData)
			{
				var count = 2 * size - 1;
				var adjustedX = BufferPool.Default.GetWritableBuffer<double>(count, xData.Unit); 
				var adjustedY = BufferPool.Default.GetWritableBuffer<double>(count, yData.Unit);
				// the number of repeated coordinates is 1
				adjustedX[0] = xData[0];
				adjustedY[0] = yData[0];

				for (int i = 1; i < size; ++i)
				{
					var pairIndex = i * 2;
					var xim1 = xData[i - 1];
					var xi = xData[i];
					// x values are repeated according to pairIndex 
					adjustedX[pairIndex - 1] = xim1;
					adjustedX[pairIndex] = xi;

					var yi = yData[i];
					// the y values are always the current value
					adjustedY[pairIndex - 1] = yi;
					adjustedY[pairIndex] = yi;
				}

				return Create.Pair<Buffer, Buffer>(adjustedX.MakeReadable(), adjustedY.MakeReadable());
			}	
		}
		/*</GENERATED>*/
	}
}
