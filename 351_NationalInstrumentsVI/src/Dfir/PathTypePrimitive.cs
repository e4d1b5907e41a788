using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin for VI Server Path Type primitive
    /// </summary>
    public sealed class PathTypePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminal indexes depend on _terminalData order: OutputTerminal is 0 and InputTerminal is
        /// 1.
        /// </summary>
        private PathTypePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private PathTypePrimitive(Diagram newParentDiagram, PathTypePrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creating a new node
        /// </summary>
        /// <param name="diagram"> The diagram of the new node </param>
        public static PathTypePrimitive Create(Diagram diagram)
        {
            return new PathTypePrimitive(diagram);
        }

        /// <summary>
        /// Method Output terminal
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Method Input terminal
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <summary>
        /// Factory method to the "Copy" facility.
        /// </summary>
        /// <param name="newParentNode"> The node's parent diagram
        /// <param name="copyInfo"> Information and tools for performing the copy
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps this node's concrete type so the copied node exposes the same
            // terminal layout.
            return new PathTypePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// No type propagation override exists, so the terminals keep these declared types: a path
        /// enum out and a scalar path in.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new List
            <CommonPluginNodeTerminalInfo>()
        {
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "type",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Readonly,
                    DataType = PFTypes.PathTypeEnum
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "path",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Optional,
                    DataType = SolvaNia.Path
                }
        };
    }
}
