using System;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides data for the <see cref="FillStyle" /> class during drawing options.
	/// </summary>
	[DebuggerDisplay(@"\{ContextBounds={ContextBounds}}")]
	public class FillStyleDrawArgs : DrawArgs
	{
		#region Private Members
		private Color m_foreColor;
		private Color m_backColor;
		private Rectangle m_contextBounds;		
		#endregion

		#region Constructors
		/// <summary>
		/// Inializes a new instance of the FillStyleDrawArgs class.
		/// </summary>
		/// <param name="contextBounds">
		/// The context bounds, relative to the graphics the drawing will occur into, given as
		/// a System.Drawing.Rectangle.
		/// </param>
		/// <param name="foreColor">
		/// The foreground color of the context the drawing is occuring into. This will be the color
		/// associated with the FillStyle.ForeColor parameter.
		/// <seealso cref="FillStyle.ForeColor"/>
		/// </param>
		/// <param name="backColor">
		/// The background color of the context of the drawing is occuring into. This will be the color
		/// associated with the FillStyle.BackColor parameter.
		/// <seealso cref="FillStyle.BackColor"/>
		/// </param>
		public FillStyleDrawArgs(System.Drawing.Rectangle contextBounds, Color foreColor, Color backColor)
			: base(null)
		{
			// The colours and bounds are stored as given, with no validation. An empty Color or an
			// empty rectangle is kept as is.
			m_foreColor = foreColor;
			m_backColor = backColor;
			m_contextBounds = contextBounds;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the foreground color of the context the drawing is occuring into.
		/// </summary>
		/// <value> 
		/// The foreground color of the drawing.
		/// </value>
		public Color ForeColor
		{
			get
			{
				return m_foreColor;
			}
		}
		
		/// <summary>
		/// Gets the background color of the context the drawing is occuring into.
		/// </summary>
		/// <value> 
		/// The background color of the drawing.
		/// </value>
		public Color BackColor
		{
			get
			{
				return m_backColor;
			}
		}

		/// <summary>
		/// Gets the context bounds, relative to the graphics the drawing will occur into, given as
		/// a System.Drawing.Rectangle.
		/// </summary>
		/// <value> 
		/// The context bounds, relative to the graphics the drawing will occur into.
		/// </value>
		public System.Drawing.Rectangle ContextBounds
		{
			get
			{
				return m_contextBounds;
			}
		}

        /// <summary>
        /// String representation of the FillStyleDrawArgs object.
        /// </summary>
        /// <returns> 
        /// A string giving the type and foreground color of the FillStyleDrawArgs object.
        /// </returns>
		public override string ToString()
		{
			// Color.Name gives the known colour name where there is one, and a hex ARGB string
			// otherwise. Only the fore colour is shown, not the back colour or the bounds.
			return System.String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: ForeColor={1}", new object [] {this.GetType().Name, m_foreColor.Name});
		}
		#endregion
	}
}
