using System;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Represents the event data for SelectedIndexChanged events.
	/// </summary>
	public class SelectedIndexChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Holds whatever item was passed in, null included.
		/// </summary>
		private object _selectedItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="SelectedIndexChangedEventArgs"/> class with
		/// the specified selected list box item information.
		/// </summary>
		/// <param name="selectedItem">The selected list box item being passed in.</param>
		public SelectedIndexChangedEventArgs(object selectedItem)
		{
			_selectedItem = selectedItem;
		}

		/// <summary>
		/// Gets the selected list box item from the event.
		/// </summary>
		/// <value>
		/// The selected list  box item from the event.
		/// </value>
		public object SelectedItem
		{
			get { return _selectedItem; }
		}
	}
}
