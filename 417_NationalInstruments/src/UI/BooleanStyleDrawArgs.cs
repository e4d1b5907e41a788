using System;
using System.Drawing;
using System.Runtime.InteropServices;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The base event argument class for ButtonStyleRenderer and LedStyleRenderer
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	[System.Diagnostics.DebuggerDisplay("\\{State={State} Bounds={Bounds}}")]
	public abstract class BooleanStyleDrawArgs : DrawArgs
	{
		#region Protected Constructors

		/// <summary>
		/// Initializes a new instance of the BooleanStyleDrawArgs class.
		/// </summary>
		/// <param name="graphics">Specifies the graphics context used to render to the control.</param>
		/// <param name="bounds">The bounds of the control that is being drawn into.</param>
		/// <param name="color">The color of the control being drawn.</param>
		/// <param name="value">The Boolean value being drawn.</param>
		protected BooleanStyleDrawArgs(Graphics graphics, Rectangle bounds, Color color, bool value) 
			: base(graphics)
		{
			// Graphics is checked after the base constructor has already received it, so the base
			// sees a null before this throws.
			if(graphics == null)
				throw ExceptionBuilderBase.ArgumentNull("graphics");
			// Zero width or height is accepted, so handlers may get an empty rectangle to draw
			// into.
			if(bounds.Width < 0)
				throw ExceptionBuilder.WidthOutOfRange("bounds");
			if(bounds.Height < 0)
				throw ExceptionBuilder.HeightOutOfRange("bounds");

			this.color = color;
			this.value = value;
			this.bounds = bounds;
		}

		#endregion

		#region Public Instance Properties

		/// <summary>
		/// Color is the control's color as passed in; it is not validated.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
		}

        /// <summary>
        /// Value is the Boolean being drawn, and the obsolete State property forwards to it, so
        /// both always agree.
        /// </summary>
        public bool Value
        {
            get
            {
                return this.value;
            }
        }
		/// <summary>
		/// Gets the state that the button is drawn in.
		/// </summary>
        [Obsolete("Use the Value property to achieve the same functionality.")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public bool State
        {
            get { return this.Value; }
        }

		/// <summary>
		/// Gets the bounds of the control that is being drawn into.
		/// </summary>
		public Rectangle Bounds
		{
			get
			{
				return this.bounds;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Converts this to a string.
		/// </summary>
		/// <returns>Returns a string representation of this.</returns>
		public override string ToString()
		{
			// Uses the current culture's list separator between fields, so the text differs across
			// locales and should not be parsed.
			return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: Color={1}{2}Value={3}", 
				this.GetType().Name, 
				this.Color.ToString(), 
				System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator, 
				this.Value);
		}

		#endregion

		#region Private Instance Field

		private Color color;
		private bool value;
		private Rectangle bounds;

		# endregion
	}
}
