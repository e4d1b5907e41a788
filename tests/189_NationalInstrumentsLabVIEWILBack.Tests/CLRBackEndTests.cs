/*
 * Builds small VIs directly in the back end's model, compiles each with CLRBackEnd into a run-only
 * dynamic assembly, and invokes the resulting static method by reflection to check what the
 * emitted code computes. TestVI holds the namespace, VI and main glob of one build and hands out
 * ids from one counter; Input and Output make connector-pane items, Read and Write place data
 * accessors wired to node terminals, and Compile emits and finds the method. RunNode does the same
 * wiring generically for one node. Invoke takes one argument per connector item in creation order,
 * and outputs are read back from that same array after the call.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes;
using NationalInstruments.LabVIEW.ILBackEndCompiler.Model.Nodes.Primitives;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Tests
{
    /// <summary>
    /// VIs built in the back end's model as the compiler's model builder (048) makes them from a DFIR graph: the VI
    /// with its main glob, the connector-pane data items, the nodes in clump order with their terminals (a
    /// primitive's in reverse DFIR order, a growable node's in order), then the wires; compiled by the CLRBackEnd
    /// into an in-memory assembly and called as a subVI call calls them.
    /// </summary>
    public class CLRBackEndTests
    {
        private static readonly IDataType Int32Type = BuiltinDataType.FromType(typeof(int));
        private static readonly IDataType Int64Type = BuiltinDataType.FromType(typeof(long));
        private static readonly IDataType StringType = BuiltinDataType.FromType(typeof(string));
        private static readonly IDataType BooleanType = BuiltinDataType.FromType(typeof(bool));
        private static readonly IDataType ErrorType = BuiltinDataType.FromType(typeof(Error));

        private sealed class TestVI
        {
            public Namespace Namespace;
            public VirtualInstrument VI;
            public Glob Glob;
            /// <summary>
            /// One counter for every accessor and node id in the VI, so no two share an id; ids
            /// follow the order the pieces are made.
            /// </summary>
            private int _nextId;

            public TestVI(string name)
            {
                // The namespace name, with dots turned into underscores, also becomes the assembly
                // name in Compile, so distinct VI names give distinct assemblies.
                Namespace = new Namespace(null, "Tests." + name, null);
                var viClass = new Class(Namespace, name + "VIs", Visibility.Public);
                VI = new VirtualInstrument(viClass, name + ".vix", name, Visibility.Public, null, null);
                // The first glob added serves as the main glob that every accessor and node of the
                // test is placed in.
                Glob = VI.AddGlob();
            }

            /// <summary>
            /// Inputs and outputs differ only in the last two flags passed to ParameterDataItem;
            /// the compiled method takes one parameter per item, in the order the items are made.
            /// </summary>
            public ParameterDataItem Input(string name, IDataType type)
            {
                return new ParameterDataItem(VI, name, name, type, null, 0, false, false, false);
            }

            public ParameterDataItem Output(string name, IDataType type)
            {
                return new ParameterDataItem(VI, name, name, type, null, 0, false, true, true);
            }

            /// <summary>
            /// Reading a connector item takes a data accessor whose return terminal carries the
            /// item's value to whatever node input is wired to it.
            /// </summary>
            public Terminal Read(DataItem item, IDataType type)
            {
                return item.CreateDataAccessor(Glob, ++_nextId).CreateReturnTerminal(type);
            }

            /// <summary>
            /// Writing goes the other way: a fresh accessor's input terminal is wired from the node
            /// terminal that produces the value.
            /// </summary>
            public void Write(DataItem item, Terminal source, IDataType type)
            {
                item.CreateDataAccessor(Glob, ++_nextId).CreateInputTerminal(type).ConnectTerminalAsInput(source);
            }

            public int NextId()
            {
                return ++_nextId;
            }

            /// <summary>
            /// Types are compiled before the model, and the back end is disposed once both are
            /// done; the method is then found by the VI class's full name and the VI's name.
            /// </summary>
            public MethodInfo Compile()
            {
                var name = new AssemblyName(Namespace.Name.Replace('.', '_'));
                AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
                ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(name.Name, true);
                using (var backEnd = new CLRBackEnd(assemblyBuilder, moduleBuilder))
                {
                    backEnd.CompileTypes(Namespace);
                    backEnd.CompileModel(Namespace);
                }
                return assemblyBuilder.GetType(VI.Class.FullName).GetMethod(VI.Name);
            }
        }

        [Fact]
        public void AddVI_CompiledAndCalled_WritesTheSumToItsOutput()
        {
            var test = new TestVI("Sum");
            var x = test.Input("x", Int32Type);
            var y = test.Input("y", Int32Type);
            var sum = test.Output("sum", Int32Type);
            Terminal readX = test.Read(x, Int32Type);
            Terminal readY = test.Read(y, Int32Type);
            var add = new Add(test.Glob, test.NextId());
            Terminal addResult = add.CreateReturnTerminal(Int32Type);
            // The add node's inputs are wired y first, then x, following the primitive's reverse
            // order; addition does not depend on the order, so this wiring is checked only by its
            // result.
            add.CreateInputTerminal(Int32Type).ConnectTerminalAsInput(readY);
            add.CreateInputTerminal(Int32Type).ConnectTerminalAsInput(readX);
            test.Write(sum, addResult, Int32Type);

            MethodInfo viMethod = test.Compile();

            // The array is x, y, sum: 40 and 2 go in, and the third slot is a placeholder the call
            // overwrites with 40 + 2 = 42.
            var arguments = new object[] { 40, 2, 0 };
            viMethod.Invoke(null, arguments);
            Assert.Equal(42, arguments[2]);
            // The VI's attributes name it for the execution target's caller.
            Assert.NotNull(viMethod.GetCustomAttribute<NationalInstruments.SourceModel.Design.VirtualInstrumentAttribute>());
        }

        /// <summary>
        /// Shared by FormatVI, ScanVI and RunNode so that every VI they build gets a distinct name,
        /// including when one test builds the same format twice.
        /// </summary>
        private static int _formatVIs;

        private static MethodInfo FormatVI(string format)
        {
            var test = new TestVI("Format" + ++_formatVIs);
            var x = test.Input("x", Int32Type);
            var y = test.Input("y", Int32Type);
            var text = test.Output("text", StringType);
            var error = test.Output("error", ErrorType);
            var constant = new Constant(test.Glob, test.NextId(), StringType, format);
            Terminal formatText = constant.CreateReturnTerminal(StringType);
            Terminal readX = test.Read(x, Int32Type);
            Terminal readY = test.Read(y, Int32Type);
            var node = new FormatIntoString(test.Glob, test.NextId());
            // Terminal order here: the format string, an unwired string input, error in, the
            // result, error out, and then the growable part with one input per value, x then y.
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(formatText);
            node.CreateInputTerminal(StringType);
            node.CreateInputTerminal(ErrorType);
            Terminal result = node.CreateReturnTerminal(StringType);
            Terminal errorOut = node.CreateOutputTerminal(ErrorType);
            node.CreateInputTerminal(Int32Type).ConnectTerminalAsInput(readX);
            node.CreateInputTerminal(Int32Type).ConnectTerminalAsInput(readY);
            test.Write(text, result, StringType);
            test.Write(error, errorOut, ErrorType);
            return test.Compile();
        }

        [Fact]
        public void FormatIntoStringVI_FormatsItsValues_AndReportsASpecifierWithNoValue()
        {
            // Arguments are x, y, text and error; the last two start null and are filled by the
            // call.
            var arguments = new object[] { 2, 3, null, null };
            FormatVI("{0} + {1}").Invoke(null, arguments);
            Assert.Equal("2 + 3", arguments[2]);
            Assert.False(((Error)arguments[3]).Status);

            arguments = new object[] { 2, 3, null, null };
            // With only two values wired, {2} has nothing to format, so the error output carries
            // status true and the too-many-specifiers code.
            FormatVI("{0} + {2}").Invoke(null, arguments);
            var error = (Error)arguments[3];
            Assert.True(error.Status);
            Assert.Equal((int)RuntimeErrorCode.FormatTooManySpecifiers, error.Code);
        }

        private static MethodInfo ScanVI(string format)
        {
            IDataType doubleType = BuiltinDataType.FromType(typeof(double));
            var test = new TestVI("Scan" + ++_formatVIs);
            var text = test.Input("text", StringType);
            var x = test.Output("x", Int32Type);
            var y = test.Output("y", doubleType);
            var rest = test.Output("rest", StringType);
            var error = test.Output("error", ErrorType);
            Terminal formatText = new Constant(test.Glob, test.NextId(), StringType, format).CreateReturnTerminal(StringType);
            Terminal readText = test.Read(text, StringType);
            var node = new ScanFromString(test.Glob, test.NextId());
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(formatText);
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(readText);
            // The fixed Int32 and error-in inputs stay unwired, as do the Int32 and double inputs
            // of the growable part, which match the two scanned values.
            node.CreateInputTerminal(Int32Type);
            node.CreateInputTerminal(ErrorType);
            node.CreateInputTerminal(Int32Type);
            node.CreateInputTerminal(doubleType);
            // Outputs follow the same pattern: the remaining string, an unwired Int32 output,
            // error out, then one output per scanned value, x then y.
            test.Write(rest, node.CreateOutputTerminal(StringType), StringType);
            node.CreateOutputTerminal(Int32Type);
            test.Write(error, node.CreateOutputTerminal(ErrorType), ErrorType);
            test.Write(x, node.CreateOutputTerminal(Int32Type), Int32Type);
            test.Write(y, node.CreateOutputTerminal(doubleType), doubleType);
            return test.Compile();
        }

        [Fact]
        public void ScanFromStringVI_ReadsValuesByTheFormat_AndKeepsDefaultsWhereTheScanFails()
        {
            // Arguments are text, x, y, rest and error; "x={0}, y={1}" against "x=12, y=3.5 left"
            // gives x = 12 and y = 3.5, and leaves " left", the text after the last match.
            var arguments = new object[] { "x=12, y=3.5 left", 0, 0.0, null, null };
            ScanVI("x={0}, y={1}").Invoke(null, arguments);
            Assert.Equal(12, arguments[1]);
            Assert.Equal(3.5, arguments[2]);
            Assert.Equal(" left", arguments[3]);
            Assert.False(((Error)arguments[4]).Status);

            // Here "none" does not scan as a double: x still gets 12, y comes back as 0.0, and the
            // error output holds the scan-error code.
            arguments = new object[] { "x=12, y=none", 0, 0.0, null, null };
            ScanVI("x={0}, y={1}").Invoke(null, arguments);
            Assert.Equal(12, arguments[1]);
            Assert.Equal(0.0, arguments[2]);
            Assert.Equal((int)RuntimeErrorCode.FormatScanError, ((Error)arguments[4]).Code);
        }

        [Fact]
        public void SearchAndReplaceStringVI_ReplacesFirstOrAll_IgnoringCaseWhenAsked()
        {
            var test = new TestVI("Replace");
            var all = test.Input("all", BooleanType);
            var result = test.Output("result", StringType);
            var count = test.Output("count", Int32Type);
            var past = test.Output("past", Int32Type);
            Terminal input = new Constant(test.Glob, test.NextId(), StringType, "a-B-b-c").CreateReturnTerminal(StringType);
            Terminal search = new Constant(test.Glob, test.NextId(), StringType, "b").CreateReturnTerminal(StringType);
            Terminal replace = new Constant(test.Glob, test.NextId(), StringType, "xy").CreateReturnTerminal(StringType);
            // Ignore case is fixed on by this constant, and replace all comes from the VI's only
            // input.
            Terminal yes = new Constant(test.Glob, test.NextId(), BooleanType, true).CreateReturnTerminal(BooleanType);
            Terminal readAll = test.Read(all, BooleanType);
            // Reverse DFIR order: error in, offset, replace, search, multiline, ignore case, replace all, input;
            // error out, offset past replacement, number of replacements, result.
            var node = new SearchAndReplaceString(test.Glob, test.NextId());
            node.CreateInputTerminal(ErrorType);
            node.CreateOutputTerminal(ErrorType);
            node.CreateInputTerminal(Int32Type);
            test.Write(past, node.CreateOutputTerminal(Int32Type), Int32Type);
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(replace);
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(search);
            test.Write(count, node.CreateOutputTerminal(Int32Type), Int32Type);
            node.CreateInputTerminal(BooleanType);
            node.CreateInputTerminal(BooleanType).ConnectTerminalAsInput(yes);
            node.CreateInputTerminal(BooleanType).ConnectTerminalAsInput(readAll);
            test.Write(result, node.CreateOutputTerminal(StringType), StringType);
            node.CreateInputTerminal(StringType).ConnectTerminalAsInput(input);
            MethodInfo viMethod = test.Compile();

            // With all false only the first match is replaced: "B" at index 2, matched with case
            // ignored, becomes "xy", so the result is "a-xy-b-c" with one replacement, and the
            // offset past it is 2 + 2 = 4.
            var arguments = new object[] { false, null, 0, 0 };
            viMethod.Invoke(null, arguments);
            Assert.Equal(new object[] { false, "a-xy-b-c", 1, 4 }, arguments);

            // With all true the next "b", at index 5 of the new text, also becomes "xy", giving
            // "a-xy-xy-c", two replacements and offset 5 + 2 = 7.
            arguments = new object[] { true, null, 0, 0 };
            viMethod.Invoke(null, arguments);
            Assert.Equal(new object[] { true, "a-xy-xy-c", 2, 7 }, arguments);
        }

        [Fact]
        public void GetDateOrTimeStringVI_GivesTodaysDate_AndTheTimeWithSecondsWhenAsked()
        {
            var test = new TestVI("Now");
            var date = test.Output("date", StringType);
            var time = test.Output("time", StringType);
            var wantSeconds = new Constant(test.Glob, test.NextId(), BooleanType, true);
            Terminal yes = wantSeconds.CreateReturnTerminal(BooleanType);
            // Reverse DFIR order: date format, time stamp, want seconds?; date string, time string.
            var node = new GetDateOrTimeString(test.Glob, test.NextId());
            // The date format and time stamp stay unwired, so the node formats the current time;
            // only want seconds is wired, to true.
            node.CreateInputTerminal(Int32Type);
            node.CreateInputTerminal(Int32Type);
            node.CreateInputTerminal(BooleanType).ConnectTerminalAsInput(yes);
            Terminal dateString = node.CreateReturnTerminal(StringType);
            Terminal timeString = node.CreateOutputTerminal(StringType);
            test.Write(date, dateString, StringType);
            test.Write(time, timeString, StringType);

            var arguments = new object[] { null, null };
            test.Compile().Invoke(null, arguments);

            // Arguments are date then time; the date must equal today's short date ("d") in the
            // current culture, and the time must parse as the long time pattern ("T"), which has
            // seconds, and lie within a minute of now.
            Assert.Equal(DateTime.Now.ToString("d", CultureInfo.CurrentCulture), arguments[0]);
            DateTime shown = DateTime.ParseExact((string)arguments[1], "T", CultureInfo.CurrentCulture);
            Assert.True(System.Math.Abs((DateTime.Now.TimeOfDay - shown.TimeOfDay).TotalMinutes) < 1);
        }

        /// <summary>
        /// Compiles a VI that feeds its inputs, in order, to the node's first input terminals (the rest stay unwired)
        /// and its outputs from the node's output terminals that are wired (the first is the return terminal), then calls it.
        /// </summary>
        private static object[] RunNode(Func<Glob, int, Node> create, IDataType[] inputTypes, IDataType[] outputTypes, bool[] wired, params object[] inputs)
        {
            var test = new TestVI("Node" + ++_formatVIs);
            var reads = new Terminal[inputs.Length];
            for (int i = 0; i < inputs.Length; i++)
            {
                // Every input item is made before any output item, so the compiled method's
                // parameters are the inputs and then the wired outputs, the order the argument
                // array is built in below.
                reads[i] = test.Read(test.Input("in" + i, inputTypes[i]), inputTypes[i]);
            }
            var outputItems = new DataItem[outputTypes.Length];
            for (int i = 0; i < outputTypes.Length; i++)
            {
                // An unwired output gets no connector item, so it takes no parameter and no slot
                // in the result.
                outputItems[i] = wired[i] ? test.Output("out" + i, outputTypes[i]) : null;
            }
            Node node = create(test.Glob, test.NextId());
            // Node input terminals are made for every input type, but only the first inputs.Length
            // are wired; three types with two inputs, for example, leave the third unwired.
            for (int i = 0; i < inputTypes.Length; i++)
            {
                Terminal input = node.CreateInputTerminal(inputTypes[i]);
                if (i < inputs.Length)
                {
                    input.ConnectTerminalAsInput(reads[i]);
                }
            }
            for (int i = 0; i < outputTypes.Length; i++)
            {
                Terminal output = i == 0 ? node.CreateReturnTerminal(outputTypes[i]) : node.CreateOutputTerminal(outputTypes[i]);
                if (wired[i])
                {
                    test.Write(outputItems[i], output, outputTypes[i]);
                }
            }
            // The array holds the inputs first and then one slot per wired output; two inputs with
            // both outputs wired make four slots, with the results at indices 2 and 3.
            var arguments = new object[inputs.Length + wired.Count(isWired => isWired)];
            inputs.CopyTo(arguments, 0);
            test.Compile().Invoke(null, arguments);
            return arguments;
        }

        private static readonly bool[] Both = { true, true };

        [Fact]
        public void QuotientAndRemainderVI_GivesQuotientZeroForDivisorZero_AndFloorsInt64()
        {
            var ints = new[] { Int32Type, Int32Type };
            // Arguments are x, y, then the return terminal and the second output. For -7 and 0 the
            // quotient slot (index 3) is 0, and the remainder slot (index 2) is -7, that is x - 0
            // × 0.
            Assert.Equal(new object[] { -7, 0, -7, 0 }, RunNode((glob, id) => new QuotientAndRemainder(glob, id), ints, ints, Both, -7, 0));
            var longs = new[] { Int64Type, Int64Type };
            // For -7 and 2 the quotient is floored: -3.5 goes to -4, and the remainder is -7 - 2 ×
            // (-4) = 1; truncating division would give -3 and -1 instead.
            Assert.Equal(new object[] { -7L, 2L, 1L, -4L }, RunNode((glob, id) => new QuotientAndRemainder(glob, id), longs, longs, Both, -7L, 2L));
        }

        [Fact]
        public void RotateRightWithCarryVI_ShiftsANegativeByteWithItsOwnWidth()
        {
            IDataType sbyteType = BuiltinDataType.FromType(typeof(sbyte));
            var types = new[] { BooleanType, sbyteType };
            // Carry false and -2, which is 1111 1110 as a byte: rotating right within eight bits
            // shifts in the carry 0 and gives 0111 1111 = 127, and the low bit 0 shifted out
            // becomes the carry, false. A sign-extended 32-bit shift of -2 would give -1 instead.
            Assert.Equal(new object[] { false, (sbyte)-2, false, (sbyte)127 }, RunNode((glob, id) => new RotateRightWithCarry(glob, id), types, types, Both, false, (sbyte)-2));
        }

        [Fact]
        public void IsEqualVI_ScalarAgainstAnArrayOfThatValue_IsEqual()
        {
            IDataType arrayType = BuiltinDataType.FromType(typeof(int[]));
            // A scalar 5 and an array {5, 5} go in, and the one Boolean output, at index 2, comes
            // back true.
            var arguments = RunNode((glob, id) => new IsEqual(glob, id), new[] { Int32Type, arrayType }, new[] { BooleanType }, new[] { true }, 5, new[] { 5, 5 });
            Assert.Equal(true, arguments[2]);
        }

        [Fact]
        public void DeleteFromArrayVI_LengthPastTheEndWithNoIndex_DeletesEverything()
        {
            IDataType arrayType = BuiltinDataType.FromType(typeof(int[]));
            // Inputs are the array {1, 2, 3} and a length of 5, with the third input, the index,
            // left unwired; only the first output is wired, so the result lands at index 2.
            var arguments = RunNode((glob, id) => new DeleteFromArray(glob, id), new[] { arrayType, Int32Type, Int32Type }, new[] { arrayType, arrayType }, new[] { true, false }, new[] { 1, 2, 3 }, 5);
            // The whole array goes, and an empty array is null here, as when exactly its length is deleted.
            Assert.Null(arguments[2]);
        }

        [Fact]
        public void BuildArrayVI_RowsWithAnEmptyRowBetween_KeepTheEmptyRowInItsPlace()
        {
            IDataType rowType = BuiltinDataType.FromType(typeof(int[]));
            IDataType tableType = BuiltinDataType.FromType(typeof(int[,]));
            // Three rows go in as {1, 2}, null and {3, 4}; the result is a 3 × 2 table whose
            // middle row is filled with zeros to the width of the others.
            var arguments = RunNode((glob, id) => new BuildArray(glob, id), new[] { rowType, rowType, rowType }, new[] { tableType }, new[] { true }, new[] { 1, 2 }, null, new[] { 3, 4 });
            Assert.Equal(new[,] { { 1, 2 }, { 0, 0 }, { 3, 4 } }, arguments[3]);
        }

        [Fact]
        public void BackEndAndModel_RefuseWhatTheirRulesExclude()
        {
            var name = new AssemblyName("Refusals");
            AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run);
            // The back end is kept outside a using block so that the test can still call it after
            // Dispose.
            var backEnd = new CLRBackEnd(assemblyBuilder, assemblyBuilder.DefineDynamicModule(name.Name));
            Assert.Throws<ArgumentNullException>(() => backEnd.CompileModel(null));
            backEnd.Dispose();
            Assert.Throws<ObjectDisposedException>(() => backEnd.CompileTypes(new Namespace(null, "Disposed", null)));

            var test = new TestVI("Rules");
            // The model's constructors check their arguments: a visibility outside the enum, and
            // this combination of DataItem arguments, are both refused.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Class(test.Namespace, "Bad", (Visibility)99));
            Assert.Throws<ArgumentException>(() => new DataItem(test.VI, "both", Int32Type, 0, 4, true));
            Terminal output = new Constant(test.Glob, test.NextId(), Int32Type, 1).CreateReturnTerminal(Int32Type);
            Terminal otherOutput = new Constant(test.Glob, test.NextId(), Int32Type, 2).CreateReturnTerminal(Int32Type);
            // Two output terminals cannot be connected to each other.
            Assert.Throws<ArgumentException>(() => output.ConnectTerminal(otherOutput));
            // Only the main glob keeps the clump ends to reset.
            Glob second = test.VI.AddGlob();
            Assert.Throws<LogicException>(() => second.AddClumpEndToResetList(new ClumpEnd(second, 1)));
        }
    }
}
