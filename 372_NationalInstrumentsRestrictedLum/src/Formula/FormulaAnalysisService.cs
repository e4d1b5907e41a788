/*
 * Parses a formula script with the ANTLR-generated lexer and parser, then runs a staged analysis
 * on the tree: a semantic pass that fills UsedChannels, a channel existence check, and type
 * propagation. All stages write into one shared diagnostics list, and each later stage runs only
 * while that list is still empty, so the first stage to report anything ends the analysis. The
 * parsed Tree, the used channels and the ResultType are kept on the instance after DoAnalysis
 * returns. A debugger proxy shows the stored tree as a dot graph.
 */
using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.ConfigurationUI.FormulaAnalyzer;
using Debug = System.Diagnostics.Debug;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    [System.Diagnostics.DebuggerTypeProxy(typeof(FormulaAnalysisServiceDebuggerProxy))]
    internal class FormulaAnalysisService
    {
        private readonly GetDataTypeForAlias _getDataTypeForAlias;
        private readonly Predicate<string> _channelExistenceChecker;

        internal string Script { get; }
        internal CommonTree Tree { get; private set; }
        internal NationalInstruments.DataTypes.ValriTor ResultType { get; private set; }
        /// <summary>
        /// The semantic analyzer is given this same dictionary instance and fills it during
        /// DoAnalysis.
        /// </summary>
        internal IDictionary<string, IList<int>> UsedChannels { get; } = new Dictionary<string, IList<int>>();

        internal FormulaAnalysisService(string script, GetDataTypeForAlias getDataTypeForAlias, Predicate<string> channelExistenceChecker)
        {
            Script = script;
            _getDataTypeForAlias = getDataTypeForAlias;
            _channelExistenceChecker = channelExistenceChecker;
        }

        /// <summary>
        /// Returns the diagnostics and the tree. The tree is null when parsing reported an error.
        /// ResultType is set only when every earlier stage left the message list empty; otherwise
        /// it keeps its previous value.
        /// </summary>
        internal Tuple<List<ConfigurationUI.FormulaAnalyzer.ISyntaxDiagnosticMessage>, CommonTree> DoAnalysis()
        {
            if (string.IsNullOrEmpty(Script))
            {
                // A null or empty script gives no messages and a new empty tree, and leaves Tree
                // and ResultType unchanged.
                return Tuple.Create(new List<ConfigurationUI.FormulaAnalyzer.ISyntaxDiagnosticMessage>(), new CommonTree());
            }
            var parseResult = Parse(Script);
            var messages = parseResult.Item1;
            // Only error-level messages stop here. Any other parse messages stay in the list and
            // will end the analysis at the next check that the list is empty.
            if (messages.ContainsError())
            {
                return Tuple.Create(messages, (CommonTree)null);
            }
            Tree = parseResult.Item2;
            var formulaSemanticAnalyzer = new FormulaSemanticAnalyzer(UsedChannels);
            formulaSemanticAnalyzer.VisitTree(Tree, messages);
            // An expression with no channel references is reported as EmptyExpression, even though
            // it parsed and passed the semantic pass.
            if (UsedChannels.IsEmpty())
            {
                messages.Add(new SyntaxDiagnosticMessage(SyntaxDiagnosticMessageId.EmptyExpression));
                return Tuple.Create(messages, Tree);
            }
            if (!messages.IsEmpty())
            {
                return Tuple.Create(messages, Tree);
            }
            // The existence callback is reached only after the semantic pass produced no messages.
            var channelExistenceVerifier = new ChannelExistenceVerifier(_channelExistenceChecker);
            channelExistenceVerifier.Verify(Tree, messages);
            if (!messages.IsEmpty())
            {
                return Tuple.Create(messages, Tree);
            }

            var formulaTypePropagation = new FormulaTypePropagation(_getDataTypeForAlias);
            ResultType = formulaTypePropagation.DoTypePropagation(Tree, messages);
            // The type from propagation is converted to its outer type before it is stored.
            ResultType = FormulaTypePropagation.GetOuterTypeFromInner(ResultType);
            return Tuple.Create(messages, Tree);
        }

        /// <summary>
        /// The lexer and parser share the errors list, so lexical and syntax diagnostics come back
        /// together. The tree is returned even when errors were recorded.
        /// </summary>
        internal static Tuple<List<ConfigurationUI.FormulaAnalyzer.ISyntaxDiagnosticMessage>, CommonTree> Parse(string script)
        {
            var errors = new List<ConfigurationUI.FormulaAnalyzer.ISyntaxDiagnosticMessage>();
            var inputStream = new ANTLRStringStream(script);
            var lexer = new FormulaLexer(inputStream, null, errors);
            var tokenStream = new CommonTokenStream(lexer);
            var parser = new FormulaParser(tokenStream, null, errors);
            var tree = (CommonTree) parser.script().Tree;
            return Tuple.Create(errors, tree);
        }
    }

    /// <summary>
    /// Debugger view of a FormulaAnalysisService. Tree is null until DoAnalysis has stored a parsed
    /// tree.
    /// </summary>
    internal class FormulaAnalysisServiceDebuggerProxy
    {
        private readonly CommonTree _tree;
        private readonly string _script;

        internal FormulaAnalysisServiceDebuggerProxy(FormulaAnalysisService service)
        {
            _tree = service.Tree;
            _script = service.Script;
        }

        public NationalInstruments.Dfir.DotGraphDebuggerDisplay AstDotString => new NationalInstruments.Dfir.DotGraphDebuggerDisplay("Formula_AST", DotBuilder.MakeDotString(_tree, _script));
    }
}
