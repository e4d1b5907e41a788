/*
 * Holds a connector pane read from the heap, with its pattern, size, symmetry, permutation, input
 * count and list of connections, and turns it into parameters of the converted VI.
 * CreateConnectorPane builds or reuses a ConnectorPaneForCache and can first decide whether the
 * error terminal should be swapped. It then asks the shared ConnectorPaneConverter for a map from
 * connection index to converted terminal and gives each terminal a data item with a call index.
 * Parameters are visited in canonical order through a private adapter, and each connection's data
 * item name and side index are recorded on the ClassicConverter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.CommonModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ConnectorPane)]
    public class ConnectorPane : TraversibleObj
    {
        /// <summary>
        /// Heap class number given to PropertyContextHeapClass so that entries of the Connections
        /// list are read as ConnectorPaneConnection objects.
        /// </summary>
        private const int ConnectorPaneConnectionHeapClass = 500;
        
        /// <summary>
        /// Null until the first GetConnectorPaneForCache call, which creates it; every later call
        /// reuses that instance.
        /// </summary>
        private ConnectorPaneForCache _connectorPaneForCache;

        [HeapTagName(HeapTagName.ConnectorPaneId)]
        [TagDataType(TagDataType.Int32)]
        public ConnectorPanePattern Pattern { get; set; }

        [HeapTagName(HeapTagName.ConnectorPaneSize)]
        [TagDataType(TagDataType.Rectangle)]
        public System.Drawing.Rectangle SizeRect { get; set; }

        [HeapTagName(HeapTagName.Symmetry)]
        [TagDataType(TagDataType.Int8)]
        public Symmetry Symmetry { get; set; }

        [HeapTagName(HeapTagName.Permutation)]
        [TagDataType(TagDataType.Int8)]
        public ConnectorPanePatternPermutation Permutation { get; set; }

        [HeapTagName(HeapTagName.ConnectorPaneInputCount)]
        [TagDataType(TagDataType.Int8)]
        public sbyte InputCount { get; set; }

        [HeapTagName(HeapTagName.ConnectorPaneConnectionCount)]
        [TagDataType(TagDataType.Int8)]
        public byte ConnectionCount
        {
            // The count is computed from Connections on every read, and the setter discards the
            // value from the heap tag, so the count can never disagree with the list.
            get { return (byte)Connections.Count; }
            set { }
        }

        [HeapTagName(HeapTagName.Connections)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(ConnectorPaneConnectionHeapClass, typeof (ConnectorPaneConnection))]
        public List<ConnectorPaneConnection> Connections
        {
            get { return _connections; }
        }
        private readonly List<ConnectorPaneConnection> _connections = new List<ConnectorPaneConnection>(); 

        /// <summary>
        /// Because the instance is created once, updateAccessorNames only matters on the first
        /// call; later calls get names computed under the first call's flag, whatever they pass.
        /// </summary>
        internal ConnectorPaneForCache GetConnectorPaneForCache(bool updateAccessorNames)
        {
            TestLogger.LogCommandLine("updateAccessorNames", updateAccessorNames);
            if (_connectorPaneForCache == null)
            {
                _connectorPaneForCache = new ConnectorPaneForCache(this, updateAccessorNames);
            }
            return _connectorPaneForCache;
        }

        /// <summary>
        /// Does no work in post-traversal; this object's conversion is done in CreateConnectorPane.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }

        internal void CreateConnectorPane(BasicObjectConversionContext context)
        {
            var connectorPaneConverter = context.Host.GetSharedExportedValue<ConnectorPaneConverter>();
            // Copied onto the shared converter before it is used below, so the current context's
            // setting applies to this pane.
            connectorPaneConverter.Use5335Minimum = context.Settings.Use5335;
            var connectorPaneEx = GetConnectorPaneForCache(context.Settings.UpdateAccessorNames);
            // Runs before the cache is handed to the converter, so SwapErrorTerminal is already
            // decided when the terminal map is built.
            if (context.Settings.UpdateErrorTerminalPosition)
            {
                UpdateErrorTerminalSwapSetting(connectorPaneEx);
            }

            // Each map entry pairs a connection index with its converted terminal; a connection
            // counts as an input unless its front-panel controller is indicator-only.
            var convertedParameters =
                connectorPaneConverter.UpdatePatternAndGetTerminalMap(context, connectorPaneEx,
                        context.VirtualInstrument.ConnectorPane)
                    .Select(
                        pair =>
                            new ConnectorPaneParameter(pair.Key, !Connections[pair.Key].FrontPanelController.IndicatorOnly,
                                pair.Value)).ToList();

            // Inputs and outputs are numbered separately, starting at 1 through pre-increment; for
            // example two inputs and one output get input indexes 1 and 2 and output index 1, in
            // the order CanonicalFunctionParameterOrder yields them.
            int inputCallIndex = 0;
            int outputCallIndex = 0;

            var metadataContext = (ClassicConverter) context.ClassicConverter;

            // We need to add back edges first so the call indexes are assigned correctly, so we sort to them before the outputs
            foreach (var parameter in convertedParameters.CanonicalFunctionParameterOrder())
            {
                var connection = Connections[parameter.ConnectionIndex];
                var callIndex = parameter.IsInput ? ++inputCallIndex : ++outputCallIndex;
                var createOptions =
                    ClassicConversionHelpers.DataAccessorOptionsFromController(connection.FrontPanelController, context.ErrorLog);
                // The data item comes from the state manager, using options derived from the
                // connection's controller; it then takes the call index and becomes the terminal's
                // parameter.
                var dataItem = metadataContext.DataItemStateManager.GetDataItem(createOptions);
                dataItem.CallIndex = callIndex;
                parameter.ConvertedTerminal.Parameter = dataItem;
                // Records, on the converter, the data item name and the side index under the
                // connection index for later lookups.
                metadataContext.AddConnectionIndexToTerminalIdentifier(parameter.ConnectionIndex, dataItem.Name);
                metadataContext.AddConnectionIndexToSideIndex(parameter.ConnectionIndex, parameter.SideIndex);
            }
        }

        /// <summary>
        /// Sets SwapErrorTerminal when either the left or the right side calls for it, judged from
        /// the first and last terminal of that side; when neither side is usable, the existing
        /// value is left unchanged.
        /// </summary>
        public void UpdateErrorTerminalSwapSetting(ConnectorPaneForCache connectorPaneForCache)
        {
            TerminalOrder terminalsBySide = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(connectorPaneForCache.Pattern,
                connectorPaneForCache.Permutation);
            int leftFirst = terminalsBySide.LeftIndexes.FirstOrDefault();
            int rightFirst = terminalsBySide.RightIndexes.FirstOrDefault();
            int leftLast = terminalsBySide.LeftIndexes.LastOrDefault();
            int rightLast = terminalsBySide.RightIndexes.LastOrDefault();

            // Skips a side with one terminal or none, since first equals last, and skips a side
            // with indexes past the connection list so Connections[...] cannot throw.
            bool leftValid = leftFirst != leftLast && leftFirst < ConnectionCount && leftLast < ConnectionCount;
            bool rightValid = rightFirst != rightLast && rightFirst < ConnectionCount && rightLast < ConnectionCount;
            if (!leftValid && !rightValid)
            {
                return;
            }

            // Short-circuits, so the right side is checked only when the left side is invalid or
            // does not call for a swap.
            connectorPaneForCache.SwapErrorTerminal = (leftValid && ClassicConversionHelpers.ShouldSwapErrorTerminal(Connections[leftFirst], Connections[leftLast])) ||
                                                      (rightValid && ClassicConversionHelpers.ShouldSwapErrorTerminal(Connections[rightFirst], Connections[rightLast]));
        }

        /// <summary>
        /// Adapts one connection index, its direction and its converted terminal to
        /// IFunctionParameter so the parameters can be sorted into canonical order.
        /// </summary>
        private class ConnectorPaneParameter : IFunctionParameter
        {
            public byte ConnectionIndex { get; }
            public bool IsInput { get; }
            public ConnectorPaneTerminal ConvertedTerminal { get; }

            public ConnectorPaneParameter(byte connectionIndex, bool isInput, ConnectorPaneTerminal convertedTerminal)
            {
                ConnectionIndex = connectionIndex;
                IsInput = isInput;
                ConvertedTerminal = convertedTerminal;
            }

            ParameterCallDirection IFunctionParameter.CallDirection
            {
                get { return IsInput ? ParameterCallDirection.Input : ParameterCallDirection.Output; }
            }

            public SideIndex SideIndex
            {
                // Read from the converted terminal on every access rather than stored.
                get { return ConvertedTerminal.GetSideIndex(); }
            }
        }
    }
}
