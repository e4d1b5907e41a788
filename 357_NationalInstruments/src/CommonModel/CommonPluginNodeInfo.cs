using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Holds information about a specific plugin node in the old DFIR.
    /// </summary>
    public sealed class CommonPluginNodeInfo
    {
        /// <summary>
        /// Contains all the terminal information of the children of this plugin node (both sides separated internally)
        /// </summary>
        public EnumerableView<CommonPluginNodeTerminalInfo> Terminals
        {
            // Each call wraps the live list in a new view, so callers see later additions but
            // cannot change the list through the view.
            get { return new EnumerableView<CommonPluginNodeTerminalInfo>(_terminals); }
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public CommonPluginNodeInfo()
        {
            // Starts with no terminals; AddTerminal fills it during model construction.
            _terminals = new List<CommonPluginNodeTerminalInfo>();
        }

        /// <summary>
        /// Constructor following a collection of CommonPluginNodeTerminalInfo
        /// </summary>
        public CommonPluginNodeInfo(IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos)
        {
            // The input is copied into a new list, so later changes to the caller's collection do
            // not affect this node. A null collection throws.
            _terminals = new List<CommonPluginNodeTerminalInfo>(terminalInfos);
        }

        /// <summary>
        /// Warning: Modifies the collection in place. Do not call outside of mainline model construction code.
        /// Adds the terminal to the terminals of this plugin node.
        /// </summary>
        public void AddTerminal(CommonPluginNodeTerminalInfo terminalInfo)
        {
            // Appends with no duplicate or side check, and the change shows through any existing
            // Terminals view.
            _terminals.Add(terminalInfo);
        }

        private readonly List<CommonPluginNodeTerminalInfo> _terminals;
    }
}
