/*
 * Converts an outlined XNode into a VI in two passes. CreateDataItemsAsync converts the type of
 * each tunnel that has a terminal owned by a signal, creates one data item per tunnel inside a
 * single transaction, assigns it to a connector pane terminal on the right for indicators or the
 * left for controls, and caches the accessor options per tunnel. ConvertVIAsync must run
 * afterwards: it looks those options up to fetch each data item, adds a front-panel control and a
 * data accessor node mapped to the tunnel's inner terminal, then traverses the XNode's diagram.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.Converters
{
    public class OutlinedXNodeVirtualInstrumentConverter : ClassicConverter
    {
        /// <summary>
        /// Filled by CreateDataItemsAsync and read by ConvertVIAsync with the same tunnel filter; a
        /// tunnel missing here makes the indexer throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<XTunnel, CreateDataAccessorOptions> _tunnelAccessorOptions = new Dictionary<XTunnel, CreateDataAccessorOptions>();

        #region ICompositionConstructor Members

        /// <summary>
        /// The classic file must be an OutlinedXNodeVirtualInstrument, whose VirtualInstrument goes
        /// to the base converter; any other file type throws InvalidCastException.
        /// </summary>
        public OutlinedXNodeVirtualInstrumentConverter(Composition.ICompositionHost host, ConversionEntry conversionEntry) : 
            base(host, conversionEntry, ((Restricted.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrument)conversionEntry.ClassicFile).VirtualInstrument)
        {
        }

        #endregion
        protected override async Task CreateDataItemsAsync()
        {
            var translatedFile = (Restricted.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrument)ClassicFile;
            XNode xNode = translatedFile.XNode;
            var dataItemSettings = new List<Tuple<XTunnel, Types.TypeConversionResult>>();

            // All tunnel type conversions are awaited before the transaction opens, so the
            // transaction covers only the data item edits.
            foreach (var xTunnel in xNode.Tunnels.Where(t => t.Terminals.Any(terminal => terminal.OwnerSignal != null)).Cast<XTunnel>())
            {
                var dataItemTypeSettings = await translatedFile.TunnelTypeConversions[xTunnel].ConvertTypeAsync(ConversionEntry);
                dataItemSettings.Add(new Tuple<XTunnel, Types.TypeConversionResult>(xTunnel, dataItemTypeSettings));
            }
            using (var transaction = ClassicConversionHelpers.BeginConversionTransaction(Context.VirtualInstrument.VirtualInstrumentDefinition.TransactionManager, "Add DataItems", TransactionPurpose.Other))
            {
                // Separate counters give each tunnel a zero-based position among tunnels of its
                // own direction.
                int inputParameterCount = 0;
                int outputParameterCount = 0;
                var pane = Context.VirtualInstrument.ConnectorPane;
                // NodeTunnel Terminals
                var pvcSideIndicatorTerminals = pane.GetTerminalsForSide(CommonModel.TerminalSide.Right).ToList();
                var pvcSideControlTerminals = pane.GetTerminalsForSide(CommonModel.TerminalSide.Left).ToList();
                foreach (var settings in dataItemSettings)
                {
                    XTunnel tunnel = settings.Item1;
                    Context.OnBeginConversion(tunnel);

                    var options = new CreateDataAccessorOptions
                    {
                        AdaptToSource = false,
                        CallUsage = FrontPanelController.ParameterCallUsage.Recommended,
                        DefaultValue = tunnel.DefaultData,
                        Indicator = tunnel.IndicatorOnly,
                        OriginalDataType = tunnel.Type,
                        Parameter = true,
                        NameSource = new TunnelNameSource(tunnel)
                    };
                    _tunnelAccessorOptions[tunnel] = options;

                    List<ConnectorPaneTerminal> sideTerminals = tunnel.IndicatorOnly ? pvcSideIndicatorTerminals : pvcSideControlTerminals;
                    // Post-increment yields the position before this tunnel is counted: the first
                    // input gets 0, the second 1, and the first output also gets 0.
                    int sideParameterCount = tunnel.IndicatorOnly ? outputParameterCount++ : inputParameterCount++;
                    ConnectorPaneTerminal pvcTerminal;
                    // Re-use and existing terminal if found
                    if (sideParameterCount < sideTerminals.Count)
                    {
                        pvcTerminal = sideTerminals[sideParameterCount];
                    }
                    // ...if not add a new one
                    else
                    {
                        // New terminals are added on the tunnel's own side and are appended to the
                        // list for that side so later indices stay in step.
                        pvcTerminal = pane.AddTerminal(tunnel.IndicatorOnly ? CommonModel.TerminalSide.Right : CommonModel.TerminalSide.Left);
                        sideTerminals.Add(pvcTerminal);
                    }

                    var dataItem = DataItemStateManager.CreateDataItem(options);
                    // CallIndex is one-based, so the second input tunnel gets CallIndex 2.
                    dataItem.CallIndex = sideParameterCount + 1;
                    DataItemStateManager.SetDataItemDataType(dataItem, settings.Item2);

                    pvcTerminal.Parameter = dataItem;

                    // Cache the newly created data item name with the tunnel for use during node conversion
                    translatedFile.TunnelTerminalNames[tunnel] = dataItem.Name;

                    Context.OnEndConversion(tunnel);
                }
                transaction.Commit();
            }
        }

        protected override async Task ConvertVIAsync()
        {
            var translatedFile = (Restricted.Conversion.Classic.Converters.OutlinedXNodeVirtualInstrument) ClassicFile;
            var xNode = translatedFile.XNode;

            // The block diagram stays current through the tunnel pass and the content traversal
            // and is popped only after both.
            Context.VirtualInstrument.PushDiagram(Context.VirtualInstrument.BlockDiagram);
            Context.VirtualInstrument.BeginTransaction();
            // add all the nodetunnels
            foreach (var xTunnel in xNode.Tunnels.Where(t => t.Terminals.Any(terminal => terminal.OwnerSignal != null)).Cast<XTunnel>())
            {
                Context.OnBeginConversion(xTunnel);

                CreateDataAccessorOptions options = _tunnelAccessorOptions[xTunnel];

                var dataItem = DataItemStateManager.GetDataItem(options);
                // The control's direction comes from the stored options, matching the data item
                // made in the first pass.
                var frontPanelControl = await ClassicConversionHelpers.CreateDefaultControlAsync(Context, new DataItemControlContext(dataItem, options.Indicator));
                ((NationalInstruments.VI.SourceModel.VirtualInstrument)Context.VirtualInstrument.VirtualInstrumentDefinition).FrontPanelUnplacedItems.AddChild(frontPanelControl);
                var dataAccessor = ClassicConversionHelpers.CreateDataAccessor(dataItem, xTunnel.IndicatorOnly, Context);

                Context.VirtualInstrument.AddNode(dataAccessor, xTunnel.Bounds, null);
                // connect tunnel
                Context.TerminalMapping.CreateTerminalMapping(xTunnel.GetInnerTerminal(0), dataAccessor.Terminal);
                Context.OnEndConversion(xTunnel);
            }
            // The tunnel nodes are committed before traversal, which runs outside this
            // transaction.
            Context.VirtualInstrument.CommitTransaction();
            // convert contents
            await BasicObjectHeapTraverser.TraverseAsync(translatedFile.VirtualInstrument.XNodeDiagrams[xNode], Context);
            Context.VirtualInstrument.PopDiagram();
        }

        /// <summary>
        /// Names data items after the tunnel's Id; two sources are equal only when they wrap
        /// tunnels that compare equal with ==.
        /// </summary>
        private class TunnelNameSource : INameSource, IEquatable<INameSource>
        {
            private readonly XTunnel _tunnel;

            public TunnelNameSource(XTunnel tunnel)
            {
                _tunnel = tunnel;
            }

            public string Name
            {
                get { return _tunnel.Id; }
            }

            public bool Equals(INameSource other)
            {
                return other is TunnelNameSource && ((TunnelNameSource)other)._tunnel == _tunnel;
            }
        }
    }
}
