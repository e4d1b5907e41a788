using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using System.Runtime.CompilerServices;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dfir node for the primitive node named Write To Binary File
    /// </summary>
    public sealed class WriteToBinaryFilePrimitive : PluginPrimitiveNode
    {
        #region Private fields, constructors, copy, factory methods


        /// <summary>
        /// Every instance shares the one static terminal table, so the index-based terminal
        /// properties below depend on its order.
        /// </summary>
        private WriteToBinaryFilePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private WriteToBinaryFilePrimitive(
            Diagram newParentDiagram,
            WriteToBinaryFilePrimitive nodeToCopy,
            NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory Method .
        /// </summary>
        /// <param name="diagram">Diagram that the Write To Binary File primitive node will be in.</param>
        /// <returns>A new instance of Write To Binary File node.</returns>
        public static WriteToBinaryFilePrimitive Create(Diagram diagram)
        {
            return new WriteToBinaryFilePrimitive(diagram);
        }
        #endregion


        #region Terminals

        /// <summary>
        /// Error Out Output Terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Indexes 0 to 8 follow the entry order in _terminalData; reordering that table
                // without changing these accessors breaks each property.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Cancelled Output Terminal
        /// </summary>
        public Terminal CanceledTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Refnum out Output Terminal
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// prepend array or string size? (T) Input Terminal
        /// </summary>
        public Terminal IncludeSizesTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// prompt (Choose or enter file path) Input Terminal
        /// </summary>
        public Terminal PromptTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// error in Input Terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// byte order (0:big-endian, network order) Input Terminal
        /// </summary>
        public Terminal ByteOrderTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// data Input Terminal
        /// </summary>
        public Terminal ValueInTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// file (use dialog) Input Terminal
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get
            {
                return Terminals[8];
            }
        }


        #endregion

        #region Semantic Methods

        /// <summary>
        /// Outputs come first (0 to 2), then inputs (3 to 8); the data input is declared Void so
        /// its real type comes from whatever is wired to it during type propagation.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "cancelled",
                Direction = Direction.Output,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "refnum out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Required,
                DataType = VITypes.ByteStreamFileRefnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "prepend array or string size? (T)",
                Direction = Direction.Input,
                Usage = TerminalUsage.OptionalInput,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "prompt (Choose or enter file path)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "byte order (0:big-endian, network order)",
                Direction = Direction.Input,
                Usage = TerminalUsage.OptionalInput,
                DataType = DfirTypes.ByteOrderEnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "data",
                Direction = Direction.Input,
                Usage = TerminalUsage.ExternalInputSource,
                DataType = SolvaNia.Void
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "file (use dialog)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path
            }
        };



        /// <summary>
        /// Runtime behavior of node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get 
            {
                // Flagged as having output, display and terminate effects, so the compiler cannot
                // treat the node as free of side effects.
                return RuntimeBehaviorFlags.Output | RuntimeBehaviorFlags.Display | RuntimeBehaviorFlags.Terminate;
            }
        }

        /// <summary>
        /// Creates a copy of this node within the given diagram.
        /// </summary>
        /// <param name="newParentNode">The diagram to copy this into.</param>
        /// <param name="copyInfo">State information about the copy.</param>
        /// <returns>A copy of the node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes copies only ever go into a Diagram; any other parent throws
            // InvalidCastException.
            return new WriteToBinaryFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Performs type propagation on the terminals within one node.
        /// </summary>
        /// <param name="typePropagationAccessor">
        /// The type propagation accessor interface to work with when processing dependencies
        /// </param>
        /// <param name="cancellationToken">A cancellation token to for cancel the type propagation operation.</param>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so the fixed terminal types are set before the file and
            // data terminals are adjusted.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // The file input may be either a path or a byte-stream refnum, depending on what the
            // target supports.
            ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);

            // The wired type must be pulled onto the Void data terminal before the unary strategy
            // can correct it.
            SemanticAnalysisTools.PullInputType(ValueInTerminal);

            // A U8 1D array is the fallback type for the data input, used when the wired type does
            // not fit the non-void scalar strategy.
            UnaryTypePropagation.CorrectInputCalculateOutput(
                typePropagationAccessor,
                ValueInTerminal,
                SolvaNia.UInt8Array1D,
                UnaryTypesStrategy.NonVoidScalarStrategy
            );
        }
        #endregion
    }
}
