using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
	/// <summary>
	/// Interface for code snippet folder that contains code snippet paths
	/// </summary>
	public interface ITextCodeCodeSnippetFolder
	{
		/// <summary>
		/// Name, it's simply the name of folder except for the root where it contains absolutly relative path
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Collections of child folders
		/// </summary>
		IList<ITextCodeCodeSnippetFolder> ChildFolders { get; }

		/// <summary>
		/// Collections of absolutly relative code snippet paths
		/// </summary>
		IList<string> CodeSnippetPaths { get; }
	}
}
