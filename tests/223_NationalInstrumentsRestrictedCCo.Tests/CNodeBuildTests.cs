using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.Text;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// A C node's code on its dataflow node, parsed by the C node parser inside the wrapper its terminals make, and the
    /// library call its dataflow is scripted with.
    /// </summary>
    public class CNodeBuildTests
    {
        private sealed class Variable : CVariable
        {
        }

        // A terminal's variable as the node hands it to its dataflow node.
        internal static VariableInfo Info(string name, NationalInstruments.SourceModel.Direction direction, ValriTor type)
        {
            var variable = new Variable();
            variable.Name = name;
            variable.Direction = direction;
            variable.DataType = type;
            return new VariableInfo(variable);
        }

        internal static CNodeDfirNode CreateNode(string code, params VariableInfo[] terminals)
        {
            var host = CLexingTests.Compose(typeof(ContextualHelp.HelpIndexPathLookup));
            var provider = new LanguageServiceProvider(new CLexingTests.CLanguageServices(), host, null);
            var content = new TextCodeEditorDocument(new TextCodeContentDocument()) { Language = new TextCodeSyntaxLanguage(provider) };
            content.SetText(code);
            var parser = new CNodeParser(host, host.GetSharedExportedValue<IStateLexerProvider>(), new CodeContextProvider());
            var root = DfirRoot.Create();
            return new CNodeDfirNode(root.BlockDiagram, "node.dll", "CNode/node.dll", terminals, content, parser, Linking.ExtendedQualifiedName.Empty);
        }

        [Fact]
        public void TheNodesCodeIsParsedInsideTheEntryPointThatItsTerminalsMake()
        {
            const string code = "b = a + 1;";
            var node = CreateNode(
                code,
                Info("a", NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32),
                Info("b", NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32));

            node.ParseAsync(CompileCancellationToken.NonCancellableToken).Wait();

            // The C parser's analyzer holds the whole source: the wrapper's entry point (from the terminals) around the
            // user's code, whose first and last characters it keeps so that messages point into the node's text.
            var analyzer = Assert.IsType<CNodeSemanticAnalyzer>(((ParseResult)node.ParseResult).Analyzer);
            var source = analyzer.SourceCode;
            Assert.Equal(code, source.Substring(analyzer.FirstVisibleCharacterOffset, analyzer.LastVisibleCharacterOffset - analyzer.FirstVisibleCharacterOffset + 1));
            var prefix = source.Substring(0, analyzer.FirstVisibleCharacterOffset);
            Assert.Contains("__cnode_EntryPoint(void *__cnode_func_instance, int __cnode_func_param_a, int* __cnode_func_param_b)", prefix);
            Assert.Contains("*__cnode_func_param_b = b;", source.Substring(analyzer.LastVisibleCharacterOffset + 1));
            Assert.Equal(new[] { "a", "b" }, analyzer.TerminalParameters.Select(p => p.VariableName));
        }

        [Fact]
        public void TheNodesLibraryCallTakesItsInstanceFirstAndItsTerminalsByDirection()
        {
            var parameters = ParameterFactory.GetDistinctParametersFromTerminals(new[]
            {
                Info("a", NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32),
                Info("s", NationalInstruments.SourceModel.Direction.Output, PFTypes.String),
                Info("a", NationalInstruments.SourceModel.Direction.Output, PFTypes.Int32),
            }).ToArray();

            // The method type the node's dataflow scripts its library call with.
            var method = CCodeNode.GetNativeMethodType("node.dll", parameters);

            // The library's entry point runs under the runtime's lock, its path wired on the diagram, its reserve callback
            // named; the instance pointer comes first, then one parameter per distinct variable.
            Assert.Equal(NativeMethodThreadingRestriction.LockMLock, method.GetThreadingRestriction());
            Assert.True(method.GetSpecifyPathOnDiagram());
            Assert.Equal("__cnode_reserve_callback", method.GetReserveCallbackMethodName());
            Assert.Equal(new[] { "__cnode_func_instance" }.Concat(parameters.Select(p => p.ParameterName)), method.GetParameters().Select(p => p.GetName()));
        }
    }
}
