/*
 * Captures three things for each terminal slot of a connector pane pattern and permutation: its
 * original name, whether it is connected and whether it is an indicator. The data comes from a
 * heap ConnectorPane, from a FunctionType, or from arrays passed in directly. The first two
 * constructors then compute updated names by walking the sides in a fixed order, optionally
 * applying the accessor-name update, and adding numeric suffixes to make the names unique. Callers
 * read the results through index-based accessors; SwapErrorTerminal is a flag that ConnectorPane
 * sets afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using FunctionType = NationalInstruments.Conversion.Classic.Types.FunctionType;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A CVI port of ConnPane_Cache that allows for the cache to be created without calling LabVIEW code
    /// Based off ConnPane_Cache, which is the all important algorithm to compute the correct identifiers
    /// </summary>
    public class ConnectorPaneForCache
    {
        /// <summary>
        /// The constructors leave it false; ConnectorPane.UpdateErrorTerminalSwapSetting sets it
        /// afterwards.
        /// </summary>
        public bool SwapErrorTerminal { get; internal set; }
        public ConnectorPanePattern Pattern { get; private set; }
        public ConnectorPanePatternPermutation Permutation { get; private set; }
        /// <summary>
        /// Terminal count of the pattern and permutation, which sizes every per-terminal array; the
        /// array-based constructor uses the arrays' length instead.
        /// </summary>
        public int TerminalCount { get; private set; }
        private string[] _identifiers;
        /// <summary>
        /// Names after the accessor update and de-duplication, indexed like _identifiers; an entry
        /// is null wherever the original is null.
        /// </summary>
        private string[] _updatedIdentifiers;
        private bool[] _isIndicator;
        private bool[] _isConnected;

        /// <summary>
        /// Connections beyond TerminalCount are ignored, and a missing or null connection leaves
        /// its terminal unconnected with a null identifier; a connected terminal takes its label
        /// text as identifier.
        /// </summary>
        public ConnectorPaneForCache(ConnectorPane connectorPane, bool updateAccessorNames)
        {
            Pattern = connectorPane.Pattern;
            Permutation = connectorPane.Permutation;
            var order = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(Pattern, Permutation);
            TerminalCount = order.NumberOfTerminals;
            _isIndicator = new bool[TerminalCount];
            _isConnected = new bool[TerminalCount];
            _identifiers = new string[TerminalCount];
            for (int i = 0; i < TerminalCount; i++)
            {
                if (i < connectorPane.Connections.Count)
                {
                    var connection = connectorPane.Connections[i];
                    _isConnected[i] = connection != null;
                    if (_isConnected[i])
                    {
                        _isIndicator[i] = connection.FrontPanelController.IndicatorOnly;
                        _identifiers[i] = connection.FrontPanelController.DataDisplay.Label.Text.Value;
                    }
                }
                else
                {
                    _isConnected[i] = false;
                }
            }
            ConvertNames(order, updateAccessorNames);
        }

        /// <summary>
        /// Same as the heap-pane constructor but reads function type elements: a VoidType element
        /// counts as unconnected, and the indicator flag comes from the IndicatorOnly bit of the
        /// matching parameter flags.
        /// </summary>
        public ConnectorPaneForCache(FunctionType functionType, bool updateAccessorNames)
        {
            Pattern = functionType.Pattern;
            Permutation = functionType.Permutation;
            var order = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(Pattern, Permutation);
            TerminalCount = order.NumberOfTerminals;
            _isIndicator = new bool[TerminalCount];
            _isConnected = new bool[TerminalCount];
            _identifiers = new string[TerminalCount];
            for (int i = 0; i < TerminalCount; i++)
            {
                if (i < functionType.Elements.Count)
                {
                    var typeElement = functionType.Elements[i];
                    _isConnected[i] = !(typeElement is VoidType);
                    if (_isConnected[i])
                    {
                        _isIndicator[i] = (functionType.ParameterFlags[i] & ParameterFlags.IndicatorOnly) != 0;
                        _identifiers[i] = functionType.Elements[i].Name;
                    }
                }
                else
                {
                    _isConnected[i] = false;
                }

            }
            ConvertNames(order, updateAccessorNames);
        }

        /// <summary>
        /// Takes the arrays as given and uses identifiers as the updated names without renaming
        /// them; throws ArgumentException when the three arrays differ in length.
        /// </summary>
        internal ConnectorPaneForCache(string[] identifiers, bool[] isConnected, bool[] isIndicator,
            ConnectorPanePattern pattern, ConnectorPanePatternPermutation permutation)
        {
            _identifiers = identifiers;
            _updatedIdentifiers = identifiers;

            _isConnected = isConnected;
            _isIndicator = isIndicator;
            if (identifiers.Length != isConnected.Length || isConnected.Length != _isIndicator.Length)
            {
                throw new ArgumentException("identifiers, is connected and is indicator must all be the same lenth");
            }

            TerminalCount = _identifiers.Length;
            Pattern = pattern;
            Permutation = permutation;
        }

        public string OriginalIdentifier(int index)
        {
            return _identifiers[index];
        }

        public string UpdatedIdentifier(int index)
        {
            return _updatedIdentifiers[index];
        }

        public bool IsIndicator(int index)
        {
            return _isIndicator[index];
        }

        public bool IsConnected(int index)
        {
            return _isConnected[index];
        }

        /// <summary>
        /// Visits terminals side by side (left, right, top, then bottom) and gives each non-null
        /// identifier a name that differs from every name already assigned, so terminals on earlier
        /// sides keep the bare name.
        /// </summary>
        private void ConvertNames(TerminalOrder order, bool updateAccessorNames)
        {
            string[] names = new string[_identifiers.Length];
            var sequence = new List<byte>();
            sequence.AddRange(order.LeftIndexes);
            sequence.AddRange(order.RightIndexes);
            sequence.AddRange(order.TopIndexes);
            sequence.AddRange(order.BottomIndexes);

            int count = 0;
            foreach (var index in sequence)
            {
                var name = _identifiers[index];
                if (name == null)
                {
                    names[index] = null;
                }
                else
                {
                    var suffix = 2;
                    // The accessor update happens before the uniqueness check, so suffixes are
                    // added to the updated name.
                    name = updateAccessorNames ? ClassicConverterDataItemNameScope.UpdateAccessorNames(name) : name;
                    var newName = name;
                    // Exact string comparison against the names assigned so far; for example,
                    // originals "a", "a", "a 2" in visit order become "a", "a 2", "a 2 2", because
                    // the third finds "a 2" taken and gets suffix 2.
                    while (names.Contains(newName))
                    {
                        newName = string.Format(CultureInfo.CurrentCulture, "{0} {1}", name, suffix++);
                    }
                    names[index] = newName;
                }
                count++;
            }

            // Indexes that appear in no side list stay null in the result.
            _updatedIdentifiers = names;
        }
    }
}
