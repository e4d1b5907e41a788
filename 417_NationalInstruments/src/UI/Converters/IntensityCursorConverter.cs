using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityCursor"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXCursorConverter specifically covers the XXCursors")]
	internal class IntensityCursorConverter : CursorConverter
	{
		private static readonly Type ComponentType = typeof(IntensityCursor);

		/// <summary>
		/// Inherits the collection name "Cursors", but items found there are accepted only if they
		/// are IntensityCursor instances.
		/// </summary>
		public IntensityCursorConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
