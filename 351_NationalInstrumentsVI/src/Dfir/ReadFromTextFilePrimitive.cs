/*
 * Defines a text-file read node with eight terminals from a static table and two change-notifying
 * options: one for reading lines and one for end-of-line conversion. Type propagation runs the
 * base pass, types the file input as a refnum or a path when wired, and fixes the refnum output.
 * It then picks either a single string or a string array for the text output. The public static
 * helper that chooses between a byte-stream refnum and a path is also used by the binary-file
 * node.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///     ReadFromTextFile primitive node.
    /// </summary>
    public sealed class ReadFromTextFilePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Backing fields for the two options; new nodes start with lines off and end-of-line
        /// conversion on, and copies take the source node's values.
        /// </summary>
        private bool _readLines;
        private bool _convertEndOfLine;

        private ReadFromTextFilePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            // Assigned through the properties, so a change raises a notification. ReadLines
            // already defaults to false, so this assignment raises none, while ConvertEndOfLine
            // changes from false to true and does raise one.
            ReadLines = false;
            ConvertEndOfLine = true;
        }

        private ReadFromTextFilePrimitive(Diagram newParentDiagram, ReadFromTextFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Copies both options from the source node; without this a copy would fall back to
            // field defaults, both false.
            ReadLines = nodeToCopy.ReadLines;
            ConvertEndOfLine = nodeToCopy.ConvertEndOfLine;
        }

        /// <summary>
        ///     Create an instance of this node.
        /// </summary>
        public static ReadFromTextFilePrimitive Create(Diagram diagram) => new ReadFromTextFilePrimitive(diagram);

        /// <summary>
        ///     The "error out" terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        ///     The "cancelled" terminal.
        /// </summary>
        public Terminal CanceledTerminal => Terminals[1];

        /// <summary>
        ///     The "text" terminal.
        /// </summary>
        public Terminal StringOutTerminal => Terminals[2];

        /// <summary>
        ///     The "refnum out" terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        ///     The "prompt (Open existing file)" terminal.
        /// </summary>
        public Terminal PromptTerminal => Terminals[4];

        /// <summary>
        ///     The "error in" terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[5];

        /// <summary>
        ///     The "count" terminal.
        /// </summary>
        public Terminal CountTerminal => Terminals[6];

        /// <summary>
        ///     The "file (use dialog)" terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[7];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasCorrectiveAction | RuntimeBehaviorFlags.ProducesSideEffects | RuntimeBehaviorFlags.RequiresAllInputs;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type makes it throw
            // InvalidCastException.
            return new ReadFromTextFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Affects the output type only when count is also wired; setting the current value again
        /// is ignored, so listeners see only real changes.
        /// </summary>
        public bool ReadLines
        {
            get => _readLines;
            set
            {
                if (_readLines != value)
                {
                    _readLines = value;
                    NotifyPropertyChange(nameof(ReadLines));
                }
            }
        }

        public bool ConvertEndOfLine
        {
            get => _convertEndOfLine;
            set
            {
                if (_convertEndOfLine != value)
                {
                    _convertEndOfLine = value;
                    // The notification uses the name ConvertEOL rather than
                    // nameof(ConvertEndOfLine), so listeners have to match that string.
                    NotifyPropertyChange("ConvertEOL");
                }
            }
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Only a wired file input is retyped here; an unwired one keeps the type it already
            // had.
            if (ReferenceInTerminal.IsConnected)
            {
                SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);
            }

            ReferenceOutTerminal.DataType = VITypes.ByteStreamFileRefnum;
            // Example: ReadLines true with count wired gives a 1D string array; ReadLines true
            // with count unwired, or ReadLines false, gives one string.
            StringOutTerminal.DataType = (ReadLines && CountTerminal.IsConnected) ? SolvaNia.StringArray1D : SolvaNia.String;
        }

        /// <summary>
        /// Dereferences fileTerminal without a check, so it must not be null. The refnum type is
        /// chosen only when a wire exists and its source converts to a byte-stream file refnum for
        /// the target; otherwise the path type is set, including for unwired terminals.
        /// </summary>
        public static void SetTerminalToByteStreamFileRefnumOrPath(Terminal fileTerminal, ISemanticAnalysisTargetInfo target)
        {
            if (fileTerminal.IsConnected && SemanticAnalysisTools.CanConvertTo(target, fileTerminal.ConnectedTerminal.DataType, VITypes.ByteStreamFileRefnum))
            {
                fileTerminal.DataType = VITypes.ByteStreamFileRefnum;
            }
            else
            {
                fileTerminal.DataType = SolvaNia.Path;
            }
        }

        /// <summary>
        /// Entry order fixes accessor indices 0 to 7, with four outputs followed by four inputs;
        /// the text entry's type is replaced during type propagation, and the file entry's type is
        /// replaced when it is wired.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
            new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "cancelled",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Boolean
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "text",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "refnum out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = VITypes.ByteStreamFileRefnum
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "prompt (Open existing file)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "count",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Int32
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "file (use dialog)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Path
                },
            };
    }
}
