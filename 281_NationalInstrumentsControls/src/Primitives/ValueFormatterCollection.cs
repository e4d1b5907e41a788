using System.Diagnostics;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Defines a collection of <see cref="NationalInstruments.Controls.Primitives.ValueFormatter"/> objects.
	/// </summary>
	[DebuggerTypeProxy(typeof(CollectionDebugView))]
	public sealed class ValueFormatterCollection : FreezableCollection<ValueFormatter>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ValueFormatterCollection"/> class.
		/// </summary>
		public ValueFormatterCollection()
		{
		}

		/// <summary>
		/// Create a new instance of ValueFormatterCollection.
		/// </summary>
		/// <returns>A new instance of ValueFormatterCollection.</returns>
		protected override Freezable CreateInstanceCore()
		{
			// Freezable cloning and freezing go through this factory, so it must return the
			// concrete collection type; returning a base instance would make copies lose the
			// ValueFormatterCollection type.
			return new ValueFormatterCollection();
		}
	}
}
