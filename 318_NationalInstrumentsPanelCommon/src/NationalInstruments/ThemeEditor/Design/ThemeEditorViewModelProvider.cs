using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ThemeEditor.Design
{
    /// <summary>
    /// This class registers a view model the ThemeEditorViewModelProvider with the Service Manager.
    /// </summary>
    [ExportProvideViewModels(typeof(ThemeEditorEditControl))]
    public class ThemeEditorViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThemeEditorViewModelProvider"/> class.
        /// </summary>
        public ThemeEditorViewModelProvider()
        {
        }
    }
}
