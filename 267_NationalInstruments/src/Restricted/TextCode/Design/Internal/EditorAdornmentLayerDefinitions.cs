/*
 * Supplies the editor's custom adornment layers: column rules, code highlight, breakpoint
 * highlight, current scope and execution position. Each layer is built once, on the first read of
 * its property, and then cached in a static field. A layer has a display name and a list of
 * orderings that place it before or after the editor's built-in layers and the other layers here.
 * Some getters read other getters to get their keys, so reading one property can also create the
 * layers it refers to.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Text.Utility;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Together the orderings give this sequence: TextBackground, Highlight, then code and
    /// breakpoint highlight, Selection, CollapsedRegion, Squiggle, column rules, TextForeground,
    /// current scope, execution position, Caret. The references between layers must stay acyclic.
    /// Each field is assigned only after its constructor call returns, so two getters that named
    /// each other would recurse without end.
    /// </summary>
    internal static class EditorAdornmentLayerDefinitions
    {
        /// <summary>
        /// The backing fields stay null until the matching property is first read, and they are
        /// never reset after that.
        /// </summary>
        private static AdornmentLayerDefinition _breakpointHighlight;
        private static AdornmentLayerDefinition _columnRules;
        private static AdornmentLayerDefinition _currentScope;
        private static AdornmentLayerDefinition _codeHighlight;
        private static AdornmentLayerDefinition _executionPosition;

        /// <summary>
        /// Gets the column rules layer definition.
        /// </summary>
        /// <value>The column rules layer definition.</value>
        public static AdornmentLayerDefinition ColumnRules
        {
            get
            {
                // Reading ColumnRules also creates CurrentScope and then ExecutionPosition,
                // because this list needs their keys.
                if (_columnRules is null)
                {
                    // Column rules go above squiggles but below the text foreground, so the text
                    // is ordered after the rule lines.
                    _columnRules = new AdornmentLayerDefinition(
                        "Column Rules",
                        new Ordering[]
                            {
                                new Ordering(AdornmentLayerDefinitions.TextBackground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Highlight.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Selection.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.CollapsedRegion.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Squiggle.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.Before),
                                new Ordering(CurrentScope.Key, OrderPlacement.Before),
                                new Ordering(ExecutionPosition.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.Before)
                            });
                }

                return _columnRules;
            }
        }

        /// <summary>
        /// Gets the code highlight layer definition.
        /// </summary>
        /// <value>The code highlight layer definition.</value>
        public static AdornmentLayerDefinition CodeHighlight
        {
            get
            {
                if (_codeHighlight is null)
                {
                    // Code highlight sits just after the built-in highlight and before selection,
                    // so the selection is ordered after it. The list does not name
                    // BreakpointHighlight, so the order between those two is not fixed here.
                    _codeHighlight = new AdornmentLayerDefinition(
                        "Code highlight",
                        new Ordering[]
                            {
                                new Ordering(AdornmentLayerDefinitions.TextBackground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Highlight.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Selection.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.CollapsedRegion.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Squiggle.Key, OrderPlacement.Before),
                                new Ordering(ColumnRules.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.Before),
                                new Ordering(CurrentScope.Key, OrderPlacement.Before),
                                new Ordering(ExecutionPosition.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.Before)
                            });
                }

                return _codeHighlight;
            }
        }

        /// <summary>
        /// Gets the breakpoint highlight layer definition.
        /// </summary>
        /// <value>The breakpoint highlight layer definition.</value>
        public static AdornmentLayerDefinition BreakpointHighlight
        {
            get
            {
                if (_breakpointHighlight is null)
                {
                    // Breakpoint highlight uses the same orderings as CodeHighlight. Reading it
                    // creates ColumnRules, CurrentScope and ExecutionPosition as well.
                    _breakpointHighlight = new AdornmentLayerDefinition(
                        "Breakpoint highlight",
                        new Ordering[]
                            {
                                new Ordering(AdornmentLayerDefinitions.TextBackground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Highlight.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Selection.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.CollapsedRegion.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Squiggle.Key, OrderPlacement.Before),
                                new Ordering(ColumnRules.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.Before),
                                new Ordering(CurrentScope.Key, OrderPlacement.Before),
                                new Ordering(ExecutionPosition.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.Before)
                            });
                }

                return _breakpointHighlight;
            }
        }
        /// <summary>
        /// Gets the current scope layer definition.
        /// </summary>
        /// <value>The current scope layer definition.</value>
        public static AdornmentLayerDefinition CurrentScope
        {
            get
            {
                if (_currentScope is null)
                {
                    // Current scope follows every built-in text layer, including TextForeground.
                    // It comes before only the execution position and the caret.
                    _currentScope = new AdornmentLayerDefinition(
                        "Current Scope",
                        new Ordering[]
                            {
                                new Ordering(AdornmentLayerDefinitions.TextBackground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Highlight.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Selection.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.CollapsedRegion.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Squiggle.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.After),
                                new Ordering(ExecutionPosition.Key, OrderPlacement.Before),
                                new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.Before)
                            });
                }

                return _currentScope;
            }
        }

        /// <summary>
        /// Gets the execution position layer definition.
        /// </summary>
        /// <value>The execution position layer definition.</value>
        public static AdornmentLayerDefinition ExecutionPosition
        {
            get
            {
                if (_executionPosition == null)
                {
                    // Execution position refers only to built-in layers, so it is where the chain
                    // of lazy creation ends. It follows all text layers and comes before only the
                    // caret.
                    _executionPosition = new AdornmentLayerDefinition(
                        "Execution Position",
                        new Ordering[]
                            {
                                new Ordering(AdornmentLayerDefinitions.TextBackground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Highlight.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Selection.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.CollapsedRegion.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Squiggle.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.TextForeground.Key, OrderPlacement.After),
                                new Ordering(AdornmentLayerDefinitions.Caret.Key, OrderPlacement.Before)
                            });
                }

                return _executionPosition;
            }
        }
    }
}
