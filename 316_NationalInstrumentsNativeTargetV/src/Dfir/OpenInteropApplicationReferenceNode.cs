using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    /// <summary>
    /// Represents an Open .NET Application Reference primitive on the LabVIEW block diagram.
    /// </summary>
    internal class OpenInteropApplicationReferenceNode : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals are built from the static table, so their order matches the index-based
        /// terminal properties below.
        /// </summary>
        private OpenInteropApplicationReferenceNode(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        private OpenInteropApplicationReferenceNode(Diagram newParentDiagram, OpenInteropApplicationReferenceNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a OpenInteropApplicationReferenceNode.
        /// </summary>
        /// <param name="diagram">
        /// The Diagram on which this Node should reside
        /// </param>
        /// <returns>
        /// A new OpenInteropApplicationReferenceNode
        /// </returns>
        public static OpenInteropApplicationReferenceNode Create(Diagram diagram)
        {
            return new OpenInteropApplicationReferenceNode(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>
        /// CopyNodeInto
        /// </summary>
        /// <param name="newParentNode">newParentNode</param>
        /// <param name="copyInfo">copyInfo</param>
        /// <returns>copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new OpenInteropApplicationReferenceNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the application reference terminal.
        /// </summary>
        public Terminal ApplicationReferenceTerminal => Terminals[1];

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the Timeout (ms) terminal.
        /// </summary>
        public Terminal TimeoutMsTerminal => Terminals[3];

        /// <summary>
        /// Gets the Port Number or Service Name terminal.
        /// </summary>
        public Terminal PortNumberOrServiceNameTerminal => Terminals[4];

        /// <summary>
        /// Gets the Machine Name terminal.
        /// </summary>
        public Terminal MachineNameTerminal => Terminals[5];

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checks terminal usage before types are assigned.
            PluginNodeExtensions.TestTerminalUsage(this);

            // Port Number or Service Name terminal type should be U16 unless an outside source is specifying a string.
            PortNumberOrServiceNameTerminal.DataType = PFTypes.UInt16;
            SemanticAnalysisTools.PullInputType(PortNumberOrServiceNameTerminal);
            // If the wired source can convert to a string, the terminal switches to String so a
            // service name is accepted; otherwise a port number is assumed.
            var isStringConversionPossible = SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, PortNumberOrServiceNameTerminal.DataType, PFTypes.String);
            PortNumberOrServiceNameTerminal.DataType = (isStringConversionPossible ? PFTypes.String : PFTypes.UInt16);

            MachineNameTerminal.DataType = PFTypes.String;
            TimeoutMsTerminal.DataType = PFTypes.Int32;
            ErrorInTerminal.DataType = PFTypes.Error;
            ApplicationReferenceTerminal.DataType = NativeTypes.InteropApplicationRefnum;
            ErrorOutTerminal.DataType = PFTypes.Error;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override int ResourceId => StaticResourceId;

        /// <summary>
        /// Static Type Specific Data for the <see cref="OpenInteropApplicationReferenceNode"/>
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <inheritdoc />
        public override TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// GetStaticTypeSpecificTerminalData is used to retrieve data available without instantiating a node.
        /// </summary>
        /// <param name="index"> index of the node type specific data to retrieve</param>
        /// <returns>TypeSpecificTerminalData</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Throws for an index outside the six terminal entries instead of returning a wrong
            // entry.
            Verifier.Verify(index, index >= 0 && index < _terminalData.Count, ExceptionGenerator.ArgumentOutOfRangeMessage, nameof(index), "index is out of range");
            return _terminalData[index];
        }

        private // type specific node data
            const int StaticResourceId = 8012;

        // type specific terminal data
        private static readonly List<TypeSpecificTerminalData> _terminalData =
        new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("application reference", 3, 0, false, true, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("timeout ms", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("port number or service name", 10, 0, true, true, false, false, false, false, false, PFTypes.UInt16),
            new TypeSpecificTerminalData("machine name", 11, 0, true, true, false, false, false, false, false, PFTypes.String)
        };

        // type specific node data
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Miscellaneous, 92, "Open Application Reference",
            StaticResourceId, 6, 4, 2, 4815, 15, 0, false, _terminalData, false, true, false);
    }
}
