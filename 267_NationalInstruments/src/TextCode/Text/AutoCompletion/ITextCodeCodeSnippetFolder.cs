using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides an interface for describing code snippet folders that contain and import code snippets for an implementation of the <see cref="TextCodeSourceCodeEditor.CodeSnippetRootFolders">TextCodeSourceCodeEditor.CodeSnippetRootFolders</see> property.
    /// </summary>
    /// <remarks>The editor uses this interface to determine which code snippets are associated with each code snippet folder; the <see cref="TextCodeSourceCodeEditor.CodeSnippetRootFolders">TextCodeSourceCodeEditor.CodeSnippetRootFolders</see> property returns a list of <see cref="ITextCodeCodeSnippetFolder">ITextCodeCodeSnippetFolder</see> objects, each of which contain a list of paths to their code snippets.</remarks>
    public interface ITextCodeCodeSnippetFolder
    {
        /// <summary>
        /// Gets and sets the name of the folder.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets a list of child folders contained within this folder.
        /// </summary>
        IList<ITextCodeCodeSnippetFolder> ChildFolders { get; }

        /// <summary>
        /// Gets a list of paths to the code snippets located in this folder.
        /// </summary>
        IList<string> CodeSnippetPaths { get; }
    }
}
