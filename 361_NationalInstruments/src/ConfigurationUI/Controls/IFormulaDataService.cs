using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace NationalInstruments.ConfigurationUI.Controls
{
    /// <summary>
    /// Contract providing data source for formula analysis and completion provider.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IFormulaDataService : INotifyPropertyChanged
    {
        /// <summary>
        /// The dynamically retrieved context driven completion items
        /// </summary>
        IEnumerable<CompletionItem> DynamicItems { get; }

        /// <summary>
        /// The static completion items defined in the formula grammar.
        /// </summary>
        IEnumerable<CompletionItem> StaticItems { get;}

        /// <summary>
        /// The syntax or semantic errors identified when parsing the most recently used input expression.
        /// </summary>
        IEnumerable<ISyntaxDiagnosticMessage> Errors { get; }

        /// <summary>
        /// The channel aliases used by current formula.
        /// </summary>
        IEnumerable<string> UsedAliases { get; }

        /// <summary>
        /// The channel aliases in the currently selected acquisition.
        /// </summary>
        IEnumerable<string> ValidAliases { get; }
    }
}
