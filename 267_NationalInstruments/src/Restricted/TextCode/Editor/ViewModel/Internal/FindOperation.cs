using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
	/// <summary>
	/// Specifies type of content document find operation.
	/// </summary>
	internal enum FindOperation
	{
		/// <summary> incremental (not user-initiated via find and replace)</summary>
		Incremental,

		/// <summary> user-initiated </summary>
		Requested,

		/// <summary> testing the next match</summary>
		Testing,
	}
}
