/*
 * Exposes, as a composition export, the block metadata a method call needs downstream. It finds
 * the call's BlockDefinition through the imported BlockCollectionModel, then packs its mode, group
 * name, hardware mode identifier, datalogging IDs, hardware auto ID and per-parameter compiler
 * directives into a BlockInfoForDFIR.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling.Parsing;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Model.Block
{
	[Export(typeof(IProvideBlockInfoForDFIR))]
	public class ProvideBlockInfoForDFIR : IProvideBlockInfoForDFIR
	{
		[Import]
		public NationalInstruments.X3.Model.Block.BlockCollectionModel BlockCollectionModel { get; set; }

		public BlockInfoForDFIR GetBlockInfoForDFIR(ConfigurableMethodCall configurableMethodCall)
		{
			BlockDefinition blockDefinition = BlockCollectionModel.GetBlockDefinition(configurableMethodCall as ConfigurableMethodCall);

			string mode = null;
			string polyGroup = null;
			string hardwareModeIdentifer = null;
			// These sentinel values are returned unchanged when no definition is found or the
			// hardware parts are absent. In that case the strings stay null and the directive map
			// stays empty.
			int ev3AutoId = -1;
			int dataloggingModeId = -1;
			int dataloggingDatasetIndex = -1;

			Dictionary<string, IEnumerable<X3TerminalCompilerDirective>> paramInfoNameToCompilerDirectives = new Dictionary<string, IEnumerable<X3TerminalCompilerDirective>>();

			if(blockDefinition != null)
			{
				foreach (ParamInfo paramInfo in blockDefinition.ParamInfoList)
				{
					// The map is keyed by parameter name, so a later parameter with the same name
					// replaces an earlier one's directives.
					paramInfoNameToCompilerDirectives[paramInfo.Name] = paramInfo.CompilerDirectives;
				}

                if (blockDefinition.HardwareModeInfo != null)
				{
                    // Joins the mode name and unit with an underscore, so Name "Distance" and Unit
                    // "cm" give "Distance_cm".
                    hardwareModeIdentifer = blockDefinition.HardwareModeInfo.Name + "_" + blockDefinition.HardwareModeInfo.Unit;
					dataloggingModeId = blockDefinition.HardwareModeInfo.DataloggingModeID;
					dataloggingDatasetIndex= blockDefinition.HardwareModeInfo.DataloggingDatasetIndex;
				}

				mode = blockDefinition.Mode;

				polyGroup = blockDefinition.PolyGroupName;

                if (blockDefinition.PolyGroup.Hardware != null)
                {
                    X3Serialization.TryParseInt32(blockDefinition.PolyGroup.Hardware.EV3AutoID, out ev3AutoId);
                }
			}
			return new BlockInfoForDFIR(mode, polyGroup, hardwareModeIdentifer, ev3AutoId, dataloggingModeId, paramInfoNameToCompilerDirectives, dataloggingDatasetIndex);
		}
	}
}
