using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An object used for remembering the association between script terminals and plug-in terminals.
    /// </summary>
    public sealed class DecompositionTerminalAssociator
    {
        #region Constructors

        /// <summary>
        /// Constructs a new association object.
        /// </summary>
        /// <param name="terminals">The terminals to associate.</param>
        public DecompositionTerminalAssociator(IEnumerable<Terminal> terminals) : this(terminals.Select(t => t.Identifier).ToArray())
        {
        }

        /// <summary>
        /// Constructs a new association object.
        /// </summary>
        /// <param name="pluginTerminalIdentifiers">The terminal identifiers (or names) to associate with.</param>
        public DecompositionTerminalAssociator(string[] pluginTerminalIdentifiers)
        {
            // The array is kept by reference, not copied, so the index-based methods read whatever
            // it holds at call time; every identifier in it must be unique or the dictionary
            // writes below overwrite each other.
            _pluginTerminalIdentifiers = pluginTerminalIdentifiers;
            _identifierToScriptedTerminalListMap = new Dictionary<string, List<Terminal>>();
            _outputIdentifierToInputIdentifierListMap = new Dictionary<string, string>();
            _dataItemMap = new Dictionary<DataItem, DataItem>();
            foreach (string name in pluginTerminalIdentifiers)
            {
                // Every identifier starts mapped to null, so looking up an output that was never
                // paired returns null instead of throwing; an identifier passed here that is not
                // in the array still throws.
                _outputIdentifierToInputIdentifierListMap[name] = null;
                // Each identifier gets its own empty list up front, so the Associate methods can
                // call Add without checking for a missing key.
                _identifierToScriptedTerminalListMap[name] = new List<Terminal>();
            }
        }
        #endregion

        /// <summary>
        /// Gets the data items that were mapped (particularly static references)
        /// </summary>
        public IEnumerable<DataItem> MappedDataItems => _dataItemMap.Keys;

        #region Public methods

        /// <summary>
        /// Gets all the terminals associated with outputs.
        /// </summary>
        /// <returns>All of the script terminals that are outputs.</returns>
        public IEnumerable<Terminal> GetAllAssociatedOutputTerminals()
        {
            // Only script terminals whose IsOutput is true are returned; inputs associated under
            // the same identifier are skipped. Lists are read in dictionary order, so no
            // particular terminal order is promised.
            return _identifierToScriptedTerminalListMap.Values.SelectMany((terminalList) => terminalList).Where((t) => t.IsOutput);
        }

        /// <summary>
        /// Gets the terminal list associated with this terminal identified by the identifier.
        /// </summary>
        /// <param name="pluginTerminalIdentifier">The name of the plug-in terminal to get the script terminals for.</param>
        /// <returns>A list of the associated script terminals.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "False positive: this is not a bug per dynamic analysis")]
        public List<Terminal> GetAssociatedTerminalsByIdentifier(string pluginTerminalIdentifier)
        {
            // Throws KeyNotFoundException for an identifier not given to the constructor. The live
            // list is returned, so adding to it changes the association.
            return _identifierToScriptedTerminalListMap[pluginTerminalIdentifier];
        }

        /// <summary>
        /// Gets the terminal list associated with this terminal identified by the identifier.
        /// </summary>
        /// <param name="pluginTerminalIdentifier">The name of the plug-in terminal to get the script terminals for.</param>
        /// <returns>A list of the associated script terminals.</returns>
        public IEnumerable<Terminal> TryGetAssociatedTerminalsByIdentifier(string pluginTerminalIdentifier)
        {
            // Unlike the method above, an unknown identifier yields an empty sequence rather than
            // an exception.
            _identifierToScriptedTerminalListMap.TryGetValue(pluginTerminalIdentifier, out List<Terminal> retVal);
            return retVal ?? Enumerable.Empty<Terminal>();
        }

        /// <summary>
        /// Returns the input name associated with an output name.
        /// </summary>
        /// <param name="pluginOutputTerminalIdentifier">The plug-in output terminal name.</param>
        /// <returns>The input name related to the output name.</returns>
        public string GetAssociatedInputFromOutputTerminalIdentifier(string pluginOutputTerminalIdentifier)
        {
            // Returns null when the output was never paired with an input, and throws for an
            // identifier not given to the constructor.
            return _outputIdentifierToInputIdentifierListMap[pluginOutputTerminalIdentifier];
        }

        /// <summary>
        /// Associates a script terminal with a plug-in terminal identified by its name.
        /// </summary>
        /// <param name="pluginTerminalIdentifier">The plug-in terminal name to associate with the script terminal.</param>
        /// <param name="scriptedTerminal">The script terminal to associate with the plug-in terminal name.</param>
        #pragma warning disable 436
        public void AssociateTerminalByIdentifier(string pluginTerminalIdentifier, Terminal scriptedTerminal)
        {
            // The check runs before the add, so anything it might reject never reaches the list.
            VerifyValidTerminal(pluginTerminalIdentifier, scriptedTerminal);

            // The same terminal can be added more than once; nothing removes duplicates.
            _identifierToScriptedTerminalListMap[pluginTerminalIdentifier].Add(scriptedTerminal);
        }

        /// <summary>
        /// Associates a script terminal with a plug-in terminal identified by its name.
        /// </summary>
        /// <param name="pluginTerminalIdentifier">The plug-in terminal name to associate with the script terminal.</param>
        /// <param name="scriptedTerminal">The script terminal to associate with the plug-in terminal name.</param>
        [Obsolete("Renamed to AssociateTerminalByIdentifier", true)]
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Dev09 1090984: remove this after everything's been renamed")]
        public void AssociateTerminalByName(string pluginTerminalIdentifier, Terminal scriptedTerminal)
        {
            // Only forwards to the renamed method, so both names behave the same.
            AssociateTerminalByIdentifier(pluginTerminalIdentifier, scriptedTerminal);
        }
        #pragma warning restore 436

        /// <summary>
        /// Associates a script terminal with a plug-in terminal identified by its index.
        /// </summary>
        /// <param name="pluginTerminalIndex">The plug-in terminal index to associate with the script terminal.</param>
        /// <param name="scriptedTerminal">The script terminal to associate with the plug-in terminal index.</param>
        public void AssociateTerminalByIndex(int pluginTerminalIndex, Terminal scriptedTerminal)
        {
            // The index is into the constructor's identifier array, so a value outside it throws
            // IndexOutOfRangeException before anything is added.
            VerifyValidTerminal(_pluginTerminalIdentifiers[pluginTerminalIndex], scriptedTerminal);
            _identifierToScriptedTerminalListMap[_pluginTerminalIdentifiers[pluginTerminalIndex]].Add(scriptedTerminal);
        }

        private static void VerifyValidTerminal(string pluginTerminalIdentifier, Terminal scriptedTerminal)
        {
            // Input terminals are not examined here.
            if (scriptedTerminal.Direction == Direction.Output)
            {
                // Walks outward through the nesting structures and stops at the outermost diagram
                // or at the first enclosing case structure.
                for (var diagram = scriptedTerminal.ParentDiagram; diagram != null && diagram.ParentStructure != null; diagram = diagram.ParentStructure.ParentDiagram)
                {
                    if (diagram.ParentStructure is CaseStructure)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Associates an input with an output by name.
        /// </summary>
        /// <param name="inputPluginTerminalIdentifier">The input plug-in terminal name.</param>
        /// <param name="outputPluginTerminalIdentifier">The output plug-in terminal name.</param>
        public void AssociateInputWithOutputTerminalByIdentifier(string inputPluginTerminalIdentifier, string outputPluginTerminalIdentifier)
        {
            // A later call for the same output replaces the input paired before; each output keeps
            // only one input.
            _outputIdentifierToInputIdentifierListMap[outputPluginTerminalIdentifier] = inputPluginTerminalIdentifier;
        }

        /// <summary>
        /// Associates an input with an output by index.
        /// </summary>
        /// <param name="inputPluginTerminalIndex">The input plug-in terminal index.</param>
        /// <param name="outputPluginTerminalIndex">The output plug-in terminal index.</param>
        public void AssociateInputWithOutputTerminalByIndex(int inputPluginTerminalIndex, int outputPluginTerminalIndex)
        {
            // Both indices refer to the constructor's identifier array, and the pair is stored
            // under the output's identifier.
            _outputIdentifierToInputIdentifierListMap[_pluginTerminalIdentifiers[outputPluginTerminalIndex]] = _pluginTerminalIdentifiers[inputPluginTerminalIndex];
        }

        /// <summary>
        /// Associates an old data item (particularly static reference) to a new data item.
        /// </summary>
        public void AssociateOldDataItemToNewDataItem(DataItem oldDataItem, DataItem newDataItem)
        {
            Verifier.VerifyArgumentIsNotNull(oldDataItem, nameof(oldDataItem));
            Verifier.VerifyArgumentIsNotNull(newDataItem, nameof(newDataItem));
            // Dictionary.Add throws if the old data item is already mapped, so each old item can
            // be mapped only once.
            _dataItemMap.Add(oldDataItem, newDataItem);
        }

        /// <summary>
        /// Gets the associated data item for the given key data item.
        /// </summary>
        /// <param name="keyDataItem">The key data item.</param>
        /// <returns>The data item to which the key data item is associated.</returns>
        public DataItem GetAssociatedDataItem(DataItem keyDataItem)
        {
            // Throws KeyNotFoundException for a data item never passed to
            // AssociateOldDataItemToNewDataItem.
            return _dataItemMap[keyDataItem];
        }

        #endregion

        #region Private data

        private readonly string[] _pluginTerminalIdentifiers;
        private readonly Dictionary<string, List<Terminal>> _identifierToScriptedTerminalListMap;
        private readonly Dictionary<string, string> _outputIdentifierToInputIdentifierListMap;
        private readonly IDictionary<DataItem, DataItem> _dataItemMap;

        #endregion
    }
}
