using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Describes the options of a find operation.
	/// </summary>
	internal interface IFindInfo : ISearchOptions, ICloneable
	{
		/// <summary>
		/// Gets or sets whether the search may wrap around.
		/// </summary>
		bool CanWrap { get; set; }

		/// <summary>
		/// Gets or sets the scope of the search.
		/// </summary>
		EditorSearchScope Scope { get; set; }

		/// <summary>
		/// Gets or sets the range to search in.
		/// </summary>
		TextRange SearchRange { get; set; }
	}
}
