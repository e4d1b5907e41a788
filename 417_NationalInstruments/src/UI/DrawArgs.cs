using System;
using System.Diagnostics;
using System.Drawing;

using Point=System.Drawing.Point;
using Size=System.Drawing.Size;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Defines an abstract class that encapsulates the Graphics object passed to an
	/// element style.
	/// </summary>
	[DebuggerDisplay("\\{Bounds={Bounds}}")]
	public abstract class DrawArgs
	{
		/// <summary>
		/// This class never disposes the Graphics object, and no setter replaces it.
		/// </summary>
		private Graphics m_graphics;

		/// <summary>
		/// Creates a new instance of DrawArgs with the specified <paramref name="graphics"/> encapsulated in the argument.
		/// </summary>
		/// <param name="graphics">The Graphics object representing the element area.</param>
		protected DrawArgs(Graphics graphics)
		{
			// The graphics argument is stored without a null check, so a null shows up only when
			// style code draws with it.
			m_graphics = graphics;
		}

		/// <summary>
		/// Gets the <see cref="Graphics"/> object used to perform the drawing.
		/// </summary>
		/// <returns>
		/// A <see cref="Graphics"/> object that is used to perform the drawing.
		/// </returns>
		public Graphics Graphics
		{
			get {return m_graphics;}
		}

		/// <summary>
		/// Returns the Name of the object's type.
		/// </summary>
		/// <returns>The Name of the Type of the object.</returns>
		public override string ToString()
		{
			// GetType returns the runtime type, so a derived argument reports its own name, such
			// as ArrowStyleDrawArgs.
			return GetType().Name;
		}
	}
}
