using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Represents the argument class for drawing a border.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	[System.Diagnostics.DebuggerDisplay("\\{Bounds={Bounds}}")]
	[SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
	public class BorderDrawArgs : DrawArgs
	{
		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the BorderDrawArgs class.
		/// </summary>
		/// <param name="graphics">Specifies the graphics context used to render to the control.</param>
		/// <param name="bounds">The bounds of the control that is being drawn into.</param>
		public BorderDrawArgs(Graphics graphics, Rectangle bounds) : base(graphics)
		{
			// Graphics is checked after the base constructor has already received it, so the base
			// sees a null before this throws.
			if(graphics == null)
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			// Only negative sizes are rejected; an empty rectangle is a valid border area.
			if(bounds.Width < 0)
                throw ExceptionBuilder.WidthOutOfRange("bounds");
            if(bounds.Height < 0)
                throw ExceptionBuilder.HeightOutOfRange("bounds");

            this.bounds = bounds; 
		}
		#endregion
        
		#region Overrides

		/// <summary>
		/// Returns a string representation of this.
		/// </summary>
		/// <returns>Returns a string representation of this.</returns>
		public override string ToString()
		{
			// Braces are passed as char arguments because a literal brace in a format string must
			// be doubled; the list separator at index 3 is reused between each pair.
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, 
			"{0}: Bounds={1}X={2}{3}Y={4}{3}Width={5}{3}Height={6}{7}", 
				this.GetType().Name, 
				'{', 
				bounds.X,
				System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator,
				bounds.Y, 
				bounds.Width, 
				bounds.Height,
				'}');
		}
		#endregion

		#region Public Instance Properties
		public Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
		}
		#endregion

		#region Private Instance Fields

		private Rectangle bounds;

		#endregion
	}
}
