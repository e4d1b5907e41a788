using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Represents the end of a user facing selection change.  
	/// Creates a SelectionChanged event on disposal if the data range selection is different than the original selection 
	/// (i.e. the 'using' block has ended).
	/// </summary>
	public sealed class SelectionChange : IDisposable
	{
		SctViewModel _sctViewModel;
		readonly IEnumerable<DataRowRange> _oldSelection;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sctViewModel"></param>
		public SelectionChange(SctViewModel sctViewModel)
		{
			// Only the outermost change takes ownership. A nested one leaves _sctViewModel null,
			// so its Dispose does nothing and only the outer block raises SelectionChanged.
			if (!sctViewModel.IsSelectionChanging)
			{
				_sctViewModel = sctViewModel;
				// The ranges are copied now so that later edits to the live selection cannot
				// change the baseline used for comparison.
				_oldSelection = sctViewModel.SelectedRowRanges.ToList();
				_sctViewModel.IsSelectionChanging = true;
			}
		}
		/// <summary>
		/// Clears the IsSelectionChanging boolean and notifies if selection changed
		/// </summary>
		public void Dispose()
		{
			if (_sctViewModel != null)
			{
				// The flag is cleared before notifying, so handlers run with the change already
				// finished.
				_sctViewModel.IsSelectionChanging = false;
				var selection = _sctViewModel.SelectedRowRanges.ToList();
				if (!_oldSelection.SequenceEqual(selection))
				{
					_sctViewModel.OnSelectionChanged(_oldSelection, selection);
				}
				// Setting this to null makes a second Dispose do nothing.
				_sctViewModel = null;
			}
		}
	}
}
