using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Used to associate Plugin Node instances on DFIR with the scripted objects (PluginNode and Terminal objects on DFIR) generated
    /// for them during UnpackPlugInNodes phase of decomposition and which are further used to pass the the plugin node data to the 
    /// NodeImpl plugin node imeplementation displaying the decomposition for the plugin node instance.
    /// </summary>
    public sealed class PluginNodeTerminalInfo
    {
        #region Private Variables

        // Dictionary used to map the terminal names of the scripted plugin node to 
        // the terminals in the DFIR of this decomposition
        private readonly Dictionary<string, NationalInstruments.Dfir.Terminal> _nameToScriptedTerminalMap;

        // Data source to display terminals for this node originating from the shared scripted plugin node instance
        private readonly List<CommonPluginNodeTerminalInfo> _sourceModelTerminalTerminalInfos;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sourceModelTerminalInfos">The terminal infos of the source model.</param>
        public PluginNodeTerminalInfo(IList<CommonPluginNodeTerminalInfo> sourceModelTerminalInfos)
        {
            // The infos are copied, so later changes to the caller's list do not reach this
            // object.
            _sourceModelTerminalTerminalInfos = new List<CommonPluginNodeTerminalInfo>(sourceModelTerminalInfos);
            _nameToScriptedTerminalMap = new Dictionary<string, NationalInstruments.Dfir.Terminal>();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the number of terminals for this node (from the shared scripted plugin node instance)
        /// </summary>
        public int TerminalCount
        {
            // Counts the source terminal descriptions, not the associations made so far.
            get { return _sourceModelTerminalTerminalInfos.Count; }
        }

        /// <summary>
        /// Returns the data source to display the terminals for this node (from the shared scripted plugin node instance)
        /// </summary>
        public EnumerableView<CommonPluginNodeTerminalInfo> TerminalInfos
        {
            // Builds a new view on each call over the internal list.
            get { return new EnumerableView<CommonPluginNodeTerminalInfo>(_sourceModelTerminalTerminalInfos); }
        }

        /// <summary>
        /// Returns the data source to display the terminal with a given index number (from the shared scripted plugin node instance)
        /// </summary>
        /// <param name="terminalIndex">The index of the terminal.</param>
        /// <returns>The terminal info at the given index.</returns>
        public CommonPluginNodeTerminalInfo GetSourceModelTerminalInfo(int terminalIndex)
        {
            // Throws if the index is outside 0 to TerminalCount - 1.
            return _sourceModelTerminalTerminalInfos[terminalIndex];
        }

        /// <summary>
        /// Returns the scripted Terminal instance that was associated with a plugin node terminal with a given terminal name.
        /// It returns null if no such association is found.
        /// </summary>
        /// <param name="pluginNodeTerminalName">The name of the plugin node terminal for which the scripted terminal is required</param>
        /// <returns>The associated scripted terminal, or null.</returns>
        public NationalInstruments.Dfir.Terminal GetAssociatedTerminalByName(string pluginNodeTerminalName)
        {
            NationalInstruments.Dfir.Terminal scriptedTerminal;
            // A missing name leaves the out value null, which is what the method returns.
            _nameToScriptedTerminalMap.TryGetValue(pluginNodeTerminalName, out scriptedTerminal);
            return scriptedTerminal;
        }

        /// <summary>
        /// Used to associate a plugin node terminal name with the scripted terminal in DFIR for this decomposition.
        /// </summary>
        /// <param name="pluginNodeTerminalName">The name of the plugin node terminal model element</param>
        /// <param name="scriptedTerminal">The scripted terminal in DFIR which is associcate with the terminal named
        /// <paramref name="pluginNodeTerminalName"/></param>
        public void AssociateTerminalByIdentifier(string pluginNodeTerminalName, NationalInstruments.Dfir.Terminal scriptedTerminal)
        {
            // Associating a name again replaces the earlier terminal; last writer wins.
            _nameToScriptedTerminalMap[pluginNodeTerminalName] = scriptedTerminal;
        }

        /// <summary>
        /// Used to associate an index in  plugin node terminal information source structure with the scripted terminal in DFIR for
        /// this decomposition.
        /// </summary>
        /// <param name="pluginNodeTerminalIndex">The index of the plugin node terminal model element from which the corresponding 
        /// name is obtained for mapping the terminal in the dictionary</param>
        /// <param name="scriptedTerminal">Non-null scripted node in DFIR which is associcate with the terminal at index 
        /// <paramref name="pluginNodeTerminalIndex"/></param>
        public void AssociateTerminalByIndex(int pluginNodeTerminalIndex, NationalInstruments.Dfir.Terminal scriptedTerminal)
        {
            // Index and name methods share one dictionary, so terminal names must be unique or
            // entries overwrite each other.
            _nameToScriptedTerminalMap[GetSourceModelTerminalInfo(pluginNodeTerminalIndex).Name] = scriptedTerminal;
        }
        #endregion
    }
}
