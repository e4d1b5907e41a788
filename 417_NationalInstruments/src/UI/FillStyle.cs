using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The style of a filled area: creates the brush an area is filled with, from the fore and back colors of the
	/// arguments (written new: declared nowhere in the tree; the members are those the elements call and the
	/// derived styles override).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(FillStyleConverter))]
	public abstract class FillStyle : EnumObject
	{
		private static readonly FillStyle NoneStyle = new NoneFillStyle();
		private static readonly FillStyle SolidStyle = new SolidFillStyle();
		private static readonly FillStyle DivotStyle = new HatchFillStyle("Divot", HatchStyle.Divot);
		private static readonly FillStyle VerticalGradientStyle = new VerticalGradientFillStyle();

		protected FillStyle()
		{
		}

		/// <summary>Creates the brush that fills an area in this style.</summary>
		public abstract Brush CreateBrush(object context, FillStyleDrawArgs args);

		/// <summary>Whether the brush depends on the bounds of the arguments, so it can't be cached across bounds.</summary>
		public virtual bool IsContextDependent
		{
			get { return false; }
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(FillStyle); }
		}

		public static FillStyle None { get { return NoneStyle; } }

		public static FillStyle Solid { get { return SolidStyle; } }

		public static FillStyle Divot { get { return DivotStyle; } }

		public static FillStyle VerticalGradient { get { return VerticalGradientStyle; } }

		/// <summary>Creates the brush of this style; a style that creates no brush is an error.</summary>
		public Brush CreateValidBrush(object context, FillStyleDrawArgs args)
		{
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			Brush brush = CreateBrush(context, args);
			if (brush == null)
			{
				throw ExceptionBuilderBase.InvalidOperation(GetType().Name + ".CreateBrush returned null.");
			}
			return brush;
		}

		/// <summary>Fills nothing: its brush is transparent.</summary>
		private sealed class NoneFillStyle : FillStyle
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override Brush CreateBrush(object context, FillStyleDrawArgs args)
			{
				return new SolidBrush(Color.Transparent);
			}
		}

		private sealed class SolidFillStyle : FillStyle
		{
			public override string Name
			{
				get { return "Solid"; }
			}

			public override Brush CreateBrush(object context, FillStyleDrawArgs args)
			{
				return new SolidBrush(args.ForeColor);
			}
		}

		private sealed class HatchFillStyle : FillStyle
		{
			private readonly string name;
			private readonly HatchStyle hatchStyle;

			public HatchFillStyle(string name, HatchStyle hatchStyle)
			{
				this.name = name;
				this.hatchStyle = hatchStyle;
			}

			public override string Name
			{
				get { return name; }
			}

			public override Brush CreateBrush(object context, FillStyleDrawArgs args)
			{
				return new HatchBrush(hatchStyle, args.ForeColor, args.BackColor);
			}
		}

		/// <summary>A gradient from the fore color at the top of the bounds to the back color at the bottom.</summary>
		private sealed class VerticalGradientFillStyle : FillStyle
		{
			public override string Name
			{
				get { return "VerticalGradient"; }
			}

			public override bool IsContextDependent
			{
				get { return true; }
			}

			public override Brush CreateBrush(object context, FillStyleDrawArgs args)
			{
				Rectangle bounds = args.ContextBounds;
				if (bounds.Width < 1 || bounds.Height < 1)
				{
					bounds = new Rectangle(bounds.Location, new Size(Math.Max(bounds.Width, 1), Math.Max(bounds.Height, 1)));
				}
				return new LinearGradientBrush(bounds, args.ForeColor, args.BackColor, LinearGradientMode.Vertical);
			}
		}
	}
}
