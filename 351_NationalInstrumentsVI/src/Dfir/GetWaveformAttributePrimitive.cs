/*
 * Describes a compiler node that reads an attribute from a waveform. Its eight terminals are
 * declared in one static table and exposed through properties that index Terminals by position.
 * The GetAllAttributes flag, kept by the copy constructor, makes DoTypePropagationAsync choose
 * between array outputs for all attributes and a value typed from the wired default for a single
 * attribute. After that choice, the waveform input takes its type from a wired waveform source, or
 * keeps a digital waveform type it had before. The duplicate-waveform output always ends up with
 * the same type as the input.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.RuntimeSerialization;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node for getting a waveform attribute.
    /// </summary>
    public sealed class GetWaveformAttributePrimitive : PluginPrimitiveNode
    {
        #region Private Fields

        /// <summary>
        /// Static and shared by every instance; entry order sets the Terminals indices read by the
        /// accessors below. The waveform terminals start as DoubleAnalogWaveform, and
        /// DoTypePropagationAsync can retype them.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Index 0; the accessors rely on this order.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "value",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Variant,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "found",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "duplicate waveform",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.DoubleAnalogWaveform,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "default value (empty Variant)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Variant,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "name",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "waveform",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.DoubleAnalogWaveform,
            }
        };

        /// <summary>
        /// Backing field for GetAllAttributes; false unless set or copied.
        /// </summary>
        private bool _getAllAttributes;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram"></param>
        private GetWaveformAttributePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
            // Equal to the field's default, so the setter raises no notification.
            GetAllAttributes = false;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        private GetWaveformAttributePrimitive(Diagram newParentDiagram, GetWaveformAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Keeps the copy in the same propagation mode as the source node.
            GetAllAttributes = nodeToCopy.GetAllAttributes;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates an instance of the node.
        /// </summary>
        public static GetWaveformAttributePrimitive Create(Diagram diagram)
        {
            // The constructors are private; new nodes come only through this factory.
            return new GetWaveformAttributePrimitive(diagram);
        }
        #endregion

        #region Terminals

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // The index must stay aligned with the entry's position in _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The value out terminal.
        /// </summary>
        public Terminal ValueOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The found terminal.
        /// </summary>
        public Terminal FoundTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// The waveform out terminal.
        /// </summary>
        public Terminal WaveformOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// The default value terminal.
        /// </summary>
        public Terminal DefaultValueTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// The attribute name terminal.
        /// </summary>
        public Terminal NameTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// The waveform in terminal.
        /// </summary>
        public Terminal WaveformInTerminal
        {
            get
            {
                // Index 7 is the only Required terminal in the table.
                return Terminals[7];
            }
        }
        #endregion

        #region Node Members
        /// <summary>
        /// Returns new instance of Node based on nodeToCopy.
        /// </summary>
        /// <param name="newParentNode">Diagram to put new node into.</param>
        /// <param name="copyInfo">Metadata of current copy transaction</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new GetWaveformAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Flag to get all attributes versus just the named attribute.
        /// </summary>
        public bool GetAllAttributes
        {
            get
            {
                return _getAllAttributes;
            }

            set
            {
                // A repeated assignment of the same value raises no notification.
                if (!Equals(_getAllAttributes, value))
                {
                    _getAllAttributes = value;
                    NotifyPropertyChange(nameof(GetAllAttributes));
                }
            }
        }

        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Captured before the base pass so that the type this terminal had going into this
            // pass is still known if the base call changes it; it is used further down when no
            // waveform source is wired.
            bool inputWasDigitalWaveform = WaveformInTerminal.DataType.IsDigitalWaveform();

            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            if (_getAllAttributes)
            {
                // In all-attributes mode both the default value and the name become Optional, and
                // neither connection is tested.
                DefaultValueTerminal.Usage = TerminalUsage.Optional;
                NameTerminal.Usage = TerminalUsage.Optional;

                FoundTerminal.DataType = SolvaNia.StringArray1D;
                ValueOutTerminal.DataType = SolvaNia.VariantArray1D;
            }
            else
            {
                // When the default value is not wired, this branch leaves both
                // DefaultValueTerminal and ValueOutTerminal types as they were.
                if (DefaultValueTerminal.IsConnected)
                {
                    // The input adopts the wired source's type exactly, and the value output then
                    // mirrors it.
                    DefaultValueTerminal.DataType = DefaultValueTerminal.ConnectedTerminal.DataType;
                    ValueOutTerminal.DataType = DefaultValueTerminal.DataType;
                }
                // Both connection tests run only in single-attribute mode.
                SemanticAnalysisTools.TestRequiredTerminalConnected(NameTerminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(DefaultValueTerminal);
            }

            // A wired source counts only if its type is a waveform. In that case its exact
            // waveform type is adopted, whether analog or digital.
            if (WaveformInTerminal.IsConnected && WaveformInTerminal.ConnectedTerminal.DataType.IsWaveform())
            {
                WaveformInTerminal.DataType = WaveformInTerminal.ConnectedTerminal.DataType;
            }
            else if (inputWasDigitalWaveform)
            {
                // Example: a digital waveform wire is deleted, so IsConnected is false. The
                // captured flag is still true, so the input stays DigitalWaveform instead of
                // whatever the base pass left. Otherwise the type is left as it is.
                WaveformInTerminal.DataType = SolvaNia.DigitalWaveform;
            }
            // This runs in every case, so a digital waveform input also gives a digital duplicate
            // output.
            WaveformOutTerminal.DataType = WaveformInTerminal.DataType;
        }
    }
}
