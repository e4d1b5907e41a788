/*
 * Defines the formula editor's syntax language under a fixed key. The constructor registers, in
 * order, the data service, a completion provider built on that same service, a hint adornment
 * manager, and an error squiggle tagger. The formula producer type decides which hint manager is
 * used. The two nested hint managers differ only in the hint text they return.
 */
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.ConfigurationUI.Controls;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    /// <summary>
    /// Represents the expression language.
    /// </summary>
    internal class FormulaLanguage : SyntaxLanguage
    {
        /// <summary>
        /// The key is passed to the SyntaxLanguage base constructor.
        /// </summary>
        public static readonly string FormulaLanguageKey = "FormulaLanguage";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaLanguage"/> class.
        /// </summary>
        public FormulaLanguage(IFormulaDataService dataService,
            FormulaProducerType formulaProducerType)
            : base(FormulaLanguageKey)
        {
            // Setup some properties.
            this.RegisterService(dataService);
            // The completion provider is given the same data service instance that was just
            // registered.
            this.RegisterService(new FormulaCompletionProvider(dataService));

            // The boolean formula editor and regular formula editor have different hint text overlays.
            // Register the appropriate adornment manager for each case.
            if (formulaProducerType == FormulaProducerType.Boolean)
            {
                // Only the Boolean producer type gets the Boolean hint text; every other value
                // falls through to the analog hint manager.
                this.RegisterService(new AdornmentManagerProvider<BooleanFormulaHintAdornmentManager>(
                    typeof(BooleanFormulaHintAdornmentManager)));
            }
            else 
            {
                this.RegisterService(new AdornmentManagerProvider<AnalogFormulaHintAdornmentManager>(
                    typeof(AnalogFormulaHintAdornmentManager)));
            }            
            // The error squiggler is registered whichever hint manager was chosen.
            this.RegisterService(new CodeDocumentTaggerProvider<ErrorSquiggler>(
                typeof(ErrorSquiggler)));
        }

        #endregion

        private class AnalogFormulaHintAdornmentManager : HintAdornmentManager
        {
            public AnalogFormulaHintAdornmentManager(IEditorView view)
                : base(view)
            {
            }

            /// <summary>
            /// The base manager handles displaying the hint; this override supplies only the
            /// start-typing text for numeric formulas.
            /// </summary>
            protected override string HintText
            {
                get { return LocalizedStrings.Formula_HintText_StartTyping; }
            }
        }

        private class BooleanFormulaHintAdornmentManager : HintAdornmentManager
        {
            public BooleanFormulaHintAdornmentManager(IEditorView view)
                : base(view)
            {
            }

            /// <summary>
            /// Supplies the Boolean-specific start-typing hint; the rest of the behaviour comes
            /// from HintAdornmentManager.
            /// </summary>
            protected override string HintText
            {
                get { return LocalizedStrings.BooleanFormula_HintText_StartTyping; }
            }
        }
    }
}
