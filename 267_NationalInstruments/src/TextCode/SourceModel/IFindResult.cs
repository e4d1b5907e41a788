using QuaneniaSoftware.Text;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// The result of a find operation.
	/// </summary>
	internal interface IFindResult
	{
		/// <summary>
		/// Gets the range of the match.
		/// </summary>
		TextSnapshotRange MatchRange { get; }

		/// <summary>
		/// Gets the outcome of the search.
		/// </summary>
		SearchResult Result { get; }

		/// <summary>
		/// Returns whether the search succeeded.
		/// </summary>
		bool IsSuccess();
	}
}
