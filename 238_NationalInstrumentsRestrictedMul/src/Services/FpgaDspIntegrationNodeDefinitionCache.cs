/*
 * Rebuilds the FPGA DSP integration node's signature cache from a DSP diagram's connector pane.
 * After the base class caches the signature, all cached items are removed and re-added as a Clock
 * input followed by one item per connected parameter, and then hotspots are laid out side by side.
 * The cache is created by an XML parser factory and is not persisted. The whole rebuild happens
 * inside one transaction, which is committed only when a scope was opened.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Fpga.DataTypes;
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;
using ConnectorPaneTerminal = NationalInstruments.SourceModel.ConnectorPaneTerminal;
using IDiagramParameter = NationalInstruments.SourceModel.IDiagramParameter;
using TransactionPurpose = NationalInstruments.SourceModel.TransactionPurpose;
using FunctionParameterCacheInfo = NationalInstruments.SourceModel.FunctionParameterCacheInfo;
using FunctionSignatureCache = NationalInstruments.SourceModel.FunctionSignatureCache;
using BasicModelCache = NationalInstruments.SourceModel.BasicModelCache;
using DefinitionCacheUserSetting = NationalInstruments.SourceModel.DefinitionCacheUserSetting;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
	public class FpgaDspIntegrationNodeDefinitionCache : BasicDspDefinitionCache
	{
		private const string ElementName = "FpgaDspIntegrationNodeDefinitionCache";

		/// <summary>
		/// The factory is registered for this element name in the DSP diagram namespace, and Init
		/// must run on the new instance before it is returned.
		/// </summary>
		[XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
		public static FunctionDefinitionSignatureCache FpgaDspIntegrationNodeCacheFactory(IElementCreateInfo elementCreateInfo)
		{
			var fpgaDspIntegrationNodeCache = new FpgaDspIntegrationNodeDefinitionCache();
			fpgaDspIntegrationNodeCache.Init(elementCreateInfo);
			return fpgaDspIntegrationNodeCache;
		}

		/// <summary>
		/// New signature caches requested by the base class are made by the same factory, so they
		/// get the same Init.
		/// </summary>
		protected override NationalInstruments.SourceModel.FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
		{
			return FpgaDspIntegrationNodeCacheFactory(elementCreateInfo);
		}

		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, Constants.DspDiagramDocument.Namespace); }
		}

		public override bool ShouldPersistCache
		{
			get
			{
				return false;
			}
		}

		public override RecursionSupport Recursion
		{
			get { return RecursionSupport.NotApplicable; }
		}

		/// <summary>
		/// The base signature is cached first. Every data item is then rebuilt from scratch rather
		/// than updated, so removed or renamed parameters leave nothing behind.
		/// </summary>
		public override void CacheDspSignature(IDspDiagramModel dspModel)
		{
			base.CacheDspSignature(dspModel);
			ConnectorPane connectorPane = dspModel.ConnectorPane;
			using (var transactionScoped = TransactionManager.BeginTransactionIfNecessary("Updating Data Items in FunctionSignature Cache.", TransactionPurpose.UserModified))
			{
				//We'll remove all of the existing data items
				//and simply re-add them all.
				foreach (var component in CachedParameters.ToList())
				{
					// Iterating a ToList snapshot lets components be removed without enumerating
					// the collection that is being changed.
					RemoveComponent(component);
				}

				// This query is deferred and runs when the loop below enumerates it, in
				// ConnectedTerminals order.
				IEnumerable<IDiagramParameter> connectedParameters = from t in connectorPane.ConnectedTerminals
																	 select t.Parameter;

                // count becomes each item's index: Clock takes 0 and the connected parameters take
                // 1, 2, 3 and so on, in order.
                int count = 0;

				//Add the Clock first, so it can act as the Run Clock
				var clockItemInfo = new DataItemCacheInfo(
					"Clock",
					SideIndex.Unknown,
					ParameterCallDirection.Input,
					ParameterCallUsage.Required,
					ClockDataType.Type,
					count++,
					new SMPoint(0, TerminalHotspots.SmallTerminalHotspotOffset),
					new SMPoint(0, TerminalHotspots.SmallTerminalHotspotOffset + 2 * TerminalHotspots.LargeTerminalSize));
				AddComponent(clockItemInfo);

				// Every connected parameter becomes a required Output item of local FIFO type,
				// whatever the parameter's own direction. Its hotspots stay empty until
				// SetHotspotsForSide fills them.
				foreach (IDiagramParameter parameter in connectedParameters)
				{
					// The side index recorded here is how SetHotspotsForSide later finds this
					// item.
					SideIndex parameterSide = connectorPane.FindTerminalForParameter(parameter).GetSideIndex();

					var dataItemInfo = new DataItemCacheInfo(
						parameter.Name,
						parameterSide,
						ParameterCallDirection.Output,
						ParameterCallUsage.Required,
						FpgaTypes.CreateLocalFifoType(parameter.DataType),
						count++,
						SMPoint.Empty,
						SMPoint.Empty);
					AddComponent(dataItemInfo);
				}

				//Next, lay out the terminals
				var inputTerminals = connectorPane.ConnectedTerminals.Where(t => t.Parameter.CallDirection == ParameterCallDirection.Input);
				var outputTerminals = connectorPane.ConnectedTerminals.Where(t => t.Parameter.CallDirection == ParameterCallDirection.Output);

				//Top Inputs
				int startingIndex = 2;
				// Input rows start at index 2 and run top, left, bottom, right; for example, the
				// first input gets a hotspot Y of 2 * SmallTerminalSize +
				// SmallTerminalHotspotOffset.
				SetHotspotsForSide(inputTerminals, TerminalSide.Top, connectorPane, ref startingIndex);
				SetHotspotsForSide(inputTerminals, TerminalSide.Left, connectorPane, ref startingIndex);
				SetHotspotsForSide(inputTerminals, TerminalSide.Bottom, connectorPane, ref startingIndex);
				SetHotspotsForSide(inputTerminals, TerminalSide.Right, connectorPane, ref startingIndex);

				// One row is skipped between inputs and outputs: with three inputs the index
				// reaches 5, so the first output uses row 6.
				startingIndex += 1;
				// Outputs are laid out right, left, bottom, top, continuing from the same index.
				SetHotspotsForSide(outputTerminals, TerminalSide.Right, connectorPane, ref startingIndex);
				SetHotspotsForSide(outputTerminals, TerminalSide.Left, connectorPane, ref startingIndex);
				SetHotspotsForSide(outputTerminals, TerminalSide.Bottom, connectorPane, ref startingIndex);
				SetHotspotsForSide(outputTerminals, TerminalSide.Top, connectorPane, ref startingIndex);

				// When no scope is returned, there is nothing to commit here.
				if (transactionScoped == null) { return; }
				transactionScoped.Commit();
			}
		}

		/// <summary>
		/// Walks the pane's terminals on one side in pane order. For each one whose side index
		/// matches a terminal in terminalList, it moves the data item with that side index: the
		/// item's Hotspot goes to X = pane width + 8 at row startingIndex, and its list-view
		/// hotspot sits LargeTerminalSize below the terminal's own. Every matched terminal needs a
		/// data item with the same side index, otherwise First throws.
		/// </summary>
		private void SetHotspotsForSide(IEnumerable<ConnectorPaneTerminal> terminalList, TerminalSide side, ConnectorPane connPane, ref int startingIndex)
		{
			var parameterHierarchy = connPane.Terminals.Where(ct => ct.Side == side);
			foreach (var parameterTerminal in parameterHierarchy)
			{
				var sideIndex = parameterTerminal.GetSideIndex();
				var qualifyingTerminal = terminalList.FirstOrDefault(t => t.GetSideIndex() == sideIndex);
				if (qualifyingTerminal != null)
				{
					var dataItemInfo = Components.OfType<DataItemCacheInfo>().First(c => c.SideIndex == sideIndex);
					dataItemInfo.Hotspot = new SMPoint(connPane.Width + 8,
						startingIndex * TerminalHotspots.SmallTerminalSize + TerminalHotspots.SmallTerminalHotspotOffset);
					dataItemInfo.ListViewHotspot = new SMPoint(qualifyingTerminal.ListViewHotspot.X,
						qualifyingTerminal.ListViewHotspot.Y + TerminalHotspots.LargeTerminalSize);
					++startingIndex;
				}
			}
		}
	}
}
