/*
 * Places blocks and structures on a diagram by script. Each public method gets a merge script
 * string from PaletteModel for a block definition, parses it with the imported composition host,
 * merges it into the target diagram and returns the added element of the expected type. Loops and
 * case structures fall back to the single Boolean-mode block of a fixed poly group in
 * BlockCollectionModel when no selector or stop condition is given. The two setter methods then
 * configure a terminal of a scripted call by its identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model.Block
{
	[Export]
	public class X3ScriptingSupport
	{

		[Import]
		public ICompositionHost Host { get; set; }

		[Import]
		public BlockCollectionModel BlockCollectionModel { get; set; }

		private MergeResult ScriptMergeScriptString(string mergeScriptString, Diagram target)
		{
			MergeScript script = MergeScript.FromString(mergeScriptString, Host);
			MergeScriptResolver resolver = new MergeScriptResolver(script, Host);

			return resolver.Merge(target);
		}

		public ConfigurableMethodCall ScriptBlock(BlockDefinition blockDefinition, Diagram target)
		{
			return ScriptBlockCore(blockDefinition, target, null);
		}

		/// <summary>
		/// Rejects comment, structure and unknown reference types up front. Otherwise it returns
		/// the first added element cast with as, so an element of a different type gives null.
		/// </summary>
		private ConfigurableMethodCall ScriptBlockCore(BlockDefinition blockDefinition, Diagram target, ReferenceSubType? referenceSubType)
		{
			if (blockDefinition.ReferenceType == ReferenceType.Comment ||
				blockDefinition.ReferenceType == ReferenceType.ConfigurableCaseStructure ||
				blockDefinition.ReferenceType == ReferenceType.ConfigurableFlatCaseStructure ||
				blockDefinition.ReferenceType == ReferenceType.ConfigurableWhileLoop ||
				blockDefinition.ReferenceType == ReferenceType.Unknown)
			{
				throw new ArgumentException("ScriptBlock only works for blockDefinitions that represent a ConfigurableMethodCall");
			}
			MergeResult result = ScriptMergeScriptString(PaletteModel.CreateMergeScript(blockDefinition, referenceSubType), target);
			return result.ElementsAdded[0] as ConfigurableMethodCall;
		}

		public ConfigurableWaitFor ScriptWaitFor(BlockDefinition blockDefinition, Diagram target)
		{
			// Uses a direct cast, so unlike ScriptBlock this throws if the added element is not a
			// ConfigurableWaitFor.
			return (ConfigurableWaitFor)ScriptBlockCore(blockDefinition, target, ReferenceSubType.ConfigurableWaitFor);
		}

		public ConfigurableMethodCall ScriptDatalogBlockWithSensors(BlockDefinition datalogBlockDefinition, IEnumerable<BlockDefinition> sensorDefinitions, Diagram target)
		{
			MergeResult result = ScriptMergeScriptString(PaletteModel.CreateMergeScriptForDatalogBlock(datalogBlockDefinition, sensorDefinitions), target);
			return result.ElementsAdded[0] as ConfigurableMethodCall;
		}

		public ConfigurableWhileLoop ScriptWhileLoop(BlockDefinition stopCondition, Diagram target)
		{
			if (stopCondition == null)
			{
				// Single throws unless exactly one block in the collection matches the
				// LoopCondition group and Boolean mode.
				stopCondition = BlockCollectionModel.Blocks.Where(t => (t.PolyGroup.Name == "LoopCondition") && (t.Mode == "Boolean")).Single();
			}
			return ScriptMergeScriptString(PaletteModel.CreateMergeScriptForLoop(stopCondition), target).ElementsAdded[0] as ConfigurableWhileLoop;
		}

		public ConfigurableFlatCaseStructure ScriptFlatCase(BlockDefinition caseSelector, Diagram target)
		{
			if (caseSelector == null)
			{
				caseSelector = BlockCollectionModel.Blocks.Where(t => (t.PolyGroup.Name == "CaseSelector") && (t.Mode == "Boolean")).Single();
			}
			// Picks the added element by type rather than by position; Single throws unless
			// exactly one added element is a ConfigurableFlatCaseStructure.
			return ScriptMergeScriptString(PaletteModel.CreateMergeScriptForFlatCase(caseSelector), target).ElementsAdded.Where(t => t is ConfigurableFlatCaseStructure).Single() as ConfigurableFlatCaseStructure;
		}

		public ConfigurableCaseStructure ScriptCase(BlockDefinition caseSelector, Diagram target)
		{
			if (caseSelector == null)
			{
				caseSelector = BlockCollectionModel.Blocks.Where(t => (t.PolyGroup.Name == "CaseSelector") && (t.Mode == "Boolean")).Single();
			}
			return ScriptMergeScriptString(PaletteModel.CreateMergeScriptForCase(caseSelector), target).ElementsAdded.Where(t => t is ConfigurableCaseStructure).Single() as ConfigurableCaseStructure;
		}

		public void SetTerminalConfiguredValue(ConfigurableMethodCall configurableMethodCall, string terminalId, string configuredValue)
		{
			// Single throws if no terminal, or more than one terminal, has this identifier.
			configurableMethodCall.ConfigurableMethodTerminals.Where(t => t.Identifier == terminalId).Single().ConfiguredValue = configuredValue;
		}

		public void SetTerminalInMemoryConfiguredValue(ConfigurableMethodCall configurableMethodCall, string terminalId, object inMemoryConfiguredValue)
		{
			// Sets the in-memory value rather than the configured string, with the same
			// single-match rule.
			configurableMethodCall.ConfigurableMethodTerminals.Where(t => t.Identifier == terminalId).Single().InMemoryConfiguredValue = inMemoryConfiguredValue;
		}

	}
}
