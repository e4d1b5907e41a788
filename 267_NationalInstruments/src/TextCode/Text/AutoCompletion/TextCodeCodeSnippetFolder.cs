using System.Collections.Generic;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Represents a folder that has code snippets and other code snippet folders. 
    /// </summary>
    public class TextCodeCodeSnippetFolder : ITextCodeCodeSnippetFolder
    {
        /// <summary>
        /// Both lists are created on first read, so the getters never return null and a folder that
        /// is never touched allocates nothing.
        /// </summary>
        private List<ITextCodeCodeSnippetFolder> _childFolders;
        private List<string> _codeSnippetPaths;

        /// <summary>
        /// Initializes a new instance of <see cref="TextCodeCodeSnippetFolder"/> class.
        /// </summary>
        /// <param name="name">The name of the folder.</param>
        public TextCodeCodeSnippetFolder(string name)
        {
            // The name is not validated and may be null.
            Name = name;
        }

        /// <summary>
        /// Gets or sets the name of the folder.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets an <see cref="IList{T}"/> of <see cref="ITextCodeCodeSnippetFolder"/>.
        /// </summary>
        public IList<ITextCodeCodeSnippetFolder> ChildFolders
        {
            get 
            {
                if (_childFolders == null)
                {
                    _childFolders = new List<ITextCodeCodeSnippetFolder>();
                }

                return _childFolders;
            }
        }

        /// <summary>
        /// Gets an <see cref="IList{T}"/> of code snippet paths. The code snippet paths can point to a single
        /// code snippet or a folder of code snippets.
        /// </summary>
        public IList<string> CodeSnippetPaths
        {
            get 
            {
                if (_codeSnippetPaths == null)
                {
                    _codeSnippetPaths = new List<string>();
                }

                return _codeSnippetPaths;
            }
        }
    }
}
