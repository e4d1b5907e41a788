// Stand-in for the editor library's event data of a changed boolean property (a third party's library that no registry
// serves), compiled into the editor assembly with the tree's part 348: the old and the new value.
using System.Windows;

namespace QuaneniaSoftware.Windows {

	/// <summary>The data of a change of a boolean property: its old and its new value.</summary>
	public class BooleanPropertyChangedRoutedEventArgs : RoutedEventArgs {
		public BooleanPropertyChangedRoutedEventArgs(bool oldValue, bool newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public bool NewValue { get; }
		public bool OldValue { get; }
	}

	/// <summary>The data of a change of a property, routed: its old and its new value.</summary>
	public class PropertyChangedRoutedEventArgs<T> : RoutedEventArgs {
		public PropertyChangedRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public T NewValue { get; }
		public T OldValue { get; }
	}
}
