using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
	/// <summary>
	/// A <see cref="Cursor"/> collection.
	/// </summary>
	public sealed class CursorCollection : List<Cursor>
	{
		/// <overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="CursorCollection" /> class.
		/// </summary>
		/// </overloads>
		/// <summary>
		/// Initializes a new instance of the <see cref="CursorCollection" /> class.
		/// </summary>
		public CursorCollection()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CursorCollection" /> class
		/// using the contents of an existing collection.
		/// </summary>
		/// <param name="cursors">A collection of <see cref="Cursor"/> objects.</param>
		public CursorCollection(IEnumerable<Cursor> cursors)
			: base(cursors)
		{
		}
	}
}
