using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.DataManagement;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node for getting information about a file system paths volume.
    /// </summary>
    public sealed class GetVolumeInfoPrimitive : PluginPrimitiveNode
    {
        #region Private Fields

        /// <summary>
        /// Terminal order here fixes the indices used by the accessors; the required path input is
        /// last at index 7.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "free",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "size",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "sector size",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.UInt32
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "volume path",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path
            }
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram"></param>
        private GetVolumeInfoPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        private GetVolumeInfoPrimitive(Diagram newParentDiagram, GetVolumeInfoPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Creates an instance of the node.
        /// </summary>
        public static GetVolumeInfoPrimitive Create(Diagram diagram)
        {
            // The only public way to build the node; the constructors are private.
            return new GetVolumeInfoPrimitive(diagram);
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
                // Indices 0 to 5 are outputs and 6 to 7 are inputs, matching the table order.
                return Terminals[0];
            }
        }

        /// <summary>
        /// The free terminal.
        /// </summary>
        public Terminal FreeTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// The size terminal.
        /// </summary>
        public Terminal SizeTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// The path out terminal.
        /// </summary>
        public Terminal PathOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// The sector size terminal.
        /// </summary>
        public Terminal SectorSizeTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// The volume path terminal.
        /// </summary>
        public Terminal VolumePathTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// The path in terminal.
        /// </summary>
        public Terminal PathInTerminal
        {
            get
            {
                return Terminals[7];
            }
        }
        #endregion

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Unlike the panel nodes, this node is flagged as able to throw at run time, so the
            // compiler cannot treat it as exception-free.
            get
            {
                // This node can cause local effects (introduce variable relationships within a single Run-Context).
                // This node can throw runtime exceptions.
                return RuntimeBehaviorFlags.LocalSideEffects | RuntimeBehaviorFlags.CanThrowRuntimeException;
            }
        }

        #region Node Members
        /// <summary>
        /// Returns new instance of Node based on nodeToCopy.
        /// </summary>
        /// <param name="newParentNode">Diagram to put new node into.</param>
        /// <param name="copyInfo">Metadata of current copy transaction</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new GetVolumeInfoPrimitive((Diagram)newParentNode, this, copyInfo);
        }
    }
    #endregion
}
