using System;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
	/// <summary>
	/// Specifies behavior after the a find or replace is complete.
	/// </summary>
	[Flags]
	internal enum FindCompleteAction
	{
		/// <summary> Nothing.</summary>
		None = 0,

		/// <summary> Check for errors in search.</summary>
		CheckCanFind = 0x00000001,

		/// <summary> Query for total results.</summary>
		QueryTotalResults = 0x00000002,

		/// <summary> Select the search result.</summary>
		SelectResult = 0x00000004,
	}
}
