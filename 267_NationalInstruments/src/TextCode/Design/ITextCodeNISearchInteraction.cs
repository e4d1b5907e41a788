using System;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Interface to interact with TELRAVIK Search Framework
    /// </summary>
    internal interface ITextCodeNISearchInteraction
    {
        /// <summary>
        /// event raised when the search has changed
        /// </summary>
        event EventHandler<SearchHasChangedEventArgs> SearchHasChanged;
    }
}
