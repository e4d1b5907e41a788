using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the FlattenToJson primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public sealed class FlattenToJsonPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals are built from the static table, whose order the index-based properties rely
        /// on.
        /// </summary>
        private FlattenToJsonPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private FlattenToJsonPrimitive(Diagram newParentDiagram, FlattenToJsonPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create an instance of the FlattenToJson primitive.
        /// </summary>
        public static FlattenToJsonPrimitive Create(Diagram diagram)
        {
            return new FlattenToJsonPrimitive(diagram);
        }

        /// <summary>
        /// Input value terminal for the FlattenToJson primitive.
        /// </summary>
        public Terminal ValueInTerminal
        {
            get { return this.Terminals[0]; }
        }

        /// <summary>
        /// Input error terminal for the FlattenToJson primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary>
        /// Input enable lab view extensions terminal for the FlattenToJson primitive.
        /// </summary>
        public Terminal EnableLabVIEWExtensionsTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary>
        /// Output JSON string terminal for the FlattenToJson primitive.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary>
        /// Output error terminal for the FlattenToJson primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[4]; }
        }

        /// <summary>
        /// Creates a copy of the FlattenToJson primitive.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlattenToJsonPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so the node's default terminal types are in place before
            // the input type is pulled from the wire.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken).ConfigureAwait(false);

            // An unwired input keeps its default empty cluster type, and no error is reported.
            if (ValueInTerminal.IsConnected)
            {
                ValriTor badType;
                // Only arrays and clusters whose contents pass the JSON check are accepted; for
                // any other type, badType names the offending type.
                if (IsJsonSupportedType(ValueInTerminal.ConnectedTerminal.DataType, out badType))
                {
                    // Pulling the upstream type makes the terminal take on whatever array or
                    // cluster type is wired to it.
                    SemanticAnalysisTools.PullInputType(ValueInTerminal);
                }
                else if (TargetCommonTypes.IsUserDefinedClassOrGObject(badType))
                {
                    TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(ValueInTerminal, badType);
                }
            }
        }

        /// <summary>
        /// Scalars are always rejected and reported as the bad type themselves, for example a bare
        /// Int32 wired in.
        /// </summary>
        private bool IsJsonSupportedType(ValriTor dataType, out ValriTor badType)
        {
            if (dataType.IsArray() || dataType.IsCluster())
            {
                // Reuses the check from the unflatten node so that both directions accept the same
                // set of types.
                return UnflattenFromJsonPrimitive.IsJsonSupportedType(dataType, out badType);
            }

            badType = dataType;
            return false;
        }

        /// <summary>
        /// Order matters: the value, error in and extensions flag inputs come first, then the
        /// string and error outputs, matching indices 0 to 4.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The empty cluster type is a placeholder until type propagation pulls the wired
                // type.
                Name = "anything",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.EmptyCluster,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Error,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "enable LabVIEW extensions?",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Boolean,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "JSON string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.String,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Error,
            },
        };
    }
}
