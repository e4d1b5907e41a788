using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A class for associating lists of <see cref="Terminal"/>s with names.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Associator", Justification = "TODO")]
    public class PluginNodeTerminalAssociator
    {
        private string[] _pluginTerminalNames;
        /// <summary>
        /// Each plugin terminal name maps to its own list, starting empty, to which any number of
        /// terminals can be added.
        /// </summary>
        private Dictionary<string, List<Terminal>> _nameToScriptedTerminalListMap;
        /// <summary>
        /// Despite the field name, each output name maps to a single input name; null means no
        /// association.
        /// </summary>
        private Dictionary<string, string> _outputNameToInputNameListMap;

        internal PluginNodeTerminalAssociator(string[] plugInTerminalNames)
        {
            _pluginTerminalNames = plugInTerminalNames;
            _outputNameToInputNameListMap = new Dictionary<string, string>();
            _nameToScriptedTerminalListMap = new Dictionary<string, List<Terminal>>();

            foreach (string key in plugInTerminalNames)
            {
                // Every name is pre-seeded, so lookups by a known name never throw and return null
                // or an empty list until something is set.
                _outputNameToInputNameListMap[key] = null;
                _nameToScriptedTerminalListMap[key] = new List<Terminal>();
            }
        }

        /// <summary>
        /// Gets the associated terminals by name.
        /// </summary>
        /// <param name="pluginTerminalName">Name of the plugin terminal.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Terminal> GetAssociatedTerminalsByName(string pluginTerminalName)
        {
            // Returns the stored list itself, so changes by the caller change the association.
            return _nameToScriptedTerminalListMap[pluginTerminalName];
        }

        /// <summary>
        /// Gets the associated input from output terminal name.
        /// </summary>
        /// <param name="pluginOutputTerminalName">Name of the plugin output terminal.</param>
        /// <returns></returns>
        public string GetAssociatedInputFromOutputTerminalName(string pluginOutputTerminalName)
        {
            return _outputNameToInputNameListMap[pluginOutputTerminalName];
        }

        /// <summary>
        /// Associates the terminal by name.
        /// </summary>
        /// <param name="pluginTerminalName">Name of the plugin terminal.</param>
        /// <param name="scriptedTerminal">The scripted terminal.</param>
        public void AssociateTerminalByName(string pluginTerminalName, Terminal scriptedTerminal)
        {
            // Duplicates are not checked; the same terminal added twice appears twice. An unknown
            // name throws KeyNotFoundException.
            _nameToScriptedTerminalListMap[pluginTerminalName].Add(scriptedTerminal);
        }

        /// <summary>
        /// Associates the terminal by index.
        /// </summary>
        /// <param name="pluginTerminalIndex">Index of the plugin terminal.</param>
        /// <param name="scriptedTerminal">The scripted terminal.</param>
        public void AssociateTerminalByIndex(int pluginTerminalIndex, Terminal scriptedTerminal)
        {
            _nameToScriptedTerminalListMap[_pluginTerminalNames[pluginTerminalIndex]].Add(scriptedTerminal);
        }

        /// <summary>
        /// Associates the input with output terminal by name.
        /// </summary>
        /// <param name="inputPluginTerminalName">Name of the input plugin terminal.</param>
        /// <param name="outputPluginTerminalName">Name of the output plugin terminal.</param>
        public void AssociateInputWithOutputTerminalByName(string inputPluginTerminalName, string outputPluginTerminalName)
        {
            // Overwrites an earlier input for the same output, and an unknown output name adds a
            // new key instead of throwing.
            _outputNameToInputNameListMap[outputPluginTerminalName] = inputPluginTerminalName;
        }

        /// <summary>
        /// Associates the input with output terminal by index.
        /// </summary>
        /// <param name="inputPluginTerminalIndex">Index of the input plugin terminal.</param>
        /// <param name="outputPluginTerminalIndex">Index of the output plugin terminal.</param>
        public void AssociateInputWithOutputTerminalByIndex(int inputPluginTerminalIndex, int outputPluginTerminalIndex)
        {
            // Indices follow the order of the names array passed to the constructor.
            _outputNameToInputNameListMap[_pluginTerminalNames[outputPluginTerminalIndex]] = _pluginTerminalNames[inputPluginTerminalIndex];
        }
    }
}
