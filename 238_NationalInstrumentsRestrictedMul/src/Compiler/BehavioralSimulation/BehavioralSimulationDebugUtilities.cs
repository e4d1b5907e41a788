using NationalInstruments.Restricted.Fpga.Compiler;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using static NationalInstruments.Compiler.CompilerTracing;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using System.Linq;

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation
{
    /// <summary>
    /// Utilities for debugging the Behavioral Simulator
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class BehavioralSimulationDebugUtilities
    {
        /// <summary>
        /// GetErrors reads the per-node message lists stored under this token name.
        /// </summary>
        private static readonly AttributeDescriptor _messageTokenName = new AttributeDescriptor("NationalInstruments.Dfir.DfirMessages", true);

        /// <summary>
        /// Name shown for a null node.
        /// </summary>
        private const string Undefined = "*** Undefined ***";

        /// <summary>
        /// Enables core tracing for the following categories:
        /// NationalInstruments.Compiler.CompilerTracing.Compile
        /// NationalInstruments.Compiler.CompilerTracing.Transform
        /// NationalInstruments.Compiler.CompilerTracing.TargetDfir
        /// NationalInstruments.Compiler.CompilerTracing.Detail
        /// </summary>
        /// <remarks>see Core Event Trace Collector for configuring event log output (for example: see log configuration utility CltcUi.exe)</remarks>
        /// <param name="enabled">Not used; tracing is always enabled</param>
        public static void EnableCompilerTracing(bool enabled)
        {
            // Enable trace logging of compiler
            Compile.EnableCoreEventLogging();
            Transform.EnableCoreEventLogging();
            TargetDfir.EnableCoreEventLogging();
            Detail.EnableCoreEventLogging();
        }

        /// <summary>
        /// Returns all DfirMessages of SeverityType Error
        /// </summary>
        /// <param name="dfirRoot">The target DFIR</param>
        /// <returns></returns>
        public static IReadOnlyCollection<DfirMessage> GetErrors(this DfirRoot dfirRoot)
        {
            // GetOrCreate means a root with no messages gets an empty token, and the call returns
            // an empty list rather than null.
            var messageToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<DfirMessageList>(_messageTokenName);
            var errorList = new DfirMessageList();
            // Only Error severity is kept; all other severities are dropped.
            messageToken.GetAllAttributes().SafeForEach(list => list.Where(m => m.Severity == NationalInstruments.SourceModel.MessageSeverity.Error).SafeForEach(errorList.Add));
            // The result is a new list, so callers can change it without touching the stored
            // messages.
            return errorList;
        }

        /// <summary>
        /// Returns the DfirMessages provenance.
        /// </summary>
        /// <param name="node">The target node</param>
        public static string GetBreadcrumbs(this Node node)
        {
            var breadcrumbs = node.DfirRoot.GetBreadcrumbAttributes(node);
            // Null means the node has no breadcrumb attributes. Otherwise the text is already
            // escaped for dot.
            return breadcrumbs == null ? null : DotGraphGenerator.Escape(breadcrumbs.Breadcrumbs);
        }

        /// <summary>
        /// Returns terminal formatted as a message with (0), without (0), or terminal (0x12345678).
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="message">The message to print into the consolidated print</param>
        /// <param name="terminal">The terminal type to print in message or according to the contained type</param>
        /// <param name="isBoolean">Determines the format string type. If this is true, creates select to format boolean values</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintTerminal(this Diagram diagram, Node node, string message, Terminal terminal, bool isBoolean = false, Node previousMessage = null)
        {
            Terminal formatString;
            // A boolean value goes through a Select between the constant strings "True" and
            // "False". Anything else goes through NumberToFractionalString. Both branches leave a
            // string in formatString.
            if (isBoolean)
            {
                var select = SelectPrimitive.Create(diagram);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, "True", PFTypes.String, select.TTerminal);
                BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, "False", PFTypes.String, select.FTerminal);
                BehavioralSimulationUtilities.ConnectTerminals(terminal, select.STerminal);
                formatString = select.SelectTrueOrFalseTerminal;
            }
            else
            {
                var convert = NumberToFractionalStringPrimitive.Create(diagram); // NumberToString
                BehavioralSimulationUtilities.ConnectTerminals(terminal, convert.NumberTerminal);
                formatString = convert.FractionalFormatStringTerminal;
            }
            return diagram.PrintMessageHelper(node, terminal, message, formatString, previousMessage);
        }

        /// <summary>
        /// Returns a string constant attached to the string terminal formatted as a message
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="terminal">The string terminal to print in message if non-null</param>
        /// <param name="message">The message to print into or prepend to the string</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintStringScalar(this Diagram diagram, Node node, Terminal terminal, string message, Node previousMessage = null)
        {
            // The terminal already carries a string, so it serves as both the type source and the
            // printed value.
            return diagram.PrintMessageHelper(node, terminal, message, terminal, previousMessage);
        }

        /// <summary>
        /// Returns a version of the number input attached formatted into a message
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="terminal">The numeric terminal that is connected to the input of NumberToFractionalString then printed in message if non-null</param>
        /// <param name="message">The message to print into or prepend to the string</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintNumericScalar(this Diagram diagram, Node node, Terminal terminal, string message, Node previousMessage = null)
        {
            var convert = NumberToFractionalStringPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(terminal, convert.NumberTerminal);
            return diagram.PrintMessageHelper(node, terminal, message, convert.FractionalFormatStringTerminal, previousMessage);
        }

        /// <summary>
        /// Returns a version of the numeric array input formatted into a message
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="terminal">The numeric terminal that is connected to the input of NumberToFractionalString then printed in message if non-null</param>
        /// <param name="type">The data type to print for</param>
        /// <param name="message">The message to print into or prepend to the string</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintNumericArray(this Diagram diagram, Node node, Terminal terminal, NationalInstruments.DataTypes.ValriTor type,  string message, Node previousMessage = null)
        {
            var arrayLoop = diagram.ArrayLoopHelper(terminal, type);
            var loopDiagram = arrayLoop.Item1;
            var innerArrayElementTerminal = arrayLoop.Item2;
            var shiftRegister = arrayLoop.Item3;
            var opposingShiftRegister = shiftRegister.AssociatedRightShiftRegister;
            var convert = NumberToFractionalStringPrimitive.Create(loopDiagram);
            BehavioralSimulationUtilities.ConnectTerminals(innerArrayElementTerminal, convert.NumberTerminal);
            var concat = ConcatenateNode.Create(loopDiagram, 2);
            // Each iteration appends the converted element to the text from the previous
            // iteration. No separator is inserted between elements.
            BehavioralSimulationUtilities.ConnectTerminals(shiftRegister.GetInnerTerminal(0, 0), concat.InputTerminals[0]);
            BehavioralSimulationUtilities.ConnectTerminals(convert.FractionalFormatStringTerminal, concat.InputTerminals[1]);
            BehavioralSimulationUtilities.ConnectTerminals(concat.StringOutTerminal, opposingShiftRegister.GetInnerTerminal(0, 0));
            // The right shift register's outer terminal yields the text only after the last
            // iteration, so the print receives the whole array.
            return diagram.PrintMessageHelper(node, terminal, message, opposingShiftRegister.GetOuterTerminal(0), previousMessage);
        }

        /// <summary>
        /// Returns a version of the array input formatted into the diagram returning a new diagram and the tunnel on the inside of the array, and the string shift register.
        /// </summary>
        /// <param name="diagram">The diagram to append to</param>
        /// <param name="outerTerminal">The terminal for the array to iterate</param>
        /// <param name="type">The data type to print for</param>
        /// <returns>The new for loop diagram, the inner array iteration terminal, and a string shift register</returns>
        private static Tuple<Diagram, Terminal, LeftShiftRegister> ArrayLoopHelper(this Diagram diagram, Terminal outerTerminal, NationalInstruments.DataTypes.ValriTor type)
        {
            NationalInstruments.DataTypes.ValriTor iterationType;
            NationalInstruments.DataTypes.ValriTor innerArrayElementType;
            // Splits the array type into the tunnel's outside type and the per-iteration element
            // type.
            BehavioralSimulationUtilities.GetDataTypes(type, out iterationType, out innerArrayElementType);
            var forLoop = ForLoop.Create(diagram);
            // The indexing tunnel makes the loop run once per element and exposes one element per
            // iteration on the inside.
            var inputArrayTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, innerArrayElementType, iterationType);
            BehavioralSimulationUtilities.ConnectTerminals(outerTerminal, inputArrayTunnel.GetOuterTerminal());
            var shiftRegister = forLoop.CreateShiftRegister(PFTypes.String, 1);
            return new Tuple<Diagram, Terminal, LeftShiftRegister>(forLoop.Diagram, inputArrayTunnel.GetInnerTerminal(0), shiftRegister);
        }

        /// <summary>
        /// Prints a boolean value in the module with a set of help attributes.
        /// Returns the output of Select in a string on the new diagram
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="terminal">The numeric terminal that is connected to 'S' of the Select Primitive and printed in message if non-null</param>
        /// <param name="message">The message to print into or prepend to the string</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintBooleanScalar(this Diagram diagram, Node node, Terminal terminal, string message, Node previousMessage = null)
        {
            var select = SelectPrimitive.Create(diagram);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, "True", PFTypes.String, select.TTerminal);
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, "False", PFTypes.String, select.FTerminal);
            BehavioralSimulationUtilities.ConnectTerminals(terminal, select.STerminal);
            return diagram.PrintMessageHelper(node, terminal, message, select.SelectTrueOrFalseTerminal, previousMessage);
        }

        /// <summary>
        /// Returns a message formated with "MRD" and a static portion of the backtrace.
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="message">The message to print into the consolidated print</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        public static Node PrintMessage(this Diagram diagram, Node node, string message, Node previousMessage = null)
        {
            // With no terminal and no value, the Type and Value fields are left out.
            return diagram.PrintMessageHelper(node, null, message, null, previousMessage);
        }

        /// <summary>
        /// Returns a message formated with "MRD" and a static portion of the backtrace.
        /// </summary>
        /// <param name="node">The node to print into and after</param>
        /// <param name="terminal">The terminal whose type is included in message if non-null</param>
        /// <param name="message">The message to print into the consolidated print</param>
        /// <param name="value">The terminal connected to be directly printed</param>
        /// <param name="previousMessage">The previous message appended to</param>
        /// <returns>The most recent consolidated message appended to</returns>
        private static Node PrintMessageHelper(this Diagram diagram, Node node, Terminal terminal, string message, Terminal value, Node previousMessage = null)
        {
            var frame = BehavioralSimulationUtilities.CreateFrame(diagram, null, "Debug");
            // Everything below is built inside the frame's diagram, so the returned frame is the
            // single node that a later print can be ordered after.
            diagram = frame.Diagram;
            if (previousMessage != null)
            {
                // This order connection is what sequences consecutive prints that are chained
                // through previousMessage.
                Node.CreateOrderConnection(previousMessage, frame);
            }
            int concatenatedTerminals = 0;
            var childrenToConcatenate = new List<Terminal>();
            var dfirRootNameString = diagram.DfirRoot.LastNameStringIdentifier;
            var mrdConstValue = Constant.Create(diagram, " MRD [" + FormatText(dfirRootNameString, 20, TextAlignment.Left) + "]", PFTypes.String);
            childrenToConcatenate.Add(mrdConstValue.OutputTerminal);
            concatenatedTerminals++;
            var messageConstValue = Constant.Create(diagram, " Message [" + FormatText(message, 30, TextAlignment.Left) + "]", PFTypes.String);
            childrenToConcatenate.Add(messageConstValue.OutputTerminal);
            concatenatedTerminals++;
            // The node only contributes text here; no wire or order connection ties the frame to
            // it.
            if (node != null)
            {
                // Name, id and source model id are padded and joined with no separator, so this
                // bracketed field is always 25 + 5 + 80 = 110 characters wide.
                var nodeConstValue = Constant.Create(diagram, " Node [" + FormatText(node.GetNodeName(), 25, TextAlignment.Left) +
                                                              FormatNumber(node.UniqueId, 5, TextAlignment.Right) + FormatText(node.SourceModelIdentifierString, 80, TextAlignment.Right) + "]", PFTypes.String);
                childrenToConcatenate.Add(nodeConstValue.OutputTerminal);
                concatenatedTerminals++;
            }
            if (terminal != null)
            {
                var terminalConstValue = Constant.Create(diagram, " Type [" + FormatText(terminal.DataType.ToString(), 16, TextAlignment.Left) + "]", PFTypes.String);
                childrenToConcatenate.Add(terminalConstValue.OutputTerminal);
                concatenatedTerminals++;
            }
            if (value != null)
            {
                var prePrintConstValue = Constant.Create(diagram, " Value [", PFTypes.String);
                var postPrintConstValue = Constant.Create(diagram, "]", PFTypes.String);
                childrenToConcatenate.Add(prePrintConstValue.OutputTerminal);
                childrenToConcatenate.Add(value);
                childrenToConcatenate.Add(postPrintConstValue.OutputTerminal);
                // The count must equal the number of entries added to childrenToConcatenate,
                // because the concatenate node is created with exactly that many inputs and input
                // i is wired to entry i. A message with node, terminal and value uses 2 + 1 + 1 +
                // 3 = 7 inputs.
                concatenatedTerminals += 3; // For the 3 terminals in this if block
            }
            var concatenatedMessage = ConcatenateNode.Create(diagram, concatenatedTerminals);
            // Input order fixes the printed order: MRD, Message, Node, Type, then Value.
            childrenToConcatenate.ForEach((sourceTerminal, i) => BehavioralSimulationUtilities.ConnectTerminals(sourceTerminal, concatenatedMessage.InputTerminals.ElementAt(i)));
            // The message goes to the native DebugMessage export of the simulation support
            // library. The call is cdecl, takes one C-string argument and returns nothing.
            var methodType = new NativeMethodTypeBuilder(SimulationOperations.NativeMethods.SimulationSupportDllPathForScriptedMethodCalls, "DebugMessage",
                CallingConvention.Cdecl) { ReturnType = PFTypes.Void };
            methodType.AddParameter(NativeMethodParameterType.CString, "Message");
            var nativeMethodType = methodType.CreateNativeMethodType();
            var messageRegisterMethod = MethodCall.CreateWithErrorTerminals(diagram, nativeMethodType, NativeMethodType.GetExtendedQualifiedName(nativeMethodType).CreateCompilableDefinitionName());
            messageRegisterMethod.SetSourceModelId(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(concatenatedMessage.StringOutTerminal, messageRegisterMethod.GetInputTerminal(0));
            return frame;
        }

        /// <summary>
        /// Formats a number to a maxWidth and a alignment and turns to a string.
        /// </summary>
        /// <param name="number">The number to format</param>
        /// <param name="maxWidth">The text width to force output text to have</param>
        /// <param name="alignment">The alignment of text after setting to maxWidth</param>
        /// <returns>The string of the number </returns>
        private static string FormatNumber<T>(T number, int maxWidth, TextAlignment alignment)
        {
            return FormatText(number.ToString(), maxWidth, alignment);
        }

        /// <summary>
        /// Formats text to a maxLength and a alignment
        /// </summary>
        /// <param name="text">The text to format</param>
        /// <param name="maxLength">The text width to force output text to have</param>
        /// <param name="alignment">The alignment of text after setting to maxLength</param>
        /// <returns>The formatted text</returns>
        private static string FormatText(string text, int maxLength, TextAlignment alignment)
        {
            if (text.Length > maxLength)
            {
                // Truncate to max length and add elipsis
                text = text.Substring(0, maxLength - 3) + "...";
            }
            // Padding gives each field a fixed width so successive messages line up in columns.
            // Example: "42" right-aligned at width 5 becomes "   42".
            switch (alignment)
            {
                case TextAlignment.Left:
                    text = text.PadRight(maxLength);
                    break;
                case TextAlignment.Right:
                    text = text.PadLeft(maxLength);
                    break;
                // Only Left and Right are defined, so this branch leaves the text unpadded.
                default:
                    break;
            }
            return (text);
        }

        /// <summary>
        /// Gets the name of the node based on the type of the node.
        /// </summary>
        /// <param name="node"></param>
        /// <returns>The name of the block</returns>
        private static string GetNodeName(this Node node)
        {
            if (node == null)
            {
                return Undefined;
            }
            var nodeNameFull = node.ToString();
            // LastIndexOf returns -1 when there is no '.', so the whole string is kept. "A.B.Add"
            // gives "Add".
            return nodeNameFull.Substring(nodeNameFull.LastIndexOf('.') + 1);
        }

        /// <summary>
        /// Prints an n dimensional array
        /// </summary>
        /// <param name="diagram">The diagram to append to</param>
        /// <param name="node">The dfir node to append before</param>
        /// <param name="dimensions">The number of dimensions to print as a 2d plus array</param>
        /// <param name="terminal">The array being nested</param>
        ///  <param name="message">The message to prepend</param>
        public static void PrintArray(this Diagram diagram, Node node, int dimensions, Terminal terminal, string message)
        {
            // A zero or negative rank builds no loops. A runtime message reports the value
            // instead.
            if (dimensions <= 0)
            {
                diagram.PrintMessage(node, string.Format("Error: Invalid array dimension ({0})", dimensions));
                return;
            }

            // Outermost
            var loopA = ForLoop.Create(diagram);
            // Seed for the accumulated string. The outermost loop's right shift register holds the
            // full text after the last iteration.
            var shiftRegister = BehavioralSimulationUtilities.CreateShiftRegister(loopA, 1, string.Empty, PFTypes.String);

            // Get the element type of the input, which could be any peramitable array type
            var elementType = PFTypes.GetElementTypeIfArrayUsingEphemeral(terminal.DataType);
            var tunnelARtoL = CreateAndConnectArrayTunnel(loopA, Direction.Input, elementType, dimensions, terminal);

            // The printed value comes from the outermost loop's right shift register, so the print
            // depends on the complete string. It is built before the inner loops, which only feed
            // into that register, so this build order does not change the result.
            diagram.PrintMessageHelper(node, terminal, message, shiftRegister.AssociatedRightShiftRegister.GetOuterTerminal(0));

            // Middle "2d" implementation
            for (var i = 1; i < dimensions; i++)
            {
                // Each pass nests one more loop inside the previous one and removes one dimension.
                // For dimensions 3 the tunnels carry ranks 3, 2, then 1.
                diagram = loopA.Diagram;
                loopA = ForLoop.Create(diagram, LoopConditionType.Patterned);
                tunnelARtoL = CreateAndConnectArrayTunnel(loopA, Direction.Input, elementType, dimensions - i, tunnelARtoL.GetInnerTerminal());
                // Each inner level is wrapped in brackets. "[" is appended to the outer
                // accumulator and that string seeds the inner shift register; "]" is appended
                // after the inner loop finishes, and the result goes back into the outer register.
                // For a 2D input [[1,2],[3,4]] the text is "[1d2d][3d4d]", with d standing for
                // SharedConstants.DataDelimiter.
                var stringTerminal = diagram.AppendSeparator(shiftRegister.GetInnerTerminal(0, 0), "[");
                var shiftRegisterValue = BehavioralSimulationUtilities.CreateShiftRegister(loopA, 1, stringTerminal, PFTypes.String);
                stringTerminal = diagram.AppendSeparator(shiftRegisterValue.AssociatedRightShiftRegister.GetOuterTerminal(0), "]");
                BehavioralSimulationUtilities.ConnectTerminals(stringTerminal, shiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));
                shiftRegister = shiftRegisterValue;
            }

            //"1d" implementation
            diagram = loopA.Diagram;
            var internalLoopArrayElementTerminal = tunnelARtoL.GetInnerTerminal(0);
            // elementType was taken from the whole array type, so this tests the innermost element
            // type, not a row type.
            if (PFTypes.GetElementTypeIfArrayUsingEphemeral(terminal.DataType).IsBoolean())
            {
                // NumberToDecimalString takes a number, so booleans are mapped to 0 or 1 first.
                var booleanTo0Or1 = BooleanTo0Or1Primitive.Create(diagram);
                BehavioralSimulationUtilities.ConnectTerminals(internalLoopArrayElementTerminal, booleanTo0Or1.BooleanTerminal);
                internalLoopArrayElementTerminal = booleanTo0Or1.ZeroOrOneTerminal;
            }
            var convert = NumberToDecimalStringPrimitive.Create(diagram);
            BehavioralSimulationUtilities.ConnectTerminals(internalLoopArrayElementTerminal, convert.NumberTerminal);
            var concat = ConcatenateNode.Create(diagram, 3);
            BehavioralSimulationUtilities.ConnectTerminals(shiftRegister.GetInnerTerminal(0, 0), concat.InputTerminals.ElementAt(0));
            BehavioralSimulationUtilities.ConnectTerminals(convert.DecimalIntegerStringTerminal, concat.InputTerminals.ElementAt(1));
            // Every element, including the last one in a row, is followed by the delimiter.
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, SharedConstants.DataDelimiter, PFTypes.String, concat.InputTerminals.ElementAt(2));
            BehavioralSimulationUtilities.ConnectTerminals(concat.StringOutTerminal, shiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));
        }

        private static Tunnel CreateAndConnectArrayTunnel(this Structure structure, Direction direction, NationalInstruments.DataTypes.ValriTor elementDataType, int dimensions, Terminal outerTerminal, Terminal innerTerminal = null)
        {
            var datatype = elementDataType.MakeArray(dimensions);
            // An indexing tunnel removes one dimension per iteration, so the inside type has rank
            // dimensions - 1, and at rank 1 it is the bare element type. Example: dimensions 3
            // gives a 3D outside and a 2D inside.
            var innerdatatype = dimensions == 1 ? elementDataType : elementDataType.MakeArray(dimensions - 1);
            var tunnel = structure.CreateTunnel(direction, TunnelMode.AutoIndexing, datatype, innerdatatype);
            // Either side can be left unwired by passing null. PrintArray wires only the outer
            // side.
            if (outerTerminal != null)
            {
                BehavioralSimulationUtilities.ConnectTerminals(outerTerminal, tunnel.GetOuterTerminal(0));
            }
            if (innerTerminal != null)
            {
                BehavioralSimulationUtilities.ConnectTerminals(innerTerminal, tunnel.GetInnerTerminal(0, 0));
            }
            return tunnel;
        }

        private static Terminal AppendSeparator(this Diagram diagram, Terminal stringTerminal, string separator)
        {
            // Produces a new string terminal holding stringTerminal followed by separator.
            var concat = ConcatenateNode.Create(diagram, 2);
            BehavioralSimulationUtilities.ConnectTerminals(stringTerminal, concat.InputTerminals.ElementAt(0));
            BehavioralSimulationUtilities.CreateAndConnectConstant(diagram, separator, PFTypes.String, concat.InputTerminals.ElementAt(1));
            return concat.StringOutTerminal;
        }

        /// <summary>
        /// Runs a sanity check against the DFIR. Note: This check is very expensive.
        /// </summary>
        /// <param name="dfirRoot">The target DFIR.</param>
        public static void SanityCheck(this DfirRoot dfirRoot)
        {
            new SanityChecker(false).CheckSanity(dfirRoot);
        }

        /// <summary>
        /// Generates a visual diagram of the target DFIR using GraphViz
        /// </summary>
        /// <param name="dfirRoot">The target DFIR.</param>
        /// <returns>The output from the GraphViz dot tool</returns>
        public static string Visualize(this DfirRoot dfirRoot)
        {
            // Wires are hidden, constants are shown, and feedback nodes are combined.
            return DotGraphGenerator.GetDotString(dfirRoot, new CompilerDotAnnotator(false, false));
        }

        /// <summary>
        /// Generates a visual diagram of the target DFIR using GraphViz
        /// </summary>
        /// <param name="dfirRoot">The target DFIR.</param>
        /// <returns>The output from the GraphViz dot tool</returns>
        public static string Visualize(this DfirRoot dfirRoot, bool showWires)
        {
            // Constants are shown, and feedback nodes are combined through the annotator's
            // default.
            return DotGraphGenerator.GetDotString(dfirRoot, new CompilerDotAnnotator(showWires,false));
        }

        /// <summary>
        /// Generates a visual diagram of the target DFIR using GraphViz
        /// </summary>
        /// <param name="dfirRoot">The target DFIR.</param>
        /// <returns>The output from the GraphViz dot tool</returns>
        public static string Visualize(this DfirRoot dfirRoot, bool showWires, bool combineFeedbackNodes)
        {
            // Constants are always shown; only wires and feedback combining are chosen by the
            // caller.
            return DotGraphGenerator.GetDotString(dfirRoot, new CompilerDotAnnotator(showWires, false, combineFeedbackNodes));
        }

        /// <summary>
        /// Annotation for the dot graph generator that displays additional information for MRD DFIR.
        /// </summary>
        internal class CompilerDotAnnotator : CompilerAnnotator
        {
            /// <summary>
            /// The two-character sequence backslash-n is a line break inside a dot label. It is
            /// appended between escaped pieces rather than passed through Escape.
            /// </summary>
            private const string EndOfLine = "\\n";
            /// <summary>
            /// The two shorter constructors keep this default, so only the three-argument overload
            /// can turn combining off.
            /// </summary>
            private readonly bool _combineFeedbackNodes = true;

            public CompilerDotAnnotator(bool showWires)
                : base(showWires)
            {
                // There's nothing here.
            }

            public CompilerDotAnnotator(bool showWires, bool hideConstants)
                : base(showWires, hideConstants)
            {
                // There's nothing here.
            }

            public CompilerDotAnnotator(bool showWires, bool hideConstants, bool combineFeedbackNodes)
                : base(showWires, hideConstants)
            {
                _combineFeedbackNodes = combineFeedbackNodes;
            }

            /// <summary>
            /// Indicates whether feedback nodes (shift registers, feedback nodes and next iteration nodes) should be combined for visualization
            /// </summary>
            public override bool CombineFeedbackNodes
            {
                get { return _combineFeedbackNodes; }
            }

            /// <summary>
            /// Gets the node annotation
            /// </summary>
            /// <param name="node">The node</param>
            /// <returns>The graph string</returns>
            public override NodeAnnotation GetNodeAnnotation(Node node)
            {
                var annotation = base.GetNodeAnnotation(node);
                var actorAttributes = node.DfirRoot.GetOrCreateNamedSparseAttributeToken<ActorAttributes>(
                    DspDiagramAttributeTokenNames.ActorAttributesTokenName);
                var debugPoint = node as DebugPoint;
                if (debugPoint != null && debugPoint.IsForDiagram)
                {
                    annotation.Text += @"\nIsForDiagram";
                }

                if (actorAttributes.HasAttributeStorage(node))
                {
                    // This assignment replaces the base text, including any IsForDiagram line
                    // added above, for nodes that have actor attributes.
                    annotation.Text = DotGraphGenerator.Escape("NID=" + node.UniqueId);
                    var nodeTypeFull = node.ToString();
                    annotation.Text += EndOfLine + DotGraphGenerator.Escape("Type=" + nodeTypeFull.Substring(nodeTypeFull.LastIndexOf('.') + 1));
                    var attribute = actorAttributes[node];
                    if (!attribute.Name.IsEmpty())
                        annotation.Text += EndOfLine + DotGraphGenerator.Escape("Name=" + attribute.Name);
                    // Only the maximum of the firings range is shown. Example line: "FPI=4
                    // OnMRD=true".
                    var firingsPerIteration = "FPI=" + attribute.FiringsPerIteration.MaximumValue;
                    var onMrd = " OnMRD=" + GetBoolean(attribute.IsOnSourceModelDiagram);
                    annotation.Text += EndOfLine + DotGraphGenerator.Escape(firingsPerIteration + onMrd);
                    var harness = attribute.IterationControlHarness;
                    if (harness != null)
                    {
                        // A missing harness node or terminal prints as "null" instead of throwing.
                        var diagramNodeID = " Diagram=" + GetNodeId(harness.NodeDiagram);
                        var completeTerminalID = " ICT=" + GetTerminalId(harness.IterationCompleteTerminal);
                        var validTerminalID = " DV=" + GetTerminalId(harness.DataOutValidTerminal);
                        var fireValidTerminalID = " FC=" + GetTerminalId(harness.FiringCountUpdateControlTerminal);
                        annotation.Text += EndOfLine + DotGraphGenerator.Escape("ICH:" + diagramNodeID + completeTerminalID + validTerminalID + fireValidTerminalID);
                    }
                }

                var breadcrumbs = node.GetBreadcrumbs();
                if (breadcrumbs != null)
                {
                    // The separator is added only when text already exists, so a node with only
                    // breadcrumbs gets no leading blank line.
                    if (!string.IsNullOrEmpty(annotation.Text))
                    {
                        annotation.Text += EndOfLine;
                    }
                    annotation.Text += breadcrumbs;
                }

                return annotation;
            }


            public override string GetTerminalString(Terminal terminal)
            {
                var annotation = DotGraphGenerator.Escape("TID=" + terminal.UniqueId);
                var terminalAttributes = terminal.DfirRoot.GetOrCreateNamedSparseAttributeToken<TerminalAttributes>(
                    DspDiagramAttributeTokenNames.TerminalAttributesTokenName);
                if (terminalAttributes.HasAttributeStorage(terminal))
                {
                    var attribute = terminalAttributes[terminal];
                    // Only the maximum token count is shown.
                    annotation += EndOfLine + DotGraphGenerator.Escape("TC=" + attribute.TokenCount.MaximumValue);
                    annotation += EndOfLine + DotGraphGenerator.Escape("EC=" + attribute.ElementsPerToken);
                    // bool.ToString gives "True" or "False", unlike the lowercase form GetBoolean
                    // produces for OnMRD.
                    annotation += EndOfLine + DotGraphGenerator.Escape("RA=" + attribute.HadAttributesReflected);
                    annotation += EndOfLine + DotGraphGenerator.Escape("DV=" + GetTerminalId(attribute.DataValidTerminal));
                }
                return annotation;
            }

            private static string GetBoolean(bool value)
            {
                return value ? "true" : "false";
            }

            private static string GetNodeId(Node node)
            {
                // Invariant culture keeps ids free of locale formatting. "null" marks an absent
                // node.
                return node == null ? "null" : node.UniqueId.ToString(CultureInfo.InvariantCulture);
            }

            private static string GetTerminalId(Terminal terminal)
            {
                // Same format as GetNodeId, so node and terminal ids in the graph read alike.
                return terminal == null ? "null" : terminal.UniqueId.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Alignment of printed text
        /// </summary>
        private enum TextAlignment
        {
            Left,
            Right
        }
    }
}
