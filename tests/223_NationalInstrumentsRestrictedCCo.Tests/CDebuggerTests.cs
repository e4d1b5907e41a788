/*
 * Builds debugger lines with Line and ValueLine, decodes them with MessageBuilder.CreateMessage,
 * and checks the typed messages and fields that come out. Other tests drive a NativeDllDebugger
 * over the recording connection and compare the command strings sent with the expected ones. The
 * recording connection can also offer queued replies to the debugger's callbacks, and a disposed
 * debugger is checked to send nothing. The last test composes a host with the C breakpoint
 * manager, puts a C node on a VI's diagram in the project, and sets, finds and removes a
 * breakpoint by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// The C debugger's wire: the debugger's replies decoded by the message builder, and the commands the native
    /// debugger sends over its connection (here a connection that records them and answers with given replies).
    /// </summary>
    public class CDebuggerTests
    {
        /// <summary>
        /// Both send methods record the command and return true; the event accessors drop every
        /// handler, so no message is ever raised.
        /// </summary>
        private sealed class RecordingConnection : IDebuggerConnection
        {
            public readonly List<string> Sent = new List<string>();
            public readonly List<DebuggerMessage> Replies = new List<DebuggerMessage>();
            public bool Disposed;

            public event EventHandler<DebugMessageEventArgs> MessageReceived { add { } remove { } }

            public event EventHandler<CommandEventArgs> SendingCommand { add { } remove { } }

            public bool SendAndWaitForResponse(string command)
            {
                Sent.Add(command);
                return true;
            }

            /// <summary>
            /// Offers the queued replies in order and stops at the first one that both callbacks
            /// accept; if none is accepted, it still returns true.
            /// </summary>
            public bool SendAndWaitWithCallback(string command, Func<DebuggerMessage, bool> canExecute, Func<DebuggerMessage, bool> execute)
            {
                Sent.Add(command);
                foreach (var reply in Replies)
                {
                    if (canExecute(reply) && execute(reply))
                    {
                        break;
                    }
                }
                return true;
            }

            /// <summary>
            /// Sets Disposed and never clears it, so a repeated Dispose leaves it true.
            /// </summary>
            public void Dispose() => Disposed = true;
        }

        // A line as the debugger writes it: "@{" prefix name, each argument opened by a "|" (an argument may hold
        // colons), then ":" and the offsets of those separators, "|"-separated, and "}@".
        private static string Line(string prefix, string name, params string[] arguments)
        {
            var line = "@{" + prefix + name;
            var offsets = new List<int>();
            foreach (var argument in arguments)
            {
                offsets.Add(line.Length);
                line += "|" + argument;
            }
            // Worked example: Line("+", "value", "x") has "@{+value" of length 8, so the result is
            // "@{+value|x:8}@".
            return line + ":" + string.Join("|", offsets) + "}@";
        }

        private static string ValueLine(string expression, string value, string type) =>
            Line("+", "value", expression, value, type, "0", "1", "-", "1F40", "4");

        [Fact]
        public void AValueReplyIsDecodedIntoItsExpressionValueAndType()
        {
            var message = (DebuggerValueMessage)MessageBuilder.CreateMessage(ValueLine("count", "42", "int"));

            Assert.Equal(DebuggerMessageCategory.Reply, message.Category);
            Assert.Equal("count", message.Expression);
            Assert.Equal("42", message.ValueString);
            Assert.True(message.Valid);
            Assert.False(message.Expandable);
            Assert.True(message.Editable);
            Assert.Equal(0x1F40UL, message.Address);
            Assert.Equal(4u, message.DataSize);
            // The C type "int" maps to Int32; "char *" gives String and "intptr_t"
            // SolvaNia.IntPtr.
            Assert.Equal(PFTypes.Int32, message.ValueType);
            Assert.Equal(PFTypes.String, ((DebuggerValueMessage)MessageBuilder.CreateMessage(ValueLine("s", "\"a\"", "char *"))).ValueType);
            Assert.Equal(SolvaNia.IntPtr, ((DebuggerValueMessage)MessageBuilder.CreateMessage(ValueLine("p", "0", "intptr_t"))).ValueType);
        }

        [Fact]
        public void AReplyWhoseArgumentsAreColonSeparatedIsBuiltAsItsTypedMessage()
        {
            // The name ends at the first separator, ':' here (offsets 25 and 27), not at the '|' between the offsets.
            var message = Assert.IsType<DebuggerBreakpointLineChange>(MessageBuilder.CreateMessage("@{+breakpoint_line_change:4:12:25|27}@"));
            Assert.Equal(4, message.Id);
            Assert.Equal(12, message.Line);
        }

        [Fact]
        public void AnErrorValueAnUnknownTypeAndABadReplyAreTold()
        {
            // This reply is not Valid, and its C type "struct s" gives an incorrect ValueType.
            var error = (DebuggerValueMessage)MessageBuilder.CreateMessage(ValueLine("nope", "ERROR: no symbol", "struct s"));
            Assert.False(error.Valid);
            Assert.True(error.ValueType.IsIncorrect());

            // A value reply needs its eight arguments; an unknown name stays a plain message.
            Assert.Throws<ArgumentException>(() => MessageBuilder.CreateMessage(Line("+", "value", "x", "1", "int")));
            var other = MessageBuilder.CreateMessage(Line("!", "something_new", "a"));
            Assert.Equal(typeof(DebuggerMessage), other.GetType());
            Assert.Equal("a", other.Arguments.Single());
            // Text without the "@{" … "}@" framing is refused.
            Assert.Throws<ArgumentException>(() => MessageBuilder.CreateMessage("value:1"));
        }

        [Fact]
        public void BreakpointsAndSteppingAreSentAsTheDebuggersCommands()
        {
            var connection = new RecordingConnection();
            var debugger = new NativeDllDebugger(connection);

            Assert.True(debugger.CreateBreakpoint(3, "main.c", 12));
            debugger.DisableBreakpoint(3);
            debugger.EnableBreakpoint(3);
            debugger.MoveBreakpoint(3, "main.c", 14);
            debugger.ClearBreakpoint(3);
            debugger.StepOver();
            debugger.StepOut();
            debugger.SetResourceBreakOnFree(0x1234, true);

            // One command per call, in call order: disabling sends "ignore", enabling sends
            // "notify", a move re-sends "set" with the new line, and the resource address is
            // written in hex.
            Assert.Equal(
                new[]
                {
                    "set breakpoint 3 at main.c:12", "ignore breakpoint 3", "notify breakpoint 3", "set breakpoint 3 at main.c:14",
                    "clear breakpoint 3", "step", "step out", "notify resource 0x1234",
                },
                connection.Sent);
        }

        [Fact]
        public void AnExpressionIsEvaluatedAtItsLineAndTheValueReplyReturned()
        {
            var connection = new RecordingConnection();
            // The end_of_command reply is offered first, and the value reply after it is still the
            // one returned, so the earlier reply does not end the wait.
            connection.Replies.Add(MessageBuilder.CreateMessage(Line("+", "end_of_command")));
            connection.Replies.Add(MessageBuilder.CreateMessage(ValueLine("a + b", "7", "long")));
            var debugger = new NativeDllDebugger(connection);

            var value = debugger.Evaluate("a +\r\nb", "main.c", 5);

            // The scope command comes first, and the CR LF pair inside the expression comes out as
            // two spaces.
            Assert.Equal(new[] { "set eval_scope main.c:5", "eval a +  b" }, connection.Sent);
            Assert.Equal("7", value.ValueString);
            Assert.Equal(PFTypes.Int32, value.ValueType);

            // Without a line the scope set before stays; a watch that changes a value reports the value read back.
            connection.Sent.Clear();
            // No eval_scope command precedes it, and the returned "7" comes from the value reply
            // still queued on the connection.
            Assert.Equal("7", debugger.ChangeWatchpointValue("a + b", "7"));
            Assert.Equal(new[] { "eval a + b = 7" }, connection.Sent);
            // An expression made only of whitespace and a line break is refused.
            Assert.Throws<ArgumentException>(() => debugger.AddWatchpoint(1, " \r\n"));
        }

        [Fact]
        public void ADisposedDebuggerClosesItsConnectionAndRefusesWhatNeedsIt()
        {
            var connection = new RecordingConnection();
            var debugger = new NativeDllDebugger(connection);

            debugger.Dispose();
            // A second Dispose does not throw.
            debugger.Dispose();

            Assert.True(connection.Disposed);
            // After disposal, CreateBreakpoint gives false, Evaluate gives null and Continue does
            // nothing, while ShowResources and GoToStackFrame throw; no command reaches the
            // connection.
            Assert.False(debugger.CreateBreakpoint(1, "main.c", 1));
            Assert.Null(debugger.Evaluate("x"));
            debugger.Continue();
            Assert.Throws<InvalidOperationException>(() => debugger.ShowResources());
            Assert.Throws<InvalidOperationException>(() => debugger.GoToStackFrame(0, true));
            Assert.Empty(connection.Sent);
        }

        [Fact]
        public void ABreakpointSetOnACNodesLineStartsAtItsCodeAndIsKnownByItsId()
        {
            var host = CLexingTests.Compose(typeof(CBreakpointManager), typeof(CLanguage), typeof(CompositionHostManager), typeof(VirtualInstrument), typeof(BlockDiagram));
            var node = CCodeNode.Create(new ElementCreateInfo(host));
            // Worked offsets: the first line with its newline is 7 characters, the second line's
            // four-space indent runs from 7 to 10, 'b' is at 11, and "a + 2" starts at 15.
            const string code = "a = 1;\n    b = a + 2;\n";
            node.GetTextCodeContent().SetText(code);

            // As in the program, the node sits on a VI's diagram, in a file that the project's envoy references.
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference { ModelDefinitionType = VirtualInstrument.ModelDefinitionTypeKeyword, Name = new QualifiedName("Top.gvi") };
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi, envoy);
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => project.AddEnvoy(envoy));
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(node));
            var manager = host.GetSharedExportedValue<CBreakpointManager>();

            // A click in the middle of the second line sets the breakpoint where that line's code begins.
            var breakpoint = Assert.IsType<CBreakpoint>(manager.CreateBreakpoint(node, code.IndexOf("a + 2", StringComparison.Ordinal)));

            // The click at offset 15 gives a breakpoint starting at 11, the first character after
            // the indent.
            Assert.Equal(code.IndexOf('b'), breakpoint.Range.StartOffset);
            Assert.Same(breakpoint, manager.GetBreakpointFromId(breakpoint.Id));
            // The breakpoint names the node's DebuggingFileName as its source file.
            Assert.Equal(node.DebuggingFileName, breakpoint.SourceFileName);
            manager.UnregisterBreakpoint(breakpoint);
            // Once unregistered, the id no longer finds the breakpoint.
            Assert.Null(manager.GetBreakpointFromId(breakpoint.Id));
        }
    }
}
