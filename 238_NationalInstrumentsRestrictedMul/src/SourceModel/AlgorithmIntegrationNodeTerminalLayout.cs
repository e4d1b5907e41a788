using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.Restricted.Fpga.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Algorithm Node terminal layout.
    /// </summary>
    internal class AlgorithmIntegrationNodeTerminalLayout : Restricted.Fpga.SourceModel.AlgorithmIntegrationNodeTerminalLayout
    {
        private readonly Dictionary<string, ITokenCount> _tokenCounts;
        private readonly Dictionary<string, bool> _isArrayTerminal;
        /// <summary>
        /// Algorithm Node terminal layout.
        /// </summary>
        /// <param name="node">Algorithm Node.</param>
        /// <param name="selectedMethodCallTarget">Selected Algorithm.</param>
        /// <param name="tokenCounts">Token Count maps for different terminals.</param>
        public AlgorithmIntegrationNodeTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget, Dictionary<string, ITokenCount> tokenCounts, Dictionary<string, bool> isArrayTerminal)
            : base(node, selectedMethodCallTarget, ControlProtocol.Algorithmic, TerminalMode.NotAllowed, TerminalMode.NotAllowed)
        {
            // These are references to the node's dictionaries, not copies. Entries added here are
            // what the node's TokenCountForTerminal and CreateDfir read.
            _tokenCounts = tokenCounts;
            _isArrayTerminal = isArrayTerminal;
        }

        /// <summary>
        /// Create a new terminal, based on direction and data type.
        /// </summary>
        /// <param name="direction">Direction of terminal; Input or Output</param>
        /// <param name="dataType">Data type of the terminal.</param>
        /// <param name="identifier">Identifier of the terminal.</param>
        /// <param name="name">Defunc name for the terminal on the algorithmic block diagram.</param>
        /// <param name="hotPoint">Terminal hot point.</param>
        /// <returns>A new Algorithm Node terminal.</returns>
        protected override NodeTerminal CreateTerminal(Direction direction, ValriTor dataType, string identifier, string name, SMPoint hotPoint)
        {
            // Non-array terminals get the default static token count.
            ITokenCount tokencount = StaticTokenCount.Default;
            // Add throws on a duplicate identifier. UpdateTerminals clears both maps before
            // terminals are recreated so that this cannot happen.
            _isArrayTerminal.Add(identifier, dataType.IsArray());
            if (dataType.IsArray())
            {
                // An array terminal becomes a terminal of its element type. The count derived from
                // the array type is recorded as its token count instead.
                tokencount = StaticTokenCount.Create((uint)AlgorithmIntegrationNodeUtilities.TokenCount(dataType));
                dataType = dataType.GetElementType();
            }
            _tokenCounts.Add(identifier, tokencount);
            return base.CreateTerminal(direction, dataType, identifier, name, hotPoint);
        }

        /// <summary>
        /// Update terminal for given Reason.
        /// </summary>
        /// <param name="reason">Reason.</param>
        protected override void UpdateTerminals(MethodCallSignatureChangeReason reason)
        {
            // The maps are cleared first so that stale identifiers from an earlier signature
            // disappear and Add does not meet duplicates. If no target is set, both maps stay
            // empty.
            _tokenCounts.Clear();
            _isArrayTerminal.Clear();

            if (Node is AlgorithmIntegrationNode algorithmIntegrationNode)
            {
                // Terminals are rebuilt only when a target is named and a method call target is
                // selected.
                if (!algorithmIntegrationNode.Target.IsEmpty && algorithmIntegrationNode.SelectedMethodCallTarget != null)
                {
                    UpdateTerminalsCore(new TerminalMapper(), reason);
                    MoveTerminals();
                }
            }
        }
    }
}
