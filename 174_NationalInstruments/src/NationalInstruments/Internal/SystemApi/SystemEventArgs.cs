using System;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// Provides information to event handlers in response to the System API session's
	/// ItemAttributeChanged and ItemAttributeCleared events.
	/// </summary>
	public class SystemEventArgs : EventArgs
	{
		/// <summary>
		/// Constructs a new instance of <see cref="SystemEventArgs"/>.
		/// </summary>
		/// <param name="itemUris">
		/// The URIs of the items on which the event occurred. The <see cref="ItemUris"/>
		/// property of the instance of <see cref="SystemEventArgs"/> returns
		/// this string array.
		/// </param>
		public SystemEventArgs(string[] itemUris)
		{
			// The array is stored by reference; callers see later changes to it.
			_itemUris = itemUris;
		}

		/// <summary>
		/// Gets the URIs of the items on which the event occurred.
		/// </summary>
		public string[] ItemUris
		{
			get { return _itemUris; }
		}

		#region Private members

		private string[] _itemUris;

		#endregion
	}
}
