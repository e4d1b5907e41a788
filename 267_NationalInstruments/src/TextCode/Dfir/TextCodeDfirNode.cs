using System.Threading.Tasks;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.TextCode.Dfir
{
    /// <summary>
    /// The default DFIR node to host a text code format language.
    /// </summary>
    public abstract partial class TextCodeDfirNode : Node, ITextCodeSemanticAnalysis, IDecomposeImplementation, ITypePropagationImplementation
    {
        #region Member

        private readonly TextCodeParser _parser;
        private readonly Dictionary<Terminal, VariableInfo> _terminalToInfoMap = new Dictionary<Terminal, VariableInfo>();
        private readonly ITextSnapshot _queuedSnapshot;
        private ITextSnapshot _parseSnapshot;
        private readonly List<string> _terminalNames = new List<string>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TextCodeDfirNode class with the specified parent and variable information.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="variableInfo">The information about the text code variables, which determines node terminals.</param>
        /// <param name="codeContent">The text code content.</param>
        /// <param name="parser">The text code parser.</param>
        protected TextCodeDfirNode(Node parent, IEnumerable<VariableInfo> variableInfo, ITextCodeContent codeContent, TextCodeParser parser)
            : base(parent)
        {
            // Each variable gets a terminal in enumeration order. _terminalNames keeps that same
            // order, so GetTerminalNameByIndex relies on terminal indexes following it.
            foreach (var info in variableInfo)
            {
                var direction = info.Direction;
                var terminal = CreateTerminal(direction, info.DataType);
                _terminalNames.Add(info.TerminalIdentifier);

                // The map is keyed by terminal, so each variable occupies its own entry even when
                // two variables share a name.
                _terminalToInfoMap[terminal] = info;
            }

            _parser = parser;

            // Content that is not an ITextDocument leaves both snapshots null, and ParseAsync then
            // returns null without parsing.
            if (codeContent is ITextDocument source)
            {
                // Both snapshots start out the same; they only diverge once UpdateDocumentText
                // adds a header or footer.
                _queuedSnapshot = source.CurrentSnapshot;
                _parseSnapshot = source.CurrentSnapshot;
            }
        }

        /// <summary>
        /// Initializes a new instance of the TextCodeDfirNode class with the specified parent and variable information.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="variableInfo">The information about the text code variables, which determines node terminals.</param>
        /// <param name="codeContent">The text code content.</param>
        /// <param name="parser">The text code parser.</param>
        /// <param name="lastParseResult">The last parse result</param>
        protected TextCodeDfirNode(Node parent, IEnumerable<VariableInfo> variableInfo, ITextCodeContent codeContent, TextCodeParser parser, IParseResult lastParseResult)
            : this(parent, variableInfo, codeContent, parser)
        {
            // The previous result is kept so the node carries a result before its first parse, and
            // also when ParseAsync later returns early.
            ParseResult = lastParseResult;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeDfirNode"/> class with specified field values.
        /// </summary>
        /// <param name="parent">The new parent node for the node copy.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="copyInfo">The copy information between old and new diagrams.</param>
        protected TextCodeDfirNode(Node parent, TextCodeDfirNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parent, nodeToCopy, copyInfo)
        {
            _terminalNames.AddRange(nodeToCopy._terminalNames);

            foreach (var variableInfoPair in nodeToCopy._terminalToInfoMap)
            {
                Terminal copyTerminal;
                // Only terminals that the copy info maps are carried over; a variable whose
                // terminal has no mapping is dropped from the copy. _terminalNames is still copied
                // in full, so the name list and the map can differ in length.
                if (copyInfo.TryGetMappingFor(variableInfoPair.Key, out copyTerminal))
                {
                    _terminalToInfoMap[copyTerminal] = variableInfoPair.Value;
                }
            }

            _parser = nodeToCopy.Parser;
            // The copy shares its snapshots and parse result with the source node rather than
            // parsing again.
            _queuedSnapshot = nodeToCopy._queuedSnapshot;
            _parseSnapshot = nodeToCopy._parseSnapshot;
            ParseResult = nodeToCopy.ParseResult;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the text code parser.
        /// </summary>
        public TextCodeParser Parser => _parser;

        /// <summary>
        /// Gets the parse result.
        /// </summary>
        public IParseResult ParseResult { get; private set; }

        /// <summary>
        /// Gets the variable information.
        /// </summary>
        public IEnumerable<VariableInfo> VariableInfo => _terminalToInfoMap.Values;

        /// <summary>
        /// Gets only the output variable information.
        /// </summary>
        public IEnumerable<VariableInfo> OutputVariableInfo => VariableInfo.Where(v => v.Direction == Direction.Output);

        /// <summary>
        /// Gets only the input variable information.
        /// </summary>
        public IEnumerable<VariableInfo> InputVariableInfo => VariableInfo.Where(v => v.Direction == Direction.Input);

        internal ITextSnapshot QueuedSnapshot => _queuedSnapshot;

        internal ITextSnapshot ParseSnapshot => _parseSnapshot;
        #endregion

        #region Methods
        /// <summary>
        /// Determines whether the variable name is valid.
        /// </summary>
        /// <param name="name">The variable name.</param>
        /// <returns><c>true</c> when the variable name is valid.</returns>
        protected abstract bool VariableNameIsValid(string name);

        /// <summary>
        /// Determines whether the <see cref="Node"/> should be decomposed.
        /// </summary>
        /// <param name="targetInfo">An object describing the target for the application. This
        /// may be needed to compute the desired decomposition implementation.</param>
        /// <returns>A value indicating when the <see cref="Node"/> should be decomposed.</returns>
        public DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) => DecomposeStrategy.AfterSemanticAnalysis;

        /// <summary>
        /// Gets the information from the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal in question.</param>
        /// <returns>The variable information.</returns>
        public VariableInfo GetInfoFromTerminal(Terminal terminal) => _terminalToInfoMap[terminal];

        /// <summary>
        /// Determines if the variable is bound in this node based in direction and name.
        /// </summary>
        /// <param name="name">The name of the variable.</param>
        /// <param name="direction">The direction of the variable.</param>
        /// <returns><c>true</c> when the variable is defined.</returns>
        public bool HasVariable(string name, Direction direction) => VariableInfo.Any(v => v.Name == name && v.Direction == direction);

        /// <summary>
        /// Attempts to get a terminal with a mapping to the variable name.
        /// </summary>
        /// <param name="variableName">The variable name to look up.</param>
        /// <param name="direction">The direction of the variable.</param>
        /// <param name="terminal">The terminal associated with the variable name.</param>
        /// <returns><c>true</c> when a terminal with the given variable name was located.</returns>
        public bool TryGetTerminalFromVariableName(string variableName, Direction direction, out Terminal terminal)
        {
            terminal = null;
            // The first match in dictionary enumeration order wins; when two variables share a
            // name and direction, which terminal comes back is not defined.
            foreach (var kvp in _terminalToInfoMap)
            {
                var variable = kvp.Value;
                if (variable.Name == variableName && variable.Direction == direction)
                {
                    terminal = kvp.Key;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the first <see cref="Terminal"/> with a mapping to the variable name.
        /// </summary>
        /// <param name="variableName">The variable name to look up.</param>
        /// <param name="direction">The direction of the variable.</param>
        /// <returns>A <see cref="Terminal"/> associated with the variable name or null if no terminal maps to the given variableName.</returns>
        public Terminal GetTerminalFromVariableName(string variableName, Direction direction)
        {
            // Returns null when no terminal matches, because the Try method clears its out value
            // first.
            TryGetTerminalFromVariableName(variableName, direction, out Terminal terminal);
            return terminal;
        }

        /// <summary>
        /// Called before semantic analysis begins.
        /// </summary>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        protected virtual void OnBeginSemanticAnalysis(ITypePropagationAccessor typePropagationAccessor)
        {
        }

        /// <summary>
        /// Called before textCodeParser parses. This allows the derived class to perform pre-parsing actions or even 
        /// insert a parse result without invoking the parse operation based on the state of specified
        /// <see cref="ITextCodeParseRequest"/>.
        /// </summary>
        /// <param name="parseRequest">The parse request object representing the parse request.</param>
        /// <returns>A value indicating whether to continue with the parse operation.</returns>
        protected virtual bool OnBeginParse(ITextCodeParseRequest parseRequest)
        {
            return true;
        }

        /// <summary>
        /// Called when the parse completes regardless of success or failure.
        /// </summary>
        protected virtual void OnParseComplete()
        {
        }

        /// <summary>
        /// Called when semantic analysis is complete.
        /// </summary>
        protected virtual void OnSemanticAnalysisComplete()
        {
        }

        /// <summary>
        /// Gets the type to use based on the terminals constraints and node state. If the type is not fixed, the suggested type will be used (user DataType if one exists, otherwise constraint).
        /// </summary>
        /// <param name="info">The information from the terminal.</param>
        /// <param name="suggestedType">If there is no UserDataType, the suggested type will be used regardless of the fixed nature of the constraint (aka type groups).</param>
        /// <returns>The type to use with the terminal.</returns>
        protected virtual ValriTor GetAcceptableDataType(VariableInfo info, ValriTor suggestedType)
        {
            // If the type isn't fixed, return the suggested type, regardless.
            if (!info.IsTypeFixed)
            {
                return suggestedType;
            }

            // Otherwise return the terminal's data type
            return info.DataType;
        }

        /// <summary>
        /// Gets the list of variable declarations currently available for referencing (defined outside the current node).
        /// </summary>
        /// <param name="direction">The direction of the requested variable.</param>
        /// <returns>A list of strings representing the current list of variables available is the desired direction.</returns>
        protected virtual IEnumerable<string> GetVariablesAvailable(Direction direction)
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Filters the text parse errors to supress errors in the text parse results. The context of the DFIR node is used to modify the text parse results.
        /// </summary>
        /// <param name="errors">The errors to filter.</param>
        /// <returns>The errors after the "filtering" occurs.</returns>
        protected virtual IEnumerable<IParserError> FilterTextParseErrors(IEnumerable<IParserError> errors)
        {
            return errors;
        }

        /// <summary>
        /// Tests a terminal connection for correctness. Errors are marked if the terminals shouldn't be connected.
        /// The base test ensures required inputs are wired.
        /// Other derived classes may also check that outputs are connected.
        /// </summary>
        /// <param name="terminal">The terminal to check.</param>
        /// <param name="accessor">The accessor required to check terminal connections.</param>
        protected virtual void TestTerminalConnection(Terminal terminal, ITypePropagationAccessor accessor)
        {
            if (terminal.Direction == Direction.Input)
            {
                // Only inputs are required to be wired by default; outputs are not checked.
                SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
            }
        }

        /// <summary>
        /// Determines whether the name is unacceptable as default name.
        /// </summary>
        /// <param name="name">The variable name.</param>
        /// <returns><c>true</c> when the variable name is unacceptable as default name.</returns>
        protected virtual bool NameIsUnacceptableDefault(string name) =>
            string.Equals(name, TextCodeStrings.PlaceholderTypeTerminalName, StringComparison.CurrentCulture);

        /// <summary>
        /// Determines whether the name conflicts with an existing name.
        /// </summary>
        /// <param name="name">The variable name.</param>
        /// <returns><c>true</c> when the name conflicts with an existing name.</returns>
        protected virtual bool VariableNameConflicts(string name) => false;

        /// <summary>
        /// Gets the text that represents the document header.
        /// </summary>
        protected virtual string GetDocumentHeaderText() => String.Empty;

        /// <summary>
        /// Gets the text that represents the document footer.
        /// </summary>
        protected virtual string GetDocumentFooterText() => String.Empty;

        /// <summary>
        /// Validates the names of the terminals checking for invalid, empty, duplicate, unacceptable default, 
        /// conflicting, and reporting variable linked errors. You may need to call this if types are propagating automatically on the diagram.
        /// </summary>
        protected virtual void ValidateTerminalNames()
        {
            var validateTerminalNames = new Action<IEnumerable<Terminal>>(terminals =>
            {
                var names = new HashSet<string>();
                foreach (var terminal in terminals)
                {
                    var info = GetInfoFromTerminal(terminal);

                    // These checks are independent, so one name can collect several tags, for
                    // example empty and invalid together.
                    if (string.IsNullOrWhiteSpace(info.Name))
                    {
                        info.AddTag(SemanticTags.EmptyNameTag);
                    }

                    if (NameIsUnacceptableDefault(info.Name))
                    {
                        info.AddTag(SemanticTags.DefaultNameTag);
                    }

                    if (!VariableNameIsValid(info.Name))
                    {
                        info.AddTag(SemanticTags.InvalidNameTag);
                    }

                    if (VariableNameConflicts(info.Name))
                    {
                        info.AddTag(SemanticTags.ConflictingNameTag);
                    }

                    // Only the second and later uses of a name get the duplicate tag; the first
                    // one stays untagged. The set is per direction, so an input and an output may
                    // share a name.
                    if (names.Contains(info.Name))
                    {
                        info.AddTag(SemanticTags.DuplicateTag);
                    }

                    names.Add(info.Name);
                }
            });

            // Inputs and outputs are checked in separate passes, each with its own name set, and
            // error terminals are left out of both.
            validateTerminalNames.Invoke(InputTerminals.Where(t => !t.IsErrorTerminal()));
            validateTerminalNames.Invoke(OutputTerminals.Where(t => !t.IsErrorTerminal()));

            // Find variables which are invalid and report
            _terminalToInfoMap.Where(kvp => !kvp.Value.IsValid).ForEach(kvp =>
            {
                ReportInvalidVariable(kvp.Key, kvp.Value);
            });
        }

        /// <summary>
        /// Reports each name problem that <see cref="ValidateTerminalNames"/> tagged on a variable as an error on its
        /// terminal (an unacceptable default name is reported as an invalid name).
        /// </summary>
        /// <param name="terminal">The terminal of the variable.</param>
        /// <param name="info">The variable's information with its tags.</param>
        protected virtual void ReportInvalidVariable(Terminal terminal, VariableInfo info)
        {
            if (info.HasEmptyName())
            {
                terminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, TextNodeMessageId.TerminalNameIsEmpty);
            }
            if (info.HasInvalidName() || info.HasUnacceptableDefaultName())
            {
                terminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, TextNodeMessageId.TerminalNameIsInvalid);
            }
            if (info.HasConflictingName())
            {
                terminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, TextNodeMessageId.TerminalNameConflicts);
            }
            if (info.IsDuplicate())
            {
                terminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, TextNodeMessageId.TerminalIsDuplicated);
            }
        }

        /// <summary>
        /// Validates the connections of the specified terminals.
        /// </summary>
        /// <param name="terminals">The terminals to verify connections.</param>
        /// <param name="accessor">The type propagation accessor.</param>
        protected internal virtual void ValidateTerminalConnections(IEnumerable<Terminal> terminals, ITypePropagationAccessor accessor)
        {
            foreach (var terminal in terminals)
            {
                TestTerminalConnection(terminal, accessor);
                var info = GetInfoFromTerminal(terminal);
                // A fixed-type variable forces its declared type onto the terminal; otherwise the
                // terminal keeps its current type.
                terminal.DataType = GetAcceptableDataType(info, terminal.DataType);
                // The info is refreshed after the type is set, so it records the final type.
                info.UpdateFromTerminal(terminal);
            }
        }

        /// <summary>
        /// Validates the connections of the input terminals.
        /// </summary>
        private void ValidateInputTerminals(ITypePropagationAccessor accessor)
        {
            // Skip(1) leaves the first input terminal out of connection testing and type fixing;
            // that first terminal is assumed not to map to a variable, and GetInfoFromTerminal
            // would throw on an unmapped terminal.
            ValidateTerminalConnections(InputTerminals.Skip(1), accessor);
        }

        /// <summary>
        /// Validates the connections of the output terminals.
        /// </summary>
        private void ValidateOutputTerminals(ITypePropagationAccessor accessor)
        {
            // Skip(1) leaves the first output terminal out, matching the input side, so only
            // variable terminals reach GetInfoFromTerminal.
            ValidateTerminalConnections(OutputTerminals.Skip(1), accessor);
        }

        /// <summary>
        /// Updates the document text if the header or footer has changed.
        /// </summary>
        private void UpdateDocumentText()
        {
            if (_parseSnapshot == null)
            {
                return;
            }

            // The stored header and footer may be null; mapping them to empty keeps the comparison
            // below from treating null and "" as a change.
            var oldHeader = _parseSnapshot.HeaderText ?? String.Empty;
            var oldFooter = _parseSnapshot.FooterText ?? String.Empty;

            var header = GetDocumentHeaderText();
            var footer = GetDocumentFooterText();

            // Normalize text
            header = header?.Replace("\r\n", "\n").Replace("\r", "\n") ?? String.Empty;
            footer = footer?.Replace("\r\n", "\n").Replace("\r", "\n") ?? String.Empty;

            // A new document is built only when the header or footer differs from the parse
            // snapshot. The queued snapshot keeps the user text, and _parseSnapshot becomes that
            // text wrapped in the new header and footer.
            if (header != oldHeader || footer != oldFooter)
            {
                var document = new CodeDocument();
                document.SetText(_queuedSnapshot.Text);
                document.SetHeaderAndFooterText(header, footer);
                _parseSnapshot = document.CurrentSnapshot;
            }
        }

        /// <summary>
        /// Adds the parse errors to the information node "documentation".
        /// This also filters out any parse errors which should be suppressed.
        /// </summary>
        private void AddTextParseErrors()
        {
            // When there is no result or no error list, no parse error messages are added.
            if (ParseResult != null && ParseResult.ParseErrors != null)
            {
                FilterTextParseErrors(ParseResult.ParseErrors).ForEach(e =>
                {
                    AddParseErrorToNode(this, _parseSnapshot, e);
                });
            }
        }

        /// <summary>
        /// Adds messages to the node about available variables and references.
        /// </summary>
        private void UpdateAvailableVariables()
        {
            // A derived class that returns null is treated as having no available variables.
            var variablesIn = GetVariablesAvailable(Direction.Input) ?? Enumerable.Empty<string>();
            var variablesOut = GetVariablesAvailable(Direction.Output) ?? Enumerable.Empty<string>();
            // SortedSet both orders the names and removes duplicates before they go into the
            // message.
            var sortedIn = new SortedSet<string>(variablesIn);
            var sortedOut = new SortedSet<string>(variablesOut);

            var parameters = new Dictionary<string, object>();
            var message = new AvailableVariablesMessageParameter(sortedIn, sortedOut);
            parameters.Add(TextNodeMessageKeys.ActionMessageParameter, message);
            this.SetDfirMessage(MessageSeverity.Information, TextNodeMessageKeys.ActionMessage, TextNodeMessageId.TerminalsAvailable, parameters);
        }

        /// <summary>
        /// Adds the parse result to the information node so it can be used in assocatied BD nodes.
        /// </summary>
        private void ReflectParseResult()
        {
            var parameters = new Dictionary<string, object>();
            // Both snapshots travel with the result, so consumers can tell the parsed text apart
            // from the user's text.
            var message = new ParseResultMessageParameter(ParseResult, Parser, _parseSnapshot, _queuedSnapshot);
            parameters.Add(TextNodeMessageKeys.ActionMessageParameter, message);
            this.SetDfirMessage(MessageSeverity.Information, TextNodeMessageKeys.ActionMessage, TextNodeMessageId.ParseResultAvailable, parameters);
        }

        /// <summary>
        /// Adds a parse error to the node with line number and column information.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="snapshot">The code snapshot.</param>
        /// <param name="error">The parser error.</param>
        private static void AddParseErrorToNode(Node node, ITextSnapshot snapshot, IParserError error)
        {
            var message = new DfirMessage(GetSeverity(error.Level), BuiltInMessageCategory.Semantic, TextNodeMessageId.ErrorInTextCode);
            var position = new TextPositionRange(error.Range.StartLine, error.Range.StartColumn, error.Range.EndLine, error.Range.EndColumn);
            // The line and column range is turned into offsets within the parse snapshot, the one
            // that includes the header, so the offsets match the text that was actually parsed.
            var range = snapshot.PositionRangeToTextRange(position);

            message.AddAttribute(TextNodeMessageKeys.Description, error.ErrorMessage);
            message.AddAttribute(TextNodeMessageKeys.LineNumber, error.Range.Start.DisplayLine);
            message.AddAttribute(TextNodeMessageKeys.LinePosition, error.Range.Start.DisplayColumn);
            message.AddAttribute(TextNodeMessageKeys.TextRange, new TextOffsetRange(range.StartOffset, range.EndOffset), false);

            node.SetDfirMessage(message);
        }

        /// <summary>
        /// Gets the message severity from the error level.
        /// </summary>
        private static MessageSeverity GetSeverity(ErrorLevel level)
        {
            switch (level)
            {
                case ErrorLevel.Error: return MessageSeverity.Error;
                case ErrorLevel.Warning: return MessageSeverity.Warning;
                case ErrorLevel.Message: return MessageSeverity.Information;
                // Any level not listed here is treated as an error rather than being dropped.
                default: return MessageSeverity.Error;
            }
        }

        /// <summary>
        /// Initiates the parsing of the code contained in this node.
        /// </summary>
        /// <param name="cancellationToken">A <see cref="CompileCancellationToken"/> which can be used to check for an ongoing
        /// compilation cancellation request.</param>
        /// <returns>The parse result, or null when there is nothing to parse or the compilation was cancelled.</returns>
        public async Task<IParseResult> ParseAsync(CompileCancellationToken cancellationToken)
        {
            // A missing parser, missing snapshot or pending cancellation returns null without
            // touching ParseResult.
            if (Parser == null || _parseSnapshot == null || cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            // The reader starts at offset 0 of the parse snapshot, so the header text is part of
            // what gets parsed.
            var reader = new NationalInstruments.Restricted.TextCode.Text.TextCodeTokenReader(_parseSnapshot.GetReader(0));
            var request = Parser.CreateParseRequest(reader, this, cancellationToken);
            // When OnBeginParse returns false, no parse runs and OnParseComplete is not called;
            // the method then returns whatever ParseResult already holds, which a derived class
            // may have set.
            if (OnBeginParse(request))
            {
                ParseResult = await Parser.ParseTextCodeAsync(request, new TextCodeParseContext(GetType()));
                OnParseComplete();
            }
            return ParseResult;
        }

        /// <summary>
        /// Does the type propagation steps; clear the messages, pull the input types, validate the terminals,
        /// parse the code, and update messaging.
        /// </summary>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The global cancellation token.</param>
        public async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only the action messages are cleared here, so the available-variables and
            // parse-result messages set below replace the ones from the previous pass.
            this.ClearDfirMessages(TextNodeMessageKeys.ActionMessage);

            InputTerminals.Where(t => !t.IsErrorTerminal()).ForEach(t =>
            {
                // Ensure inputs have a type
                SemanticAnalysisTools.PullInputType(t);
            });

            OnBeginSemanticAnalysis(typePropagationAccessor);
            // Inputs are validated before the parse so terminal types are settled when parsing
            // starts, while outputs are validated after it so they can reflect the new parse
            // result.
            ValidateInputTerminals(typePropagationAccessor);
            // The header and footer must be brought up to date before ParseAsync, because
            // ParseAsync reads _parseSnapshot, which this call may replace.
            UpdateDocumentText();
            // The returned result is ignored here because ParseAsync also stores it in
            // ParseResult. A null return, from cancellation or nothing to parse, leaves the
            // previous ParseResult in place.
            await ParseAsync(cancellationToken);
            ValidateOutputTerminals(typePropagationAccessor);
            // Name checks run after output validation because UpdateFromTerminal can change the
            // variable info that these checks tag.
            ValidateTerminalNames();
            AddTextParseErrors();
            UpdateAvailableVariables();
            ReflectParseResult();
            OnSemanticAnalysisComplete();
        }
        #endregion
    }
}
