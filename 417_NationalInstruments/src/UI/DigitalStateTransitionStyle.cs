using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Denotes a style that draws the transition between two samples in a 
	/// digital signal.
	/// </summary>
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(DigitalSignalTransitionStyleConverter))]
	public abstract class DigitalStateTransitionStyle : EnumObject
	{
		/// <summary>
		/// One shared instance backs StraightEdge, so every caller gets the same reference and can
		/// compare styles by identity.
		/// </summary>
		private static readonly DigitalStateTransitionStyle StraightEdgeStyle = new StraightEdgeImpl();

		/// <summary>
		/// Initializes a transition style.
		/// </summary>
		protected DigitalStateTransitionStyle()
		{
		}

		// Ensures proper state and mutually agreed upon contract with derived classes.
		internal int GetValidTransitionWidth()
		{
			// TransitionWidth comes from a derived class, so a negative value is only caught here,
			// when the plot asks for the width.
			if (this.TransitionWidth < 0)
				throw ExceptionBuilder.ArgumentOutOfRangeNegative("TransitionWidth");

			return this.TransitionWidth;
		}
		
		/// <summary>
		/// This sealed override will ensure that these will never get serialized as strings.
		/// During deserialization, we need to ensure referential equality with classes that exist on the form
		/// so we can't just create a new one.
		/// </summary>
		public sealed override System.Type UnderlyingType
		{
			get
			{
				// Every derived style reports the base type, so all of them are handled as one
				// kind of enum-like object during serialization.
				return typeof(DigitalStateTransitionStyle);
			}
		}

		/// <summary>
		/// Returns the straight edge transition style, which is a straight line.
		/// </summary>
		public static DigitalStateTransitionStyle StraightEdge
		{
			get
			{
				return DigitalStateTransitionStyle.StraightEdgeStyle;
			} 
		}

		/// <summary>
		/// Draws a line between the left edge of the first sample and its
		/// bottom edge, defined by the Transition Width, in its style
		/// bounds.
		/// </summary>
		public abstract void Draw(Object context, DigitalStateTransitionStyleDrawArgs args);

		/// <summary>
		/// Gets the width of the Transition between the lowest
		/// and highest state values in pixels.
		/// </summary>
		public abstract int TransitionWidth
		{
			get;
		}

		private class StraightEdgeImpl : DigitalStateTransitionStyle
		{
			/// <summary>
			/// Draws a line between the left edge of the first sample and its
			/// bottom edge, defined by the digital styles, in its style
			/// bounds.
			/// </summary>
			/// <exception cref="ArgumentNullException">
			/// <a href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpref/html/frlrfsystemargumentexceptionclasstopic.asp">
			/// <c>args</c></a>  is a null reference (<c>Nothing</c> in Visual Basic).
			/// </exception> 
			public override void Draw(Object context, DigitalStateTransitionStyleDrawArgs args)
			{
				if (args == null)
					throw ExceptionBuilderBase.ArgumentNull("args");

				// In the case of the straight edge, draw a single line from the
				// previous sample's point to the next sample's point.
				PointF[] nextPoints = args.GetNextPoints();
				PointF[] previousPoints = args.GetPreviousPoints();

				// Only a single point on each side yields a straight line; empty arrays or
				// multi-point paths draw nothing with this style.
				if (nextPoints.Length == 1 && previousPoints.Length == 1)
				{

					PointF nextPoint = nextPoints[0];
					PointF previousPoint = previousPoints[0];
					
					// The pen is disposed after one line; round caps join this segment to the
					// adjacent state lines without gaps at wide line widths.
					using (Pen linePen = new Pen(args.LineColor, args.LineWidth))
					{
						linePen.EndCap = LineCap.Round;
						linePen.StartCap = LineCap.Round;

						args.Graphics.DrawLine(linePen, previousPoint, nextPoint);
					}
				}
			}


			/// <summary>
			/// Gets the width in pixels of the transition from low to high.
			/// </summary>
			public override int TransitionWidth
			{
				get
				{
					// Zero width means the edge is vertical in time: the change from low to high
					// takes no horizontal pixels.
					return 0;
				}
			}

			/// <summary>
			/// Gets the name of the digital signal style.
			/// </summary>
			public override String Name
			{
				get
				{
					// This string is the name the style is known by, for example when the type
					// converter shows or parses it.
					return "StraightEdge";
				}
			}
		}
	}
}    
