using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Describes the terminal layout of a common plugin node.
    /// </summary>
    public sealed class CommonPluginNodeInfo
    {
        /// <summary>
        /// Contains information about the terminals of the new plugin node.
        /// </summary>
        /// <remarks>Usefull for later mapping of the Source Model 'Inputs' and 'Outputs' collections to the plugin node's terminals.</remarks>
        public EnumerableView<CommonPluginNodeTerminalInfo> Terminals
        {
            get
            {
                // The list is wrapped in a view so callers cannot add to or remove from it
                // directly. AddTerminal is the only way to append.
                return new EnumerableView<CommonPluginNodeTerminalInfo>(_terminals);
            }
        }

        /// <summary>
        /// This initializer also runs in the constructor that takes a sequence, but that
        /// constructor then replaces the list, so the empty list is discarded.
        /// </summary>
        private readonly List<CommonPluginNodeTerminalInfo> _terminals = new List<CommonPluginNodeTerminalInfo>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CommonPluginNodeInfo()
        { }  

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonPluginNodeInfo(IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos)
        {
            // The input sequence is copied, so later changes to the caller's collection do not
            // affect this node info. A null sequence throws ArgumentNullException.
            _terminals = new List<CommonPluginNodeTerminalInfo>(terminalInfos);
        }

        /// <summary>
        /// Appends information about a terminal.
        /// </summary>
        /// <param name="terminalInfo">Information about a terminal.</param>
        public void AddTerminal(CommonPluginNodeTerminalInfo terminalInfo)
        {
            // Order matters: terminals are kept in the order they are added, and
            // CreateSourceModelTerminals produces them in the same order. Duplicates are not
            // rejected.
            _terminals.Add(terminalInfo);
        }

        /// <summary>
        /// Creates Source Model terminals based on the contents of <see cref="CommonPluginNodeInfo"/>.
        /// </summary>
        /// <returns>The Source Model terminals.</returns>
        public IEnumerable<NodeTerminal> CreateSourceModelTerminals()
        {
            // One Source Model terminal is produced per entry, in stored order. SideIndex and
            // Usage are not carried over. An empty list yields an empty result.
            List<NodeTerminal> sourceModelNodeTerminals = new List<NodeTerminal>();
            foreach (var terminalInfo in _terminals)
            {
                var sourceModelNodeTerminal = new NodeTerminal(terminalInfo.Direction.ToSourceModelDirection(), terminalInfo.DataType, terminalInfo.Name);
                sourceModelNodeTerminals.Add(sourceModelNodeTerminal);
            }
            return sourceModelNodeTerminals;
        }
    }

    /// <summary>
    /// Describes a terminal of a common plugin node.
    /// </summary>
    public sealed class CommonPluginNodeTerminalInfo
    {
        /// <summary>
        /// The name of the terminal.
        /// </summary>
        public string Name { get; set; }
                
        /// <summary>
        /// Terminal direction.
        /// </summary>
        public Direction Direction { get; set; }

        /// <summary>
        /// Type of the data passed via the terminal.
        /// </summary>
        public NationalInstruments.DataTypes.ValriTor DataType { get; set; }

        /// <summary>
        /// Influences the position of the terminal relative to the Node border (left, right, top, bottom).
        /// </summary>
        public NationalInstruments.CommonModel.SideIndex SideIndex { get; set; }

        /// <summary>
        /// Type of the terminal.
        /// </summary>
        public TerminalUsage Usage { get; set; }

    }
}
