using System;
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
	/// <summary>
	/// Interface for cancellation during find and replace operations.
	/// </summary>
	internal interface IFindReplaceSchedular
	{
		/// <summary>
		/// Finds next in scheduled queue
		/// </summary>
		void FindNext(Func<IFindInfo, IFindResult> finder, IFindInfo info, ICancelToken token,
		              Action<IFindInfo, IFindResult> notifyFindComplete);

		/// <summary>
		/// Finds all within scheduled queue
		/// </summary>
		void FindAll(Func<IFindInfo, IEnumerable<IFindResult>> finder, IFindInfo info, ICancelToken token,
		             Action<IFindInfo, IEnumerable<IFindResult>> notifyFindComplete);

		/// <summary>
		/// Replaces all within scheduled queue
		/// </summary>
		void ReplaceAll(Func<IFindInfo, IEnumerable<IFindResult>> replacer, IFindInfo info, ICancelToken token,
		                Action notifyFindComplete);
	}
}
