using System;
using System.Globalization;
using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides data for the DrawImage event of the BeforeImageDraw and the AfterImageDraw classes.
	/// </summary>
	public class DrawImageEventArgs : EventArgs
	{
		#region Private Members
		private System.Drawing.Graphics m_graphics;
		private System.Drawing.Rectangle m_bounds;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the DrawImageEventArgs class.
		/// </summary>
		/// <param name="graphics"> 
		///   The System.Drawing.Graphics that this image is to be drawn into.
		/// </param>
		/// <param name="bounds"> 
		///   The current bounds of the image.
		/// </param>
		public DrawImageEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
		{
			// A null Graphics is rejected here so that handlers can draw into Graphics without
			// checking it. Bounds is a struct and is taken as given, so empty or negative sizes
			// are not checked.
			if(graphics == null)
			{
				throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("graphics");
			}			
			m_graphics = graphics;
			m_bounds = bounds;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// String representation of the DrawImageEventArgs object.
		/// </summary>
		/// <returns> 
		/// A String giving the name of this class.
		/// </returns>
		public override string ToString()
		{		
			// Only the type name is reported. Neither the Graphics nor the bounds appear in the
			// text.
			return String.Format(CultureInfo.CurrentCulture, "{0}", new object[] {this.GetType().Name});
		}
		
		/// <summary>
		/// Gets the System.Drawing.Graphics used to paint.
		/// </summary>
		/// <returns> 
		/// A System.Drawing.Graphics that the image will be drawn into.
		/// </returns>
		public System.Drawing.Graphics Graphics
		{
			get
			{
				return m_graphics;
			}
		}
		
	    /// <summary>
		/// Gets the bounds of the image.
		/// </summary>
		/// <returns> 
		/// A System.Drawing.Rectangle giving the bounds of the image.
		/// </returns>
		public System.Drawing.Rectangle Bounds
		{
			get
			{
				return m_bounds;
			}
		}
		#endregion
	}
}
