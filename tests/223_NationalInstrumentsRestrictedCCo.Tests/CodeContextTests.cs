using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// The C node's generated wrapper around its user code, from the node's terminal variables.
    /// </summary>
    public class CodeContextTests
    {
        // A node's variable as its parser hands it on; not initialized as a view element, whose placement reads the
        // text node's strings (no resources for them in this build).
        private sealed class Variable : CVariable
        {
        }

        private static VariableInfo Terminal(string name, Direction direction, ValriTor type)
        {
            var variable = new Variable();
            variable.Name = name;
            variable.Direction = direction;
            variable.DataType = type;
            return new VariableInfo(variable);
        }

        [Fact]
        public void TheEntryPointTakesInputsFirstMergesAnInputAndOutputOfOneNameAndMakesTheErrorItself()
        {
            var provider = new CodeContextProvider();
            var terminals = new[]
            {
                Terminal("a", Direction.Output, PFTypes.Int32),
                Terminal("s", Direction.Input, PFTypes.String),
                Terminal("a", Direction.Input, PFTypes.Int32),
            };

            var prefix = provider.UpdateNodePrefixText(terminals);

            Assert.Equal(new[] { "s", "a" }, provider.TerminalParameters.Select(p => p.VariableName));
            Assert.Equal(ParameterDirections.InputOutput, provider.TerminalParameters.Last().ParameterDirection);
            Assert.Contains("void _export __cdecl __cnode_EntryPoint(void *__cnode_func_instance, LStrHandle __cnode_func_string_param_s, int* __cnode_func_param_a)", prefix);
            // no error terminal: the wrapper declares its own, zeroed, and checks its status before the user code
            Assert.Contains("__cnode_lverror __cnode_func_param_error_ = {0}, *__cnode_func_param_error = &__cnode_func_param_error_;", prefix);
            Assert.Contains("char * const s = __cnode_GetCStr(__cnode_func_string_param_s);", prefix);
            Assert.Contains("if (cnode_error_status)", prefix);
            Assert.Contains("goto __cnode_ErrorLabel;", prefix);

            var suffix = provider.UpdateNodeSuffixText(terminals);
            Assert.Contains("*__cnode_func_param_a = a;", suffix);
            Assert.Contains("__cnode_FreeUserProtection(s);", suffix);
        }
    }
}
