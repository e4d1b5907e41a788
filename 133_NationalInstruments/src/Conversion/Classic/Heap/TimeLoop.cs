/*
 * Models a timed loop read from heap tags, with its configuration and output nodes, DCOs, mux
 * nodes and saved state. IsSingleCycleLoop classifies the loop in one of two ways. It checks a
 * specific terminal on the configuration node, or, when that terminal is absent, a source-type
 * string nested in the configuration node's state data. Pre-traversal only reports the loop as not
 * implemented.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeLoop)]
	public class TimeLoop : WhileLoop
	{
		/// <summary>
		/// These constants are the terminal ID looked up on the configuration node, the source-type
		/// value compared against, and the two cluster field names walked through in
		/// IsSingleCycleLoop.
		/// </summary>
		private const string _sourceTerminalId = "11";

		private const string _fpgaSourceType = "8";

		private const string _timingPropertyName = "Timing";

		private const string _sourceTypePropertyName = "Source Type";

		[HeapTagName(HeapTagName.ConfigNode)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode ConfigurationNode { get; set; }

		[HeapTagName(HeapTagName.OutputNode)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode OutputNode { get; set; }

		[HeapTagName(HeapTagName.LoopTimingDCO)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject LoopTimingDCO { get; set; }

		[HeapTagName(HeapTagName.OutputDCO)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject OutputDCO { get; set; }

		[HeapTagName(HeapTagName.TimeDataNodeDMux)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode TimeDataNodeDMux { get; set; }

		[HeapTagName(HeapTagName.TimeDataNodeMux)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode TimeDataNodeMux { get; set; }

		[HeapTagName(HeapTagName.AlarmName)]
		[TagDataType(TagDataType.String)]
		public string AlarmName { get; set; }

		[HeapTagName(HeapTagName.SavedState)]
		[TagDataType(TagDataType.String)]
		public string SavedState { get; set; }

		[HeapTagName(HeapTagName.InnerMate)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject InnerMate { get; set; }

		public bool IsSingleCycleLoop
		{
			get
			{
				bool hasConfigurationNode = this.ConfigurationNode != null;
				if (hasConfigurationNode)
				{
					// When the terminal exists, the result depends only on whether its controller
					// type is a UserDefinedTagRefnumType, and the state data is never consulted.
					Terminal terminal = this.ConfigurationNode.GetTerminal(_sourceTerminalId);
					bool hasTerminal = terminal != null;
					if (hasTerminal)
					{
						return terminal.Controller?.Type is UserDefinedTagRefnumType;
					}
				}
				// If any link in the chain is null, the result is false. The casts throw if
				// StateData is not an ICluster, if the Timing value is not a DynamicCluster, or if
				// the source type is not a string.
				ICluster stateData = (ICluster)this.ConfigurationNode?.StateData;
				DynamicCluster timing = (DynamicCluster)stateData?.GetValueFromName(_timingPropertyName);
				string sourceType = (string)timing?.GetValueFromName(_sourceTypePropertyName);
				// Equals compares the string ordinally, so only an exact match with
				// _fpgaSourceType counts.
				return sourceType != null && sourceType.Equals(_fpgaSourceType);
			}
		}

		internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
		{
			base.NotImplemented(context);
			return AsyncHelpers.CompletedTask;
		}
	}
}
