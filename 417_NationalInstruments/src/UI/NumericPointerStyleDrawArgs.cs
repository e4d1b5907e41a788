/*
 * Argument holders passed to pointer styles' draw methods. NumericPointerStyleDrawArgs validates
 * the bounds rectangle and stores it beside the Graphics. The linear subclass adds nothing except
 * a distinct type for linear styles.
 */
#pragma warning disable 1591
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments;
using System.Globalization;

using NationalInstruments.Restricted;


namespace NationalInstruments.UI
{
	public class LinearNumericPointerStyleDrawArgs :
		NumericPointerStyleDrawArgs
	{
		public LinearNumericPointerStyleDrawArgs(Graphics graphics, Rectangle bounds) : base (graphics, bounds)
		{
		}
	}

	public class NumericPointerStyleDrawArgs : DrawArgs
	{
		#region Fields
		private Rectangle m_bounds = Rectangle.Empty;
		#endregion
	
		#region Constructors
		//ctors
		public NumericPointerStyleDrawArgs(Graphics graphics, 
				Rectangle bounds) : base(graphics)
		{
			// The base constructor has already received graphics by the time this null check runs.
			if(graphics == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			}
			// Zero width or height is accepted; only negative sizes throw.
			if(bounds.Width < 0)
			{
				throw ExceptionBuilder.WidthOutOfRange("bounds");
			}
			if(bounds.Height < 0)
			{
				throw ExceptionBuilder.HeightOutOfRange("bounds");
			}	
			m_bounds = bounds;
		}
		#endregion

		#region Public Properties
		public Rectangle Bounds
		{
			get
			{
				return this.m_bounds;
			}
		}
		#endregion
		#region ToString override
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}: Bounds={1}",
				this.GetType().Name, this.Bounds.ToString());
		}
		#endregion
	}
}
