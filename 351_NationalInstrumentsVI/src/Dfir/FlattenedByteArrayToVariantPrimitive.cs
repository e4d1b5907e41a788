using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the FlattenedByteArrayToVariant primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public sealed class FlattenedByteArrayToVariantPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal layout comes entirely from the static table, so the index-based terminal
        /// properties below depend on that table's order.
        /// </summary>
        private FlattenedByteArrayToVariantPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; the base copies the terminals from the source
        /// node, so the table is not consulted again.
        /// </summary>
        private FlattenedByteArrayToVariantPrimitive(Diagram newParentDiagram, FlattenedByteArrayToVariantPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create an instance of the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public static FlattenedByteArrayToVariantPrimitive Create(Diagram diagram)
        {
            return new FlattenedByteArrayToVariantPrimitive(diagram);
        }

        /// <summary>
        /// Output error terminal for the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            // Index 0 matches the first entry of the terminal table; reordering the table would
            // silently change which terminal each property returns.
            get { return this.Terminals[0]; }
        }

        /// <summary>
        /// Output variant terminal for the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public Terminal VariantOutTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary>
        /// Input error terminal for the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary>
        /// Input bytearray terminal for the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public Terminal ByteArrayInTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary>
        /// Input typearray terminal for the FlattenedByteArrayToVariant primitive.
        /// </summary>
        public Terminal TypeArrayTerminal
        {
            get { return this.Terminals[4]; }
        }

        /// <summary>
        /// Creates a copy of the FlattenedByteArrayToVariant primitive.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlattenedByteArrayToVariantPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Order matters: entries are outputs first (error out, variant), then inputs (error in,
        /// data string, type string), and the terminal properties index into this order.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
         {
             new CommonPluginNodeTerminalInfo
             {
                 // Only the terminal name is shown to users; the property names above do not have
                 // to match it.
                 Name = "error out",
                 Direction = Direction.Output,
                 Usage = TerminalUsage.Error,
                 DataType = SolvaNia.Error,
             },

             new CommonPluginNodeTerminalInfo
             {
                 Name = "variant",
                 Direction = Direction.Output,
                 Usage = TerminalUsage.Error,
                 DataType = SolvaNia.Variant,
             },

             new CommonPluginNodeTerminalInfo
             {
                 Name = "error in",
                 Direction = Direction.Input,
                 Usage = TerminalUsage.Error,
                 DataType = SolvaNia.Error,
             },

             new CommonPluginNodeTerminalInfo
             {
                 Name = "data string",
                 Direction = Direction.Input,
                 Usage = TerminalUsage.Optional,
                 DataType = SolvaNia.UInt8Array1D,
             },

             new CommonPluginNodeTerminalInfo
             {
                 Name = "type string",
                 Direction = Direction.Input,
                 Usage = TerminalUsage.Optional,
                 DataType = SolvaNia.Int16Array1D,
             },
         };
    }
}
