/*
 * Acts as the view model for a C code node: it supplies the node icon, adds three debugger
 * commands to the base command bindings, and shows those commands in the context menu when the
 * click falls in the text editor. The commands are add watch expression, set next statement and
 * run to cursor. The two stepping commands go through the shared CDebuggerSuspensions export and
 * act on the caret line of the node's document view model. The watch expression is the selected
 * text or, failing that, the expression the parse result finds at the caret. Context help starts
 * from a general node topic and switches to a per-function topic when the mouse is over an
 * identifier declared in the help info, so CreateContextHelpServices must run before any help ID
 * is built.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Design;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Restricted.CCode.Text.AutoCompletion;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Restricted.CCode.Modeling;

namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>Provides the view model for a CNode.</summary>
    public class CNodeViewModel : TextNodeViewModel, IExpressionCommandTarget
    {
        /// <summary>
        /// Stays null until CreateContextHelpServices runs, yet CreateHelpId dereferences it
        /// whenever the location is an identifier token.
        /// </summary>
        private HelpInfo _helpInfo;
        internal const string SingleSelectContext = "CNodeSingleSelectContext";
        internal const string ResourceImagesPath = "Resources/Images/";

        /// <summary>
        /// Built on the first read of CommandBindings and never reset, so each instance builds its
        /// bindings once.
        /// </summary>
        private IEnumerable<CommandBinding> _commandBindings;

        /// <summary>
        /// Help IDs have the form "domain:topic": this domain is used for identifiers found in
        /// _helpInfo, and GeneralDomainId with GeneralHelpId for everything else.
        /// </summary>
        internal const string FunctionsDomainId = "NI.LV.CNode.Functions";
        internal const string GeneralDomainId = "NI.LV.CNode.CNodeFrame";
        private const string GeneralHelpId = "CNode";

        /// <summary>
        /// Initializes a new instance of the <see cref="CNodeViewModel"/> class.
        /// </summary>
        /// <param name="node">The model for this view model.</param>
        public CNodeViewModel(Node node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(CNodeViewModel), "Resources/CNode"); }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate argument non-null", Justification = "The origin of the definition should be accounted for.")]
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = ForegroundUri
                };
            }
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Contracts", "CC1037", Justification = "We control when root model is setup so we know that textFunctionSelectableItem won't be null")]
        public override DocumentRange GetHighlightTextRangeFromFindOptions(FindViewModelOptions options)
        {
            // The base class tries to derive a range from the matched text first; the fallback
            // below runs only when that range is invalid.
            DocumentRange highlightRange = base.GetHighlightTextRangeFromFindOptions(options);

            // We did not find a range to highlight based on the selected text so try to highlight what we attached to the result set
            if (highlightRange.IsInvalid)
            {
                var pendingRange = TextOffsetRange.Invalid;
                // FirstOrDefault returns the first string that TryParse accepts, so a non-null
                // result means pendingRange holds the range parsed from that string.
                if (options.QueryService<string>().FirstOrDefault(s => TextOffsetRange.TryParse(s, out pendingRange)) != null)
                {
                    Log.Assert(2807493501u, !pendingRange.IsInvalid,
                               "Attached an invalid range? Or TryParse returned true w/o setting pendingRange?");
                    // Converts the stored offsets into a range within this node's text content.
                    highlightRange = pendingRange.ToRangeInDocument(base.TextCodeContent);
                }
            }
            // Can still be invalid when no attached string parsed as a range.
            return highlightRange;
        }

        /// <inheritdoc />
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                if (_commandBindings == null)
                {
                    // Bindings go in this order: base, then the three C debugger commands, then
                    // the mapped bindings. ToList stores a fixed list, so the lazy Concat chain is
                    // not rebuilt on every read.
                    _commandBindings = base.CommandBindings.Concat(
                        new[]
                        {
                            new CommandBinding(
                                CCodeEditorCommands.AddExpressionCommand,
                                OnAddExpression,
                                CanAddExpression),
                            new CommandBinding(
                                CCodeEditorCommands.SetNextStatementCommand,
                                OnSetNextStatement,
                                CanSetNextStatement),
                            new CommandBinding(
                                CCodeEditorCommands.RunToCursorCommand,
                                OnRunToCursor,
                                CanRunToCursor)
                        }).
                                        Concat(TextCodeNodeDocumentViewModel.MappedOverrodeCommandBindings).ToList();
                }

                return _commandBindings;
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Clicks outside the text editor get only the base menu; inside it, a separator comes
            // before the three debugger commands.
            if (IsPointInTextEditor(args.Position))
            {
                args.AddCommands(
                    CommandHelpers.SeparatorItem,
                    CCodeEditorCommands.AddExpressionCommand,
                    CCodeEditorCommands.SetNextStatementCommand,
                    CCodeEditorCommands.RunToCursorCommand);
            }
        }

        /// <summary>
        /// Adds an expression to the debugger based on the node text or the selected text.
        /// </summary>
        /// <returns>The <see cref="CExpression"/> that was added to the debugger.</returns>
        public CExpression AddExpression()
        {
            // Returns null without touching the expression manager when the expression is empty or
            // whitespace; otherwise the expression is registered with the manager for this node's
            // model.
            string expression = GetWatchExpression();

            if (!String.IsNullOrWhiteSpace(expression))
            {
                return CExpressionManager.GetExpressionManager(this.Model).SetExpression(expression);
            }

            return null;
        }

        /// <summary>
        /// Determines if <see cref="AddExpression"/> would be able to execute.
        /// </summary>
        /// <returns>True if there is an expression that can be added.</returns>
        public bool CanAddExpression()
        {
            // Enabled whenever GetWatchExpression yields any non-empty string.
            return !String.IsNullOrEmpty(GetWatchExpression());
        }

        internal string GetWatchExpression()
        {
            // The "as" cast gives null for any other parse result type, and then only selected
            // text can produce an expression.
            return TextCodeNodeDocumentViewModel.GetWatchExpression(
                // In this iteration we only have C Code.
                this.TextCodeNode.GetParseResult() as Text.Parsing.ParseResult);
        }

        private void OnAddExpression(object sender, ExecutedRoutedEventArgs e)
        {
            // The new expression is shown on the edit site only when AddExpression actually
            // created one.
            var expression = this.AddExpression();
            if (expression != null)
            {
                expression.Show(this.EditSite);
            }
        }

        private void CanAddExpression(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanAddExpression();
        }

        internal void SetNextStatementOnCurrentLine()
        {
            // The debugger receives the owning definition, the node's debugging file name and the
            // caret line exactly as the document view model reports it.
            Host.GetSharedExportedValue<CDebuggerSuspensions>().WithActiveSuspension(
                        (suspension) =>
                        {
                            // A direct cast, so it throws InvalidCastException if the text code
                            // node is not a CCodeNode.
                            CCodeNode node = (CCodeNode)this.TextCodeNode;
                            suspension.Debugger.SetNextStatement(
                                this.TextCodeNode.Owner.Definition,
                                node.DebuggingFileName,
                                this.TextCodeNodeDocumentViewModel.CurrentCaretLine);
                        });
        }

        internal bool CanSetNextStatementOnCurrentLine()
        {
            // The predicate requires a node-level suspension whose debugger reports that the
            // owning definition allows set next statement.
            return Host.GetSharedExportedValue<CDebuggerSuspensions>().TestActiveSuspension(
                suspension =>
                        suspension.IsNodeSuspension
                        && suspension.Debugger.CanSetNextStatement(
                                   this.TextCodeNode.Owner.Definition));
        }

        private void OnSetNextStatement(object sender, ExecutedRoutedEventArgs e)
        {
            this.SetNextStatementOnCurrentLine();
        }

        private void CanSetNextStatement(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanSetNextStatementOnCurrentLine();
        }

        private void CanRunToCursor(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.CanRunToCursorOnCurrentLine();
        }

        private void OnRunToCursor(object sender, ExecutedRoutedEventArgs e)
        {
            this.RunToCursorOnCurrentLine();
        }

        internal void RunToCursorOnCurrentLine()
        {
            // Unlike SetNextStatementOnCurrentLine, this passes only the file name and caret line,
            // not the owning definition.
            Host.GetSharedExportedValue<CDebuggerSuspensions>().WithActiveSuspension(
                     (suspension) =>
                     {
                         CCodeNode node = (CCodeNode)this.TextCodeNode;
                         suspension.Debugger.RunToLine(
                             node.DebuggingFileName,
                             this.TextCodeNodeDocumentViewModel.CurrentCaretLine);
                     });

        }

        internal bool CanRunToCursorOnCurrentLine()
        {
            // The same test as for set next statement, except that it asks the debugger about
            // running to the cursor.
            return Host.GetSharedExportedValue<CDebuggerSuspensions>().TestActiveSuspension(
                suspension =>
                        suspension.IsNodeSuspension
                        && suspension.Debugger.CanRunToCursor(
                                   this.TextCodeNode.Owner.Definition));
        }

        /// <inheritdoc /> 
        [SuppressMessage("Microsoft.Contracts", "CC1037", Justification = 
            "Class invariants also make sure the seemingly miss-alignment of the tokenIndex is true." +
            "Otherwise it won't have found it.")]
        public override void CreateContextHelpServices()
        {
            // _helpInfo is created before the services because the info service's initial ID comes
            // from CreateHelpId. CreateHelpId(null) always gives "NI.LV.CNode.CNodeFrame:CNode".
            base.CreateContextHelpServices();
            _helpInfo = new HelpInfo(Host);
            SetService<IContextHelpInfoService>(
                new CNodeContextHelpInfoService(this, CreateHelpId(null), Element.Documentation.Name, true));
            SetService<IContextHelpHtmlService>(new CNodeContextHelpHtmlService(this));
            // The static image path is built from "NI.LV.CNode.CNodeFrame_CNode" under
            // ResourceImagesPath.
            SetService<IContextHelpNodeVisualService>(
                new DefaultContextHelpVisualService(
                    ResourceImagesPath + HelpCommonHelpers.ConstructContextHelpStaticImagePath(
                        GeneralDomainId + "_" + GeneralHelpId), this));
        }

        /// <summary>
        /// Whether the context menu's click (the parameter's <see cref="ContextMenuInfo"/>) hit this node's
        /// C editor: its text area or its margin. The debugging commands are off there.
        /// </summary>
        internal bool IsMouseClickInsideEditor(object parameter)
        {
            // Returns false when the parameter carries no ContextMenuInfo or the click position is
            // invalid.
            var contextMenuInfo = parameter.QueryService<ContextMenuInfo>().FirstOrDefault();
            if (contextMenuInfo == null || contextMenuInfo.ClickPosition == UIPosition.InvalidPosition)
            {
                return false;
            }

            var location = GetEditorLocationFromMousePosition(contextMenuInfo.ClickPosition);
            // Any resolved area except Border counts as inside, including the text and the margin.
            return location != null && location.EditorArea != EditorArea.Border;
        }

        private string CreateHelpId(IEditorLocation editorLocation)
        {
            // Traces: a null location, a non-text area, a non-identifier token or an unknown
            // identifier gives "NI.LV.CNode.CNodeFrame:CNode". An identifier such as "printf" that
            // _helpInfo declares gives "NI.LV.CNode.Functions:printf".
            string domainId = GeneralDomainId;
            string helpId = GeneralHelpId;

            //If editor location is a tokenized element at the bottom level
            if (editorLocation != null && editorLocation.EditorArea == EditorArea.Text
                && editorLocation.GetLexicalTokenId() == (int)Text.Lexing.DefaultStateLexer.TokenIds.Identifier)
            {
                string tokenText = editorLocation.GetLexicalTokenText();
                if (_helpInfo.ContainsDeclaration(tokenText))
                {
                    domainId = FunctionsDomainId;
                    helpId = tokenText;
                }
            }
            return domainId + ":" + helpId;
        }

        /// <summary>
        /// Recomputes the help ID from the mouse position on every request instead of using the
        /// fixed ID passed to the base constructor.
        /// </summary>
        private sealed class CNodeContextHelpInfoService : TextNodeContextHelpInfoService
        {
            private readonly CNodeViewModel _viewModel;
            private readonly string _displayName;

            public CNodeContextHelpInfoService(CNodeViewModel viewModel, string helpId, string displayName, bool providesHelp)
                : base(viewModel, helpId, displayName, providesHelp)
            {
                _viewModel = viewModel;
                _displayName = displayName;
            }

            /// <inheritdoc />
            public override string GetHelpId(UIPosition mousePosition)
            {
                return _viewModel.CreateHelpId(_viewModel.GetEditorLocationFromMousePosition(mousePosition));
            }

            public override string ContextHelpDisplayName
            {
                get { return _displayName; }
            }
        }

        private sealed class CNodeContextHelpHtmlService : IContextHelpHtmlService
        {
            private readonly CNodeViewModel _viewModel;

            public CNodeContextHelpHtmlService(CNodeViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            /// <inheritdoc />
            public string ContextHelpHtmlHeader
            {
                get
                {
                    // Uses the live mouse position over the view, so the header follows whatever
                    // token the pointer is over at the time it is read.
                    UIPosition position = UIPosition.GetCurrentMousePosition(_viewModel.View);
                    var id = _viewModel.CreateHelpId(_viewModel.GetEditorLocationFromMousePosition(position));
                    string[] parts = id.Split(new char[] { ':' });
                    // The general topic, or an ID that does not split into exactly two parts,
                    // gives no header; otherwise the header is the function name, for example
                    // "printf".
                    if (parts.Length != 2 || parts[1].Equals(GeneralHelpId))
                    {
                        return string.Empty;
                    }
                    return parts[1];
                }
            }
        }
    }

    internal static class Extensions
    {
        internal static string GetWatchExpression(this TextCodeNodeDocumentViewModel vm, Text.Parsing.ParseResult parseResult)
        {
            string expression = vm.SelectedText;
            if (!String.IsNullOrWhiteSpace(expression))
            {
                return expression;
            }

            // Without a parse result there is nothing to analyze at the caret, so an empty string
            // is returned.
            if (null == parseResult)
            {
                return String.Empty;
            }

            int row = vm.CurrentCaretLine - 1;
            int column = vm.CurrentCaretColumn - 1;

            expression = parseResult.Analyzer.GetExpressionFromPosition(
                new TextPosition(
                            row < 0 ? 0 : row,
                            column < 0 ? 0 : column));

            // The analyzer may find no expression at that position; null is turned into an empty
            // string so callers can rely on a non-null result.
            return expression ?? string.Empty;
        }
    }
}
