using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The style of a line: creates the pen a line, grid or border is drawn with (written new: declared nowhere in
	/// the tree; the members are those the elements call and the derived styles override).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(LineStyleConverter))]
	public abstract class LineStyle : EnumObject
	{
		private static readonly LineStyle SolidStyle = new DashLineStyle("Solid", DashStyle.Solid);
		private static readonly LineStyle DashStyleValue = new DashLineStyle("Dash", DashStyle.Dash);
		private static readonly LineStyle DotStyle = new DashLineStyle("Dot", DashStyle.Dot);
		private static readonly LineStyle NoneStyle = new NoneLineStyle();

		protected LineStyle()
		{
		}

		/// <summary>Creates the pen that draws a line of this style with the color and width of the arguments.</summary>
		public abstract Pen CreatePen(object context, LineStyleDrawArgs args);

		/// <summary>Whether the pen depends on the bounds of the arguments, so it can't be cached across bounds.</summary>
		public virtual bool IsContextDependent
		{
			get { return false; }
		}

		public sealed override Type UnderlyingType
		{
			get { return typeof(LineStyle); }
		}

		public static LineStyle Solid { get { return SolidStyle; } }

		public static LineStyle Dash { get { return DashStyleValue; } }

		public static LineStyle Dot { get { return DotStyle; } }

		public static LineStyle None { get { return NoneStyle; } }

		/// <summary>Creates the pen of this style; a style that creates no pen is an error.</summary>
		public Pen CreateValidPen(object context, LineStyleDrawArgs args)
		{
			if (args == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("args");
			}
			Pen pen = CreatePen(context, args);
			if (pen == null)
			{
				throw ExceptionBuilderBase.InvalidOperation(GetType().Name + ".CreatePen returned null.");
			}
			return pen;
		}

		private sealed class DashLineStyle : LineStyle
		{
			private readonly string name;
			private readonly DashStyle dashStyle;

			public DashLineStyle(string name, DashStyle dashStyle)
			{
				this.name = name;
				this.dashStyle = dashStyle;
			}

			public override string Name
			{
				get { return name; }
			}

			public override Pen CreatePen(object context, LineStyleDrawArgs args)
			{
				Pen pen = new Pen(args.Color, args.Width);
				pen.DashStyle = dashStyle;
				return pen;
			}
		}

		/// <summary>Draws nothing: its pen is transparent.</summary>
		private sealed class NoneLineStyle : LineStyle
		{
			public override string Name
			{
				get { return "None"; }
			}

			public override Pen CreatePen(object context, LineStyleDrawArgs args)
			{
				return new Pen(Color.Transparent, args.Width);
			}
		}
	}
}
