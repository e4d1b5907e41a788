using System;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Picker event data.
	/// </summary>
	internal class SelectedIndexChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The list's SelectedItem, passed through as is. A null standard value arrives here as the
		/// editor's NullValue placeholder, not null.
		/// </summary>
		private object _selectedItem;

		/// <summary>
		/// Populate an event data for the selection event.
		/// </summary>
		public SelectedIndexChangedEventArgs(object selectedItem)
		{
			_selectedItem = selectedItem;
		}

		/// <summary>
		/// Gets the current selected item in the picker.
		/// </summary>
		public object SelectedItem
		{
			get
			{
				return _selectedItem;
			}
		}
	}
}
