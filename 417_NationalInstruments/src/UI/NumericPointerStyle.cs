/*
 * Base for numeric pointer styles. It checks arguments, then hands value mapping, inverse mapping
 * and scale drawing to a NumericPointerManager that the context supplies as a service. When no
 * manager is supplied it draws nothing, leaves mapped points empty, or returns NaN. The
 * ValidateArgs overload that takes a value coerces it into range when the context asks for that
 * and throws when it still lies outside, so draw overrides should call it before using the value.
 */
#pragma warning disable 1591
using NationalInstruments.Restricted;
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>
	/// When subclassing this class you must be sure that calls to the draw methods call the appropriate Validation methods.
	/// This ensures that we handle out of range values for "value".
	/// </summary>
	[Serializable]
	public abstract class NumericPointerStyle : EnumObject
	{		
		public abstract void Draw(INumericPointer context, NumericPointerStyleDrawArgs args, double value);	
		public abstract void DrawPointer(INumericPointer context, NumericPointerStyleDrawArgs args, double value);
		/// <summary>
		/// Checks the context before reading its Value, then forwards to the abstract overload.
		/// </summary>
		public void Draw(INumericPointer context,
			NumericPointerStyleDrawArgs args)
		{
			NumericPointerStyle.ValidateArgs(context);
			this.Draw(context, args, context.Value);
		}

		public virtual void DrawScaleRangeFill(INumericPointer context, NumericPointerStyleDrawArgs args, ScaleRangeFill rangeFill)
		{
			ValidateArgs(context, args);
			if (rangeFill == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("rangeFill");
			}

			// By default the range fill is drawn over the whole bounds; the linear subclass
			// replaces this with per-side scale strips.
			rangeFill.Draw(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
		}

		public virtual void DrawScale(INumericPointer context, NumericPointerStyleDrawArgs args)
		{
			ValidateArgs(context, args);
			Graphics graphics = args.Graphics;
			Rectangle bounds = args.Bounds;

			DrawScaleInternal(context, graphics, bounds);
		}

		public virtual void MapValue(INumericPointer context, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
		{
			ValidateArgs(context);
			MapValueInternal(context, bounds, value, out pointerStart, out pointerEnd);
		}

		public virtual double InverseMapValue(INumericPointer context, Rectangle bounds, float x, float y)
		{
			ValidateArgs(context);
			return InverseMapValueInternal(context, bounds, x, y);
		}
		#region Static methods
		/// <summary>
		/// Returns true as soon as the bounds of any edit-range entry contain the point; an empty
		/// collection gives false.
		/// </summary>
		internal static bool IsMinOrMaxLabel(NumericPointerManager manager, int x, int y)
		{
			EditRangeInfoCollection editData = manager.EditRangeData;
			bool isMinOrMax = false;
			
			foreach (EditRangeInfo info in editData)
			{
				if (RectangleInternal.Contains(info.Bounds, new Point(x, y)))
				{
					isMinOrMax = true;
					break;
				}
			}
			
			return isMinOrMax;
		}

		internal static void MapValueInternal(INumericPointer context, Rectangle bounds, double value, out PointF pointerStart, out PointF pointerEnd)
		{
			// Both points stay PointF.Empty when the context offers no manager.
			pointerStart = PointF.Empty;
			pointerEnd = PointF.Empty;

			NumericPointerManager manager = context.GetService(typeof(NumericPointerManager)) as NumericPointerManager;
			if(manager != null)
			{
				manager.MapValue(context.GetStyle(), bounds, value, out pointerStart, out pointerEnd);
			}
		}

		internal static double InverseMapValueInternal(INumericPointer context, Rectangle bounds, float x, float y)
		{
			NumericPointerManager manager = context.GetService(typeof(NumericPointerManager)) as NumericPointerManager;
			if (manager != null)
			{
				return manager.InverseMapValue(context.GetStyle(), bounds, x, y);
			}
			
			// NaN tells the caller that no manager was available to invert the mapping.
			return double.NaN;
		}

		internal static void DrawScaleInternal(INumericPointer context, Graphics graphics, Rectangle bounds)
		{
			NumericPointerManager manager = context.GetService(typeof(NumericPointerManager)) as NumericPointerManager;
			if (manager != null)
			{
				manager.DrawScale(context.GetStyle(), graphics, bounds);
			}
		}
		

		internal static void ValidateArgs(INumericPointer context)
		{
			if (context == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("context");
			}
		}
		
		/// <summary>
		/// Each null check reports its own argument name: context, args, or the Graphics inside
		/// args.
		/// </summary>
		internal static void ValidateArgs(INumericPointer context, NumericPointerStyleDrawArgs args)
		{
			ValidateArgs(context);

			// validate args
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}

			// validate graphics
			Graphics graphics = args.Graphics;
			if (graphics == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			}
		}
				
		internal static void ValidateArgs(INumericPointer context, Graphics graphics)
		{
			ValidateArgs(context);
			
			if (graphics == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			}
		}

		/// <summary>
		/// Returns the value to draw with. Only CoerceToRange changes it; every other mode passes
		/// the value through unchanged and throws ArgumentOutOfRange if it lies outside
		/// context.Range.
		/// </summary>
		internal static double ValidateArgs(INumericPointer context,
			NumericPointerStyleDrawArgs args,
			double value)
		{
			ValidateArgs(context, args);

			// coerce the value if requested
			switch (context.OutOfRangeMode)
			{
				case NumericOutOfRangeMode.CoerceToRange:
					value = context.Range.CoerceToRange(value);
					break;
			}
			// validate value
			if (!context.Range.Contains(value))
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("value");
			}

			return value;
		}

		
		#endregion

		#region Constructors
		protected NumericPointerStyle()
		{
		}
		#endregion

		#region Public Members
		public virtual bool Is3D
		{
			get
			{
				return false;
			}
		}				
		#endregion
	}
}
