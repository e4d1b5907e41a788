using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="Cursor"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXCursorConverter specifically covers the XXCursors")]
	internal abstract class CursorConverter : ControlEntityConverter
	{
		private static readonly Type ComponentType = typeof(Cursor);

		public CursorConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Subclasses pass a narrower cursor type. They share the "Cursors" collection name unless
		/// they override it.
		/// </summary>
		public CursorConverter(Type type) : base(type)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "Cursors";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
