/*
 * Builds the signature cache for a host DSP integration node from a DSP diagram model's connector
 * pane. CacheDspSignature runs the base step, then inside a transaction clears the cached
 * parameters and re-adds them in a fixed order: two fixed inputs, the connected inputs, two fixed
 * outputs, then the connected outputs, numbered by one running index. It then places the connected
 * parameters' hotspots side by side through SetHotspotsForSide. That method numbers vertical slots
 * with a counter shared by reference, and GetSideIndexForIndex turns each slot into a point. The
 * cache is created through an XML parser factory and reports that it is not persisted.
 */
using NationalInstruments.Compiler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    /// <summary>
    /// Session level cache of analog FunctionDefinitionSignatures.
    /// </summary>
    public class HostDspIntegrationNodeDefinitionCache : BasicDspDefinitionCache
    {
        /// <summary>
        /// Used with the same namespace by the parser factory attribute and by XmlElementName, so
        /// both name the same element.
        /// </summary>
        private const string ElementName = "HostDspIntegrationNodeDefinitionCache";

        /// <summary>
        /// Element parseFactory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
        public static FunctionDefinitionSignatureCache HostDspIntegrationNodeCacheFactory(IElementCreateInfo elementCreateInfo)
        {
            var cache = new HostDspIntegrationNodeDefinitionCache();
            cache.Init(elementCreateInfo);
            return cache;
        }

        /// <summary>
        /// Creates an instance of the cache.
        /// </summary>
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // Delegates to the factory so the created cache is this type and already initialized.
            return HostDspIntegrationNodeCacheFactory(elementCreateInfo);
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram"); }
        }

        /// <inheritdoc/>
        public override bool ShouldPersistCache
        {
            get { return false; }
        }
       
        /// <inheritdoc/>
        public override RecursionSupport Recursion
        {
            get { return RecursionSupport.None; }
        }

        /// <summary>
        /// Horizontal gap added to the connector pane width so output hotspots sit right of the
        /// pane, both for the fixed outputs and in GetSideIndexForIndex.
        /// </summary>
        private const double IODifference = 8;

        /// <inheritdoc />
        public override void CacheDspSignature(IDspDiagramModel dspModel)
        {
            // The base step runs before the parameter list below is cleared and rebuilt.
            base.CacheDspSignature(dspModel);

            ConnectorPane connPane = dspModel.ConnectorPane;
            // The returned transaction may be null, which is why the commit at the end is guarded.
            using (var transaction = TransactionManager.BeginTransactionIfNecessary("Updating Data Items in FunctionSignature Cache.", TransactionPurpose.Other))
            {
                // Clear stale info, if any
                foreach (var component in CachedParameters.ToList())
                {
                    // Snapshot with ToList, because removing entries while enumerating
                    // CachedParameters directly would change the collection being iterated.
                    RemoveComponent(component);
                }

                int index = 0;
                // These queries are lazy and only run in the foreach loops below, each keeping
                // connected terminals' parameters of one call direction.
                var registeredInputParameters = connPane.ConnectedTerminals.Select(terminal => terminal.Parameter).Where(t => t.CallDirection == ParameterCallDirection.Input);
                var registeredOutputParameters = connPane.ConnectedTerminals.Select(terminal => terminal.Parameter).Where(t => t.CallDirection == ParameterCallDirection.Output);
                // Add the hardcoded parameters for the start of the list
                AddComponent(new DataItemCacheInfo("Error In", SideIndex.Unknown, ParameterCallDirection.Input, ParameterCallUsage.CompileTimeData, PFTypes.Error, index++, new SMPoint(0.0, TerminalHotspots.SmallTerminalHotspotOffset), new SMPoint(0, (TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.LargeTerminalSize * 2))));
                // The fixed inputs take indexes 0 and 1, and their hotspots sit in slots 0 and 1
                // of the GetSideIndexForIndex formula at x 0.
                AddComponent(new DataItemCacheInfo("Iterations to Execute", SideIndex.Unknown, ParameterCallDirection.Input, ParameterCallUsage.CompileTimeData, PFTypes.Int32, index++, new SMPoint(0.0, TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.SmallTerminalSize), new SMPoint(0, TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.LargeTerminalSize * 3)));

                // Add input parameters
                foreach (IDiagramParameter param in registeredInputParameters)
                {
                    // The side index is stored on the entry so SetHotspotsForSide can find it
                    // later; hotspots stay empty until then.
                    var sideIndex = connPane.FindTerminalForParameter(param).GetSideIndex();
                    // Inputs are cached as SimData with their type raised one dimension, while
                    // outputs below use CompileTimeData.
                    AddComponent(new DataItemCacheInfo(param.Name, sideIndex, ParameterCallDirection.Input,
                        ParameterCallUsage.SimData,  BehavioralSimulationUtilities.ExpandTypeToOneHigherDimension(param.DataType), index++, SMPoint.Empty, SMPoint.Empty));
                }

                // Add the hardcoded output parameters
                var rightIndent = IODifference;
                // The fixed outputs use x = width + 8, the same column GetSideIndexForIndex gives
                // outputs; for a pane width of 40 this is x 48.
                AddComponent(new DataItemCacheInfo("Error Out", SideIndex.Unknown, ParameterCallDirection.Output, ParameterCallUsage.CompileTimeData, PFTypes.Error, index++, new SMPoint(connPane.Width + rightIndent, TerminalHotspots.SmallTerminalHotspotOffset), new SMPoint(connPane.ListViewWidth, TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.LargeTerminalSize * 4)));
                AddComponent(new DataItemCacheInfo("Iterations Executed", SideIndex.Unknown, ParameterCallDirection.Output, ParameterCallUsage.CompileTimeData, PFTypes.Int32, index++, new SMPoint(connPane.Width + rightIndent, TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.SmallTerminalSize), new SMPoint(connPane.ListViewWidth, TerminalHotspots.SmallTerminalHotspotOffset + TerminalHotspots.LargeTerminalSize * 5)));

                // Add the output parameters
                foreach (IDiagramParameter param in registeredOutputParameters)
                {
                    var sideIndex = connPane.FindTerminalForParameter(param).GetSideIndex();
                    // Output types are raised one dimension as well.
                    AddComponent(new DataItemCacheInfo(param.Name, sideIndex, ParameterCallDirection.Output,
                                                       ParameterCallUsage.CompileTimeData, BehavioralSimulationUtilities.ExpandTypeToOneHigherDimension(param.DataType), index++, SMPoint.Empty, SMPoint.Empty));
                }

                // explicitly move the hotspots. Inputs go first outputs go second.
                // Make sure to match the hotspot order in the HostDspIntegrationNode's Compress operation
                var terminalsUsed = connPane.ConnectedTerminals.Where(t => t.Parameter.CallDirection == ParameterCallDirection.Input);
                var terminalsProduced = connPane.ConnectedTerminals.Where(t => t.Parameter.CallDirection == ParameterCallDirection.Output);

                // Need to make sure every side has an initial index. Order here: Left, top, right bottom.
                index = 3;
                // Input slots start at 3, after the fixed slots 0 and 1. The counter carries over
                // between sides, so two left inputs and one top input get slots 3, 4 and 5.
                SetHotspotsForSide(terminalsUsed, TerminalSide.Left, connPane, ref index);
                SetHotspotsForSide(terminalsUsed, TerminalSide.Top, connPane, ref index);
                SetHotspotsForSide(terminalsUsed, TerminalSide.Right, connPane, ref index);
                SetHotspotsForSide(terminalsUsed, TerminalSide.Bottom, connPane, ref index);

                // Hotspots need to be divided into the status error and iteration terminals on the left side
                // Then for each side, counting from the top to the bottom. Bottom, Top, Right, Left
                index = 3;
                // Outputs restart at slot 3 because they are placed in their own column, and they
                // walk the sides in the order bottom, top, right, left.
                SetHotspotsForSide(terminalsProduced, TerminalSide.Bottom, connPane, ref index);
                SetHotspotsForSide(terminalsProduced, TerminalSide.Top, connPane, ref index);
                SetHotspotsForSide(terminalsProduced, TerminalSide.Right, connPane, ref index);
                SetHotspotsForSide(terminalsProduced, TerminalSide.Left, connPane, ref index);

                // Commit only when a transaction was actually begun here.
                if (transaction != null) transaction.Commit();
            }
        }

        /// <summary>
        /// Walks every pane terminal on one side in pane order and gives the next slot to each one
        /// that has a match in terminalList. Terminals with no match are skipped and use no slot.
        /// </summary>
        private void SetHotspotsForSide(IEnumerable<ConnectorPaneTerminal> terminalList, TerminalSide side, ConnectorPane connPane, ref int startingIndex)
        {
            foreach (var controlTerminal in connPane.Terminals.Where(ct => ct.Side == side))
            {
                var sideIndex = controlTerminal.GetSideIndex();
                // Input and output terminals are matched to this pane position by side index
                // alone.
                var paramTerminal = terminalList.FirstOrDefault(t => t.GetSideIndex() == sideIndex);

                if (paramTerminal == null)
                    continue;

                // First throws when no cached entry has this side index; the entries added for
                // connected terminals supply one, while the fixed entries carry SideIndex.Unknown.
                var dataItem = Components.OfType<DataItemCacheInfo>().First(c => c.SideIndex == sideIndex);

                dataItem.Hotspot = GetSideIndexForIndex(startingIndex, paramTerminal.Parameter.CallDirection, connPane.Width);
                // The list-view hotspot is the terminal's own, moved down by four large terminal
                // heights.
                dataItem.ListViewHotspot = new SMPoint(paramTerminal.ListViewHotspot.X, paramTerminal.ListViewHotspot.Y + 4 * TerminalHotspots.LargeTerminalSize);

                // The counter advances only after a hotspot is assigned, so slots stay consecutive
                // across the sides walked by one caller.
                startingIndex++;
            }
        }

        /// <summary>
        /// Converts a slot to a point: x is 0 for inputs and width + IODifference otherwise, and y
        /// is index * SmallTerminalSize + SmallTerminalHotspotOffset. For slot 3, an output on a
        /// pane 40 wide lands at x 48, y = 3 * SmallTerminalSize + offset.
        /// </summary>
        private SMPoint GetSideIndexForIndex(int index, ParameterCallDirection direction, double width)
        {
            double xLocation = direction == ParameterCallDirection.Input ? 0 : width + IODifference;
            var location = index * TerminalHotspots.SmallTerminalSize + TerminalHotspots.SmallTerminalHotspotOffset;
            return new SMPoint(xLocation, location);
        }
    }
}
