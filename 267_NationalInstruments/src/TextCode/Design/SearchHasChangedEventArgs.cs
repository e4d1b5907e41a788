using System;
using System.Collections.Generic;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// EventArgs containing changes associated with Search's indicators
	/// </summary>
	public sealed class SearchHasChangedEventArgs : EventArgs
	{
		/// <summary>
		/// The sequence is stored as given and is not copied, so a lazy sequence is evaluated each
		/// time it is enumerated.
		/// </summary>
		private readonly IEnumerable<DocumentRange> _highlightRanges;
		/// <summary>
		/// SearchedHasChangedEventArgs constructor
		/// </summary>
		/// <param name="highlightRanges">The ranges to highlight.</param>
		public SearchHasChangedEventArgs(IEnumerable<DocumentRange> highlightRanges)
		{
			_highlightRanges = highlightRanges;
		}
		/// <summary>
		/// Returns a list of DocumentRanges associated with highlights
		/// </summary>
		public IEnumerable<DocumentRange> HighlightRanges
		{
			get { return _highlightRanges; }
		}
	}
}
