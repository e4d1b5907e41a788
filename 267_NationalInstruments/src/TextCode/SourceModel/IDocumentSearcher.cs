using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Performs find and replace operations on a document.
	/// </summary>
	internal interface IDocumentSearcher
	{
		/// <summary>
		/// Finds the next match starting at the given offset.
		/// </summary>
		IFindResult Find(int startOffset, IFindInfo findInfo, ICancelToken token);

		/// <summary>
		/// Finds all matches.
		/// </summary>
		IEnumerable<IFindResult> FindAll(IFindInfo findInfo, ICancelToken token);

		/// <summary>
		/// Finds all matches that start within the search range.
		/// </summary>
		IEnumerable<IFindResult> FindAllResultsStartingInSearchRange(IFindInfo findInfo, ICancelToken token, bool overlappingAllowed);

		/// <summary>
		/// Replaces the next match.
		/// </summary>
		IFindResult ReplaceNext(IFindInfo findInfo, ICancelToken token, IEditorViewSelection selection, TextSnapshotRange foundMatchRange, bool shouldSearchInSelection);

		/// <summary>
		/// Replaces all matches.
		/// </summary>
		IEnumerable<IFindResult> ReplaceAll(IFindInfo findInfo, ICancelToken token, IEditorViewSelection selection);

		/// <summary>
		/// Determines whether the current selection can be replaced.
		/// </summary>
		bool CanReplaceSelection(IFindInfo findInfo, TextRange selectionRange, bool shouldSearchInSelection, TextRange foundMatchRange, ICancelToken token, out IFindResult findResult);
	}
}
