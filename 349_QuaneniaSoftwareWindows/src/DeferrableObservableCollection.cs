using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// An observable collection that can add many items with a single change notification.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	public class DeferrableObservableCollection<T> : ObservableCollection<T> {

		/// <summary>
		/// Adds items to the end of the collection and raises one reset notification for them all.
		/// </summary>
		/// <param name="items">The items to add; <c>null</c> adds nothing.</param>
		public void AddRange(IEnumerable<T> items) {
			if (items == null)
				return;

			this.CheckReentrancy();
			int count = this.Items.Count;
			foreach (T item in items)
				this.Items.Add(item);

			if (this.Items.Count != count) {
				this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
				this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
				this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}
	}
}
