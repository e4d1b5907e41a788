/*
 * Scripts data-logging programs onto a block diagram by placing blocks, loops and case structures
 * from the imported block collection and wiring them, mostly through the imported scripting
 * support. Each entry point clears the target diagram, places a start block and chains blocks by
 * wiring each sequence-out terminal to the next block's sequence-in terminal. ScriptDatalogProgram
 * takes the short sensor-mode path when RuntimeType is "NXT" and the full path otherwise. The full
 * path seeds a named global numeric array, adds the datalog and interrupt blocks, and then builds
 * per-sensor zone logic inside an unlimited while loop, copying zone programs into nested case
 * diagrams. That path keeps its diagram, loop, case structures and the current sensor's zone and
 * trigger lists in fields, so the private helpers rely on those fields being set earlier in the
 * same run, and each new run overwrites them.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.Model.Block;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.DataLogExperiment.DataServices {
	/// <summary>
	/// This class provides functionality to support scripting in the Data Log vis for data logging.
	/// </summary>
	[Export]
	public class GPScriptHelper
    {

        // This is purposefully hardcoded to this GUID to make sure that it doesn't accidentally
        // connect to a user defined global named SpicyData or DataLogExp_SpicyData.
        private const string GlobalVariableArrayName = "SpicyData-6098ae33-6797-43c8-8cb3-38b9e96de08f";

        /// <summary>
        /// Selects which border-node terminal GetBorderNodeTerminal looks for: the two outputs
        /// leave a case's True diagram, and the input enters its False diagram.
        /// </summary>
        private enum BorderNodeType
        {
            IsNewZoneTerminalOut,
            ZoneValueTerminalOut,
            SensorTerminalIn
        }

        /// <summary>
        /// Gets or sets the instance of the composition host available to our class.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the instance of the block host available to our class.
        /// </summary>
        [Import]
        public BlockCollectionModel BlockCollectionModel { get; set; }

        /// <summary>
        /// Gets or sets the instance of the block host available to our script helper.
        /// </summary>
        [Import]
        public X3ScriptingSupport X3ScriptingSupport { get; set; }

        /// <summary>
        /// The X3 device model.
        /// </summary>
        [Import]
        public DeviceModel TheDeviceModel { get; set; }

	    /// <summary>
	    /// Returns the configured value of the datalog block's "Name" terminal; only
	    /// ScriptDatalogProgramEV3 sets _datalogMethodCall, so before that path has run, or when
	    /// RuntimeType is not "PBR", the result is an empty string.
	    /// </summary>
	    public string DatalogFileBaseName
	    {
            get
            {
                if (TheDeviceModel.RuntimeType == "PBR" && _datalogMethodCall != null)
                {
                    // SingleOrDefault throws if the datalog block has more than one terminal named
                    // "Name".
                    var nameTerminal = _datalogMethodCall.Terminals.Where(t => t.Name == "Name").SingleOrDefault();

                    return ((ConfigurableMethodTerminal)nameTerminal).ConfiguredValue;
                }

                // This property is specific to PBRs.
                return string.Empty;
            }
	    }

        #region Fields

        /// <summary>
        /// Zone programs that AddZoneVIToGraphProgram copies from, matched by exact name; only the
        /// full scripting path sets this.
        /// </summary>
        private IEnumerable<VIDependency> _graphProgramVIs;
        /// <summary>
        /// Top-level diagram of the current run; WireBetween calls on it connect terminals that sit
        /// in different nested diagrams, such as a loop node and a node inside a case.
        /// </summary>
        private BlockDiagram _blockDiagram;

        /// <summary>
        /// Start block of the last scripted program; the top-level sequence chain begins at its
        /// sequence-out terminal.
        /// </summary>
        private ConfigurableMethodCall _startBlock;
        /// <summary>
        /// Reads the global array inside the loop; each multi-zone sensor's read-at-index block is
        /// sequenced after it and takes its array from its value output.
        /// </summary>
        private ConfigurableMethodCall _readGlobalVariableDataArrayMethodCall;
        /// <summary>
        /// Datalog block of the last full-path run, read by DatalogFileBaseName.
        /// </summary>
        private ConfigurableMethodCall _datalogMethodCall;

	    /// <summary>
	    /// Axis models searched by ID to find each sensor's zones and triggers.
	    /// </summary>
	    private TypeFilteredCollection<DatalogVerticalAxisModel, Element> _axisDictionary;

        /// <summary>
        /// Unlimited while loop; its NestedDiagram holds the per-iteration logic, and its built-in
        /// loop index block starts that diagram's sequence chain.
        /// </summary>
        private ConfigurableWhileLoop _theWhileLoop;
        /// <summary>
        /// Case structure selected by a constant true, so its True diagram holds setup that runs
        /// before the loop; each sensor's variable reset is appended there.
        /// </summary>
        private ConfigurableCaseStructure _globalVariableCaseStructure;
        /// <summary>
        /// Read-at-index block for the sensor currently being scripted; overwritten for each
        /// multi-zone sensor.
        /// </summary>
        private ConfigurableMethodCall _theReadArrayAtIndexMethodCall;
        /// <summary>
        /// Case structure that runs the zone programs only when the zone changed;
        /// ScriptMultipleZones wires its Boolean selector, so it has to be set before that call.
        /// </summary>
        private ConfigurableCaseStructure _theZoneCaseStructure;
        /// <summary>
        /// Integer-selected case inside the zone case's True diagram, one pattern per enabled zone;
        /// ScriptMultipleZones wires the zone number into its "Number" selector.
        /// </summary>
        private ConfigurableFlatCaseStructure _theZoneFlatCaseStructure;

		/// <summary>
		/// Zone program names for the current sensor in zone order; because disabled zones are
		/// skipped, list index i maps to flat-case pattern i, not to the zone's own number.
		/// </summary>
		private List<string> _enabledZoneVINames;
        /// <summary>
        /// Enabled trigger thresholds for the current sensor in order; their count decides how deep
        /// ScriptMultipleZones nests its comparisons.
        /// </summary>
        private List<double> _triggers;

        #endregion

        #region X3 Scripting methods

        /// <summary>
        /// Scripts only a start block followed by a configured datalog block, wired in sequence; it
        /// sets no fields, so DatalogFileBaseName and the zone helpers are unaffected.
        /// </summary>
        public void ScriptCreateDataLoggingProgram(
			BlockDiagram blockDiagram,
			double duration,
			DatalogDurationUnit durationUnit,
			double rate,
			DatalogRateMode rateMode,
			List<DatalogExpPortConfigInfo> configInfoList){

            // Clearing first discards any earlier content, so repeated calls do not stack programs
            // on the same diagram.
            blockDiagram.Children.Clear();

            // First throws if the block collection has no start block definition.
            var startBlockDef = BlockCollectionModel.Blocks.Where(t => t.ReferenceSubType == ReferenceSubType.StartBlock).First();

		    var startBlock = X3ScriptingSupport.ScriptBlock(startBlockDef, blockDiagram);

            var datalogMethodCall = CreateConfiguredDatalogBlock(blockDiagram, duration, durationUnit, rate, rateMode, configInfoList);

		    blockDiagram.WireWithin(startBlock.SequenceOutTerminal, datalogMethodCall.SequenceInTerminal);
		}

		/// <summary>
		/// Scripts the downloaded data log program.
		/// </summary>
		/// <param name="blockDiagram">The block diagram being scripted.</param>
		/// <param name="duration">The duration in seconds or minutes.</param>
		/// <param name="durationUnit">The units of the duration - minutes or seconds. </param>
		/// <param name="rate">The rate in Hz or seconds.</param>
		/// <param name="rateMode">The rate mode - Hz or seconds between samples</param>
		/// <param name="configInfoList">The input configuration info.</param>
		public void ScriptDatalogProgram(
			BlockDiagram blockDiagram,
			double duration,
			DatalogDurationUnit durationUnit,
			double rate,
			DatalogRateMode rateMode,
			List<DatalogExpPortConfigInfo> configInfoList,
            TypeFilteredCollection<DatalogVerticalAxisModel, Element> axisDictionary,
			IEnumerable<VIDependency> graphProgramVIs)
		{
            // Any RuntimeType other than "NXT" takes the full path, which also stores the axis
            // models and zone programs for the zone scripting.
            if (TheDeviceModel.RuntimeType == "NXT")
            {
                ScriptDatalogProgramNXT(blockDiagram, duration, durationUnit, configInfoList);
            }
            else
            {
                ScriptDatalogProgramEV3(blockDiagram, duration, durationUnit, rate, rateMode, configInfoList, axisDictionary, graphProgramVIs);
            }
		}

        /// <summary>
        /// Builds start block, one block per configured sensor in its selected mode, then an empty
        /// unlimited while loop, all in one sequence chain; only the diagram, start block and loop
        /// fields are set here.
        /// </summary>
        public void ScriptDatalogProgramNXT(
			BlockDiagram blockDiagram,
			double duration,
			DatalogDurationUnit durationUnit,
			List<DatalogExpPortConfigInfo> configInfoList)
		{
            _blockDiagram = blockDiagram;

            _blockDiagram.Children.Clear();

            var startBlockDef = BlockCollectionModel.Blocks.Where(t => t.ReferenceSubType == ReferenceSubType.StartBlock).First();
            
            _startBlock = X3ScriptingSupport.ScriptBlock(startBlockDef, blockDiagram);
            
            var lastNode = _startBlock;

            // Entries with no selected hardware are skipped; both queries are deferred, so they
            // are evaluated when the pairs are enumerated.
            var configuredSensors = configInfoList.Where(t => t.SelectedHardware != null);
            var blocks = configuredSensors.Select(t => t.SelectedMode.BlockDefinition);

            // Each pair holds a sensor's configuration as Key and its mode's block definition as
            // Value.
            var zipped = configuredSensors.Zip(blocks);

            // Put initial sensor modes.
            foreach (var keyValuePair in zipped)
            {
	            var newNode = X3ScriptingSupport.ScriptBlock(keyValuePair.Value, blockDiagram);

	            // Single requires the mode block to have exactly one parameter marked as a port,
	            // otherwise it throws.
	            var portParamInfo = keyValuePair.Value.ParamInfoList.Where(t => t.IsPort).Single();

				X3ScriptingSupport.SetTerminalConfiguredValue(newNode, portParamInfo.Name, keyValuePair.Key.SelectedPort);

	            // Chains each new block after the previous one; with two sensors A and B the order
	            // is start, A, B, then the loop.
	            blockDiagram.WireWithin(lastNode.SequenceOutTerminal, newNode.SequenceInTerminal);

	            lastNode = newNode;
            }

			// Put while loop and datalog.
			var whileLoopBlockDef = GetBlockDefinition("LoopCondition", "Unlimited");
            // The loop is wired after the last sensor block, or straight after the start block
            // when no sensor is configured.
            _theWhileLoop = X3ScriptingSupport.ScriptWhileLoop(whileLoopBlockDef, blockDiagram);
            blockDiagram.WireWithin(lastNode.SequenceOutTerminal, _theWhileLoop.SequenceInTerminal);
		}

		/// <summary>
		/// Builds the full program: start, NaN array constant, global array write, datalog,
		/// interrupt, and on a second branch a constant-true case for setup followed by the while
		/// loop with the per-sensor zone logic. It stores the diagram, axis models and zone
		/// programs first because the helpers called at the end read them from fields.
		/// </summary>
		public void ScriptDatalogProgramEV3(
			BlockDiagram blockDiagram,
			double duration,
			DatalogDurationUnit durationUnit,
			double rate,
			DatalogRateMode rateMode,
			List<DatalogExpPortConfigInfo> configInfoList,
            TypeFilteredCollection<DatalogVerticalAxisModel, Element> axisDictionary,
            IEnumerable<VIDependency> graphProgramVIs)
		{
		    _blockDiagram = blockDiagram;
            _axisDictionary = axisDictionary;
            _graphProgramVIs = graphProgramVIs;

            _blockDiagram.Children.Clear();

            var startBlockDef = BlockCollectionModel.Blocks.Where(t => t.ReferenceSubType == ReferenceSubType.StartBlock).First();
			
			_startBlock = X3ScriptingSupport.ScriptBlock(startBlockDef, blockDiagram);

            var configuredSensors = configInfoList.Where(t => t.SelectedHardware != null);
            // The length counts every entry, including ones with no hardware; four entries with
            // two configured sensors give an array of four values.
            int numberOfSensors = configInfoList.Count;

            var initialArray = new float[numberOfSensors];
            for (int i = 0; i < numberOfSensors; i++)
            {
                // Every slot starts as NaN until something else writes the global array.
                initialArray[i] = Single.NaN;
            }
            var arrayConstantBlock = CreateAndConfigureArrayConstantBlock(initialArray, _blockDiagram);
            _blockDiagram.WireWithin(_startBlock.SequenceOutTerminal, arrayConstantBlock.SequenceInTerminal);

            var writeGlobalDataBlock = CreateAndConfigureGlobalVariableDataArrayBlock("WriteNumericArray", _blockDiagram);
            _blockDiagram.WireWithin(arrayConstantBlock.SequenceOutTerminal, writeGlobalDataBlock.SequenceInTerminal);
            // Besides the sequence wire, the array constant's value output feeds the global
            // write's input.
            _blockDiagram.WireWithin(GetNodeTerminal(arrayConstantBlock, "valueOut"), GetNodeTerminal(writeGlobalDataBlock, "valueIn"));
			
			// The datalog block runs after the global array has been written, per the sequence
			// wire below.
			_datalogMethodCall = CreateConfiguredDatalogBlock(blockDiagram, duration, durationUnit, rate, rateMode, configInfoList);
			
            _blockDiagram.WireWithin(writeGlobalDataBlock.SequenceOutTerminal, _datalogMethodCall.SequenceInTerminal);
			
            // The interrupt block follows the datalog block in the sequence.
            var interruptBlock = CreateBlockOnDiagram("Interrupt", "Interrupt", _blockDiagram);
            _blockDiagram.WireWithin(_datalogMethodCall.SequenceOutTerminal, interruptBlock.SequenceInTerminal);

            var constantBooleanValue = CreateBlockOnDiagram("Constant", "Boolean", _blockDiagram);
            
            X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(constantBooleanValue, "valueIn", true);
            // This second wire from the same sequence-out terminal starts a branch parallel to the
            // datalog block.
            _blockDiagram.WireWithin(writeGlobalDataBlock.SequenceOutTerminal, constantBooleanValue.SequenceInTerminal);

			// No block definition is passed; the selector is fed the constant true, so only the
			// True diagram runs and it receives the variable resets.
			_globalVariableCaseStructure = X3ScriptingSupport.ScriptCase(null, _blockDiagram);
            _blockDiagram.WireWithin(constantBooleanValue.SequenceOutTerminal, _globalVariableCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
            _blockDiagram.WireWithin(GetNodeTerminal(constantBooleanValue, "valueOut"), GetNodeTerminal(_globalVariableCaseStructure.PairedConfigurableMethodCall, "Boolean"));
            
            var whileLoopBlockDef = GetBlockDefinition("LoopCondition", "Unlimited");
            _theWhileLoop = X3ScriptingSupport.ScriptWhileLoop(whileLoopBlockDef, blockDiagram);
			// Placing the loop after the case structure makes the per-sensor resets happen before
			// the first iteration.
			_blockDiagram.WireWithin(_globalVariableCaseStructure.SequenceOutTerminal, _theWhileLoop.SequenceInTerminal);

			_readGlobalVariableDataArrayMethodCall = CreateAndConfigureGlobalVariableDataArrayBlock("ReadNumericArray", _theWhileLoop.NestedDiagram);
			// The loop index block starts the in-loop chain, so the global array is read first in
			// each iteration.
			_theWhileLoop.NestedDiagram.WireWithin(_theWhileLoop.BuiltInMethodLoopIndex.SequenceOutTerminal, _readGlobalVariableDataArrayMethodCall.SequenceInTerminal);

		    // Pairs each configured sensor with its mode's block definition, as in the datalog
		    // block setup.
		    var configuredSensorsModePairs = configuredSensors.Zip(configuredSensors.Select(t => t.SelectedMode.BlockDefinition));
		    string prevZoneVariableName = "PreviousZone";
            int indexToCheck = 0;
            foreach (var keyValuePair in configuredSensorsModePairs)
            {
                // The index counts only configured sensors and serves both as array index and as
                // name suffix, giving "PreviousZone0", "PreviousZone1" and so on.
                ScriptGraphProgramForSensor(keyValuePair, prevZoneVariableName + indexToCheck.ToString(CultureInfo.InvariantCulture), indexToCheck);
                indexToCheck++;
            }
        }

        #endregion

        #region Support methods

        /// <summary>
        /// Picks the seconds or minutes datalog program by duration unit, scripts it with one
        /// sensor-read sub-VI per configured sensor, sets duration, rate and rate mode as floats,
        /// and sets each sub-VI's port terminal.
        /// </summary>
        private ConfigurableMethodCall CreateConfiguredDatalogBlock(BlockDiagram blockDiagram, double duration, DatalogDurationUnit durationUnit, double rate,
			DatalogRateMode rateMode, List<DatalogExpPortConfigInfo> ConfigInfoList)
        {
			// In here, we have to differentiate if the units are minutes or seconds.
			// Generate the datalog method selector.
			string datalogTargetName = durationUnit == DatalogDurationUnit.Seconds
				? "X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMaster.vix"
				: "X3Placeholder_2A058539-ED76-4476-93FE-CCE8AA559C5A_DataLogMasterMinutes.vix";
			// Single throws unless exactly one block carries the chosen reference name.
			var datalogDef = BlockCollectionModel.Blocks.Where(t => t.ReferenceName == datalogTargetName).Single();
			// Configure the datalog block.
			var configuredSensors = ConfigInfoList.Where(t => t.SelectedHardware != null);
            var blocks = configuredSensors.Select(t => t.SelectedMode.BlockDefinition);

            var datalogMethodCall = X3ScriptingSupport.ScriptDatalogBlockWithSensors(datalogDef, blocks, blockDiagram);

			// The terminals take floats, so doubles are narrowed; a duration of 30.0 becomes 30f.
			X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(datalogMethodCall, "Duration", Convert.ToSingle(duration));

			X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(datalogMethodCall, "Rate", Convert.ToSingle(rate));

			// Rate mode is encoded as 1 for seconds between samples and 0 for any other mode.
			double rateModeVal = 0.0;
			if (rateMode == DatalogRateMode.SecondsBetweenSamples)
				rateModeVal = 1.0;

			X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(datalogMethodCall, "Rate Mode", Convert.ToSingle(rateModeVal));

            // Loop over the sensors selected for datalog for configuration (ex. NXT Sensor 2: Port 2, etc...).
            var configInfoMethodCallPairs = configuredSensors.Zip(datalogMethodCall.SensorReadSubVIs);
            foreach (var configInfoMethodCallPair in configInfoMethodCallPairs)
            {
                // We modify the nominated terminals of node.
                var configInfoValue = configInfoMethodCallPair.Key;
                var node = configInfoMethodCallPair.Value;

                // Determine which terminal it's needed - need to find the terminal marked isPort="true".
                string nextTerminalName = configInfoValue.SelectedMode.BlockDefinition.ParamInfoList.Where(t => t.IsPort).Single().Name;

                // Configure value
                X3ScriptingSupport.SetTerminalConfiguredValue(node, nextTerminalName, configInfoValue.SelectedPort);
            }
			
            return datalogMethodCall;
        }

        /// <summary>
        /// Scripts one sensor's zone handling inside the loop: nothing when no zone is enabled, a
        /// run-once call for a single zone, and for several zones a threshold comparison tree that
        /// selects a zone number and runs that zone's program only when the number changes.
        /// </summary>
        private void ScriptGraphProgramForSensor(KeyValuePair<DatalogExpPortConfigInfo, BlockDefinition> sensorConfigInfoAndBlockDefinition, string variableName, int sensorIndex)
        {
            // Refills _enabledZoneVINames and _triggers for this sensor, replacing the previous
            // sensor's lists.
            DetermineEnabledZonesAndTriggers(sensorConfigInfoAndBlockDefinition.Key.ID);

            if (_enabledZoneVINames.Count > 0)
            {
                // default case if there is only a single zone, only call the single zone scripting logic
                if (_enabledZoneVINames.Count == 1)
                {
                    ScriptSingleZone(variableName);
                }
                // more than one zone, create all the necessary blocks for the data zone logic
                else
                {
                    // Appends a reset of this sensor's zone variable to -1 in the setup case, so
                    // the first zone computed in the loop always counts as new.
                    CreateAndConfigureVariableBlock(variableName);
                    // Reads this sensor's element from the array read at the start of each
                    // iteration.
                    _theReadArrayAtIndexMethodCall = CreateAndConfigureReadArrayAtIndexBlock(sensorIndex, _theWhileLoop.NestedDiagram);
                    _theWhileLoop.NestedDiagram.WireWithin(_readGlobalVariableDataArrayMethodCall.SequenceOutTerminal, _theReadArrayAtIndexMethodCall.SequenceInTerminal);
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(_readGlobalVariableDataArrayMethodCall, "valueOut"), GetNodeTerminal(_theReadArrayAtIndexMethodCall, "arrayInNumeric"));

                    // Builds value >= 0 and value <= 0 and combines them with Or; any ordinary
                    // number satisfies one of the two, so the outer case's True diagram runs for
                    // every numeric reading.
                    var isNotNegativeValueFlag = CreateBlockOnDiagram("Compare", "GreaterOrEqual", _theWhileLoop.NestedDiagram);
                    X3ScriptingSupport.SetTerminalConfiguredValue(isNotNegativeValueFlag, "y", "0");
                    _theWhileLoop.NestedDiagram.WireWithin(_theReadArrayAtIndexMethodCall.SequenceOutTerminal, isNotNegativeValueFlag.SequenceInTerminal);
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(_theReadArrayAtIndexMethodCall, "valueOut"), GetNodeTerminal(isNotNegativeValueFlag, "x"));

                    var isNotOverMaxValueFlag = CreateBlockOnDiagram("Compare", "LessOrEqual", _theWhileLoop.NestedDiagram);
                    X3ScriptingSupport.SetTerminalConfiguredValue(isNotOverMaxValueFlag, "y", "0");
                    _theWhileLoop.NestedDiagram.WireWithin(isNotNegativeValueFlag.SequenceOutTerminal, isNotOverMaxValueFlag.SequenceInTerminal);
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(_theReadArrayAtIndexMethodCall, "valueOut"), GetNodeTerminal(isNotOverMaxValueFlag, "x"));

                    var orLogicFlag = CreateBlockOnDiagram("BooleanOperations", "Or", _theWhileLoop.NestedDiagram);
                    _theWhileLoop.NestedDiagram.WireWithin(isNotOverMaxValueFlag.SequenceOutTerminal, orLogicFlag.SequenceInTerminal);
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(isNotNegativeValueFlag, "Result"), GetNodeTerminal(orLogicFlag, "A"));
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(isNotOverMaxValueFlag, "Result"), GetNodeTerminal(orLogicFlag, "B"));

                    // Outer case selected by the Or result; all further zone logic lives in its
                    // True diagram.
                    var outerIsNewCaseStructure = X3ScriptingSupport.ScriptCase(null, _theWhileLoop.NestedDiagram);
                    _theWhileLoop.NestedDiagram.WireWithin(orLogicFlag.SequenceOutTerminal, outerIsNewCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
                    _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(orLogicFlag, "Result"), GetNodeTerminal(outerIsNewCaseStructure.PairedConfigurableMethodCall, "Boolean"));

                    var True = GetCaseDiagram(outerIsNewCaseStructure, "True");

                    // Compares the reading against the first trigger; this comparison and the case
                    // it selects form the first level handled by ScriptMultipleZones with index 1.
                    var greaterThanBlock = CreateAndConfigureCompareGreaterThanBlock(True, _triggers[0]);
                    True.WireWithin(((ConfigurableCaseDiagram)True).LeftSequenceNode.SequenceTerminal, greaterThanBlock.SequenceInTerminal);
                    // WireBetween is needed because the read block sits in the loop diagram and
                    // the comparison inside a case diagram.
                    _blockDiagram.WireBetween(GetNodeTerminal(_theReadArrayAtIndexMethodCall, "valueOut"), GetNodeTerminal(greaterThanBlock, "x"));

                    var innerIsNewCaseStructure = X3ScriptingSupport.ScriptCase(null, True);
                    True.WireWithin(greaterThanBlock.SequenceOutTerminal, innerIsNewCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
                    True.WireWithin(GetNodeTerminal(greaterThanBlock, "Result"), GetNodeTerminal(innerIsNewCaseStructure.PairedConfigurableMethodCall, "Boolean"));

                    // Added after the inner case in sequence, so it sees the zone decided there;
                    // its selector is still unwired at this point.
                    _theZoneCaseStructure = X3ScriptingSupport.ScriptCase(null, True);
                    True.WireWithin(innerIsNewCaseStructure.SequenceOutTerminal, _theZoneCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);

                    var zoneCaseStructureOuterTrue = GetCaseDiagram(_theZoneCaseStructure, "True");
                    var blockDef = GetBlockDefinition("CaseSelector", "Numeric");
                    // Placed first in the zone case's True diagram, after its left sequence node;
                    // the Int32 selector type lets it take the zone number.
                    _theZoneFlatCaseStructure = X3ScriptingSupport.ScriptFlatCase(blockDef, zoneCaseStructureOuterTrue);
                    zoneCaseStructureOuterTrue.WireWithin(((ConfigurableCaseDiagram)zoneCaseStructureOuterTrue).LeftSequenceNode.SequenceTerminal, _theZoneFlatCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
                    _theZoneFlatCaseStructure.SelectorType = BuiltinDataType.Int32;

                    // The default True and False cases are renamed to patterns 0 and 1.
                    var zoneCase0Diagram = GetCaseDiagram(_theZoneFlatCaseStructure, "True");
                    zoneCase0Diagram.Pattern = "0";
                    var zoneCase1Diagram = GetCaseDiagram(_theZoneFlatCaseStructure, "False");
                    zoneCase1Diagram.Pattern = "1";
                    // Adds patterns from 2 upward; with three enabled zones one extra case with
                    // pattern "2" is created.
                    for (int i = 2; i < _enabledZoneVINames.Count; i++)
                    {
                        var newCase = _theZoneFlatCaseStructure.CreateNestedDiagram();
                        _theZoneFlatCaseStructure.Children.Add(newCase);
                        ((CaseDiagram)newCase).Pattern = i.ToString(CultureInfo.InvariantCulture);
                    }

                    // Copies zone program i into the case with pattern i, so the zone number
                    // chosen at run time selects which program runs.
                    for (int i = 0; i < _enabledZoneVINames.Count; i++)
                    {
                        AddZoneVIToGraphProgram(_enabledZoneVINames[i], GetZoneDiagram(_theZoneFlatCaseStructure, i.ToString(CultureInfo.InvariantCulture)));
                    }
                    // Starts the recursion at index 1 with no border terminals, which tells
                    // ScriptMultipleZones to wire into the zone case structures directly.
                    ScriptMultipleZones(innerIsNewCaseStructure, 1, variableName, null, null, null);
                }
            }
        }

        /// <summary>
        /// Collects the enabled zone program names and trigger values of the axis whose ID matches;
        /// both lists stay empty when no axis matches or when the lookup fails.
        /// </summary>
        private void DetermineEnabledZonesAndTriggers(string axisID)
        {
            _enabledZoneVINames = new List<string>();
            _triggers = new List<double>();

            DatalogVerticalAxisModel dlAxis;
            try
            {
                // SingleOrDefault returns null for no match and throws InvalidOperationException
                // when several axes share the ID.
                dlAxis = _axisDictionary.Where(t => t.ID == axisID).SingleOrDefault();
            }
            catch (InvalidOperationException)
            {
                // Returning here keeps both lists empty, so no zones are scripted for this sensor.
                X3Log.DebugLog.WriteLine("Multiple axes have the same ID! Do not script any zones associated with this axis.");
                return;
            }

            if (dlAxis != null)
            {
                // Order is zone 0, 1, 2; with zone 0 disabled and zones 1 and 2 enabled the list
                // is [Zone1VIName, Zone2VIName].
                if (dlAxis.IsZone0Enabled)
                    _enabledZoneVINames.Add(dlAxis.Zone0VIName);
                if (dlAxis.IsZone1Enabled)
                    _enabledZoneVINames.Add(dlAxis.Zone1VIName);
                if (dlAxis.IsZone2Enabled)
                    _enabledZoneVINames.Add(dlAxis.Zone2VIName);
                // Triggers are appended the same way, so a disabled trigger 0 leaves trigger 1 at
                // index 0.
                if (dlAxis.IsTrigger0Enabled)
                    _triggers.Add(dlAxis.Trigger0Value);
                if (dlAxis.IsTrigger1Enabled)
                    _triggers.Add(dlAxis.Trigger1Value);
            }
        }

        /// <summary>
        /// Scripts run-once logic for a sensor with one zone: the variable is reset to -1 before
        /// the loop, and each iteration compares it with 0, writes 0, and runs the zone program
        /// when the comparison was not equal. Trace: first iteration reads -1, -1 != 0 is true, the
        /// program runs and 0 is stored; later iterations read 0, so the case takes False and
        /// nothing runs.
        /// </summary>
        private void ScriptSingleZone(string variableName)
        {
            CreateAndConfigureVariableBlock(variableName);

            var readNode = CreateBlockOnDiagram("Variable", "ReadNumeric", _theWhileLoop.NestedDiagram);
            X3ScriptingSupport.SetTerminalConfiguredValue(readNode, "name", variableName);

            // Compute if statement.
            var zeroConstant = CreateBlockOnDiagram("Constant", "Numeric", _theWhileLoop.NestedDiagram);
            X3ScriptingSupport.SetTerminalConfiguredValue(zeroConstant, "valueIn", "0");

            var ifStatement = CreateBlockOnDiagram("Compare", "NotEqual", _theWhileLoop.NestedDiagram);

            var isNewNode = CreateBlockOnDiagram("Variable", "WriteNumeric", _theWhileLoop.NestedDiagram);
            X3ScriptingSupport.SetTerminalConfiguredValue(isNewNode, "name", variableName);

            // Wire everything up
            _theWhileLoop.NestedDiagram.WireWithin(_theWhileLoop.BuiltInMethodLoopIndex.SequenceOutTerminal, readNode.SequenceInTerminal);
            // Sequence order is read, constant, compare, write, so the comparison sees the value
            // from before this iteration's write.
            _theWhileLoop.NestedDiagram.WireWithin(readNode.SequenceOutTerminal, zeroConstant.SequenceInTerminal);
            _theWhileLoop.NestedDiagram.WireWithin(zeroConstant.SequenceOutTerminal, ifStatement.SequenceInTerminal);
            _theWhileLoop.NestedDiagram.WireWithin(ifStatement.SequenceOutTerminal, isNewNode.SequenceInTerminal);

            _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(readNode, "valueOut"), GetNodeTerminal(ifStatement, "x"));
            _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(zeroConstant, "valueOut"), GetNodeTerminal(ifStatement, "y"));
            // The same zero constant feeds both the comparison and the write.
            _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(zeroConstant, "valueOut"), GetNodeTerminal(isNewNode, "valueIn"));

            // The case runs after the write and is selected by the not-equal result.
            var caseStructure = X3ScriptingSupport.ScriptCase(null, _theWhileLoop.NestedDiagram);
            _theWhileLoop.NestedDiagram.WireWithin(isNewNode.SequenceOutTerminal, caseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
            _theWhileLoop.NestedDiagram.WireWithin(GetNodeTerminal(ifStatement, "Result"), GetNodeTerminal(caseStructure.PairedConfigurableMethodCall, "Boolean"));

            var True = GetCaseDiagram(caseStructure, "True");

            // Copies the single zone program into the True diagram.
            AddZoneVIToGraphProgram(_enabledZoneVINames[0], True);
        }

        /// <summary>
        /// Recursively builds the threshold chain for several zones: the True diagram of each level
        /// computes zone index - 1, and the False diagram either computes the last zone when no
        /// trigger is left or compares with the next trigger and recurses. With two triggers and
        /// three zones, value &gt; trigger0 gives zone 0, else value &gt; trigger1 gives zone 1,
        /// else zone 2. Each level returns an is-new flag and a zone number.
        /// </summary>
        private void ScriptMultipleZones(ConfigurableCaseStructure caseStructure, int index, string variableName,
            BorderNodeTerminal sensorValueIn, BorderNodeTerminal zoneValueOut, BorderNodeTerminal isNewZoneOut)
        {
            // Zone logic for index - 1 goes into this level's True diagram; it returns the is-new
            // flag and the zone number.
            var ifDiagramTerminals = CreateFourBlockZoneLogic(caseStructure, "True", index - 1, variableName);
            // Null border terminals mark the first level, whose outputs go straight to the
            // selectors of the zone case and the flat zone case.
            if (zoneValueOut == null && isNewZoneOut == null)
            {
                _blockDiagram.WireBetween(ifDiagramTerminals.Item1, GetNodeTerminal(_theZoneCaseStructure.PairedConfigurableMethodCall, "Boolean"));
                _blockDiagram.WireBetween(ifDiagramTerminals.Item2, GetNodeTerminal(_theZoneFlatCaseStructure.PairedConfigurableMethodCall, "Number"));
            }
            else
            {
                var outerCaseDiagram = GetCaseDiagram(caseStructure, "True");
                // Deeper levels send their outputs to the parent's border terminals, which carry
                // them out to the first level's wiring.
                _blockDiagram.WireBetween(ifDiagramTerminals.Item1, isNewZoneOut);
                _blockDiagram.WireBetween(ifDiagramTerminals.Item2, zoneValueOut);
            }

            // The False diagram handles every value not above the current trigger.
            var elseDiagram = GetCaseDiagram(caseStructure, "False");

            // base case, last sensor (stop)
            if (index >= _triggers.Count)
            {
                // With no trigger left, the False diagram holds the last zone, numbered index.
                var elseDiagramTerminals = CreateFourBlockZoneLogic(caseStructure, "False", index, variableName);
                // Wired to the border nodes the True diagram already uses, so both cases feed the
                // same outputs of the case structure.
                elseDiagram.WireWithin(elseDiagramTerminals.Item1, GetBorderNodeTerminal(elseDiagram, BorderNodeType.IsNewZoneTerminalOut));
                elseDiagram.WireWithin(elseDiagramTerminals.Item2, GetBorderNodeTerminal(elseDiagram, BorderNodeType.ZoneValueTerminalOut));
            }
            // recurser
            else
            {
                // Compares against the next trigger, _triggers[index].
                var greaterThanBlock = CreateAndConfigureCompareGreaterThanBlock(elseDiagram, _triggers[index]);
                elseDiagram.WireWithin(((ConfigurableCaseDiagram)elseDiagram).LeftSequenceNode.SequenceTerminal, greaterThanBlock.SequenceInTerminal);
                // On the first level the reading comes from the read-at-index block outside;
                // deeper levels take it from the border terminal passed in.
                if (sensorValueIn == null) // first iteration, wire from the read node outside the case structure
                {
                    _blockDiagram.WireBetween(GetOutputTerminal(_theReadArrayAtIndexMethodCall), GetNodeTerminal(greaterThanBlock, "x"));
                }
                else
                {
                    elseDiagram.WireWithin(sensorValueIn, GetNodeTerminal(greaterThanBlock, "x"));
                }
                // Nested case selected by this comparison becomes the next level of the recursion.
                var innerIsNewCaseStructure = X3ScriptingSupport.ScriptCase(null, elseDiagram);
                elseDiagram.WireWithin(greaterThanBlock.SequenceOutTerminal, innerIsNewCaseStructure.PairedConfigurableMethodCall.SequenceInTerminal);
                elseDiagram.WireWithin(GetNodeTerminal(greaterThanBlock, "Result"), GetNodeTerminal(innerIsNewCaseStructure.PairedConfigurableMethodCall, "Boolean"));

                // Border terminals are looked up before the recursion: the reading's input on this
                // False diagram and the outputs the True diagram has just created.
                ScriptMultipleZones(innerIsNewCaseStructure, index + 1, variableName,
                    GetBorderNodeTerminal(elseDiagram, BorderNodeType.SensorTerminalIn),
                    GetBorderNodeTerminal(elseDiagram, BorderNodeType.ZoneValueTerminalOut),
                    GetBorderNodeTerminal(elseDiagram, BorderNodeType.IsNewZoneTerminalOut));
            }
        }

        /// <summary>
        /// Sets the "name" terminal of every "GlobalSetSingle" and "GlobalGetSingle" call placed
        /// directly in the given diagram; nodes in nested structures are not visited.
        /// </summary>
        private void ConfigureZoneVariableNodesInCaseDiagram(Diagram diagram, string zoneVariableName)
        {
            foreach (var node in diagram.Nodes)
            {
                var method = node as ConfigurableMethodCall;
                if (method != null)
                {
                    if (method.FileName == "GlobalSetSingle" || method.FileName == "GlobalGetSingle")
                    {
                        X3ScriptingSupport.SetTerminalConfiguredValue(method, "name", zoneVariableName);
                    }
                }
            }
        }

        /// <summary>
        /// Copies all content of the named zone program's block diagram into the given diagram and
        /// removes the start block that comes with it, reattaching the program's first block to the
        /// diagram's own sequence start. Nothing happens when no program has that name.
        /// </summary>
        private void AddZoneVIToGraphProgram(string viName, Diagram diagram)
        {
            var vi = GetGraphProgrammingVI(viName);
            if (vi != null)
            {
                var comparisonSelection = new ElementSelection();
                // Selects every element of the source program so the whole diagram is copied.
                comparisonSelection.SelectedElements.AddRange(vi.BlockDiagram.Children);

                string serializedComparison;
                using (var compMemoryStream = new MemoryStream())
                {
                    var contextData = new Dictionary<string, string>();
                    // The copy is serialized with a transient reason into memory and read back as
                    // UTF-8 text, which MergeScript then parses.
                    contextData.Add("SerializationReason", SerializationReason.Transient.ToString());
                    comparisonSelection.Copy(compMemoryStream, contextData);
                    var data = compMemoryStream.ToArray();
                    serializedComparison = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                }
                {
                    var compScript = MergeScript.FromString(serializedComparison, Host);
                    {
                        var resolver = new MergeScriptResolver(compScript, Host);
                        // The merge brings the source program's start block into the target
                        // diagram.
                        resolver.Merge(diagram);

                        // Single assumes the target diagram holds exactly one start block after
                        // the merge, so the target must not already contain one.
                        var constNode = diagram.Nodes.Where(t => t.GetType() == typeof(StartBlock)).Single();
                        var constOutTerminal = constNode.NodeTerminals.Where(t => t.Identifier == "SequenceOut").Single();
                        // When the copied start block was wired to a first block, that block has
                        // to be reconnected after the start block is removed.
                        if (constOutTerminal.ConnectedWireTerminal != null)
                        {
                            var wire = constOutTerminal.ConnectedWireTerminal.Wire;
                            // Takes the single node other than the start block on that sequence
                            // wire.
                            var node = (ConfigurableMethodCall)constOutTerminal.ConnectedWireTerminal.Wire.ConnectedWireables.Where(
                                t => t.GetType() != typeof(StartBlock)).Single();

                            wire.Delete();
                            constNode.Delete();

                            // In a case diagram the chain restarts at the left sequence node.
                            if (diagram is ConfigurableCaseDiagram)
                            {
                                var caseDiagram = diagram as ConfigurableCaseDiagram;
                                diagram.WireWithin(caseDiagram.LeftSequenceNode.SequenceTerminal, node.SequenceInTerminal);
                            }
                            else if (diagram is NestedDiagram)
                            {
                                // In the while loop's nested diagram the chain restarts at the
                                // loop index block.
                                diagram.WireWithin(((diagram.Parent as ConfigurableWhileLoop).BuiltInMethodLoopIndex).SequenceOutTerminal, node.SequenceInTerminal);
                            }
                        }
                        else
                        {
                            // An unconnected start block is simply removed.
                            constNode.Delete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills one case diagram with zone logic: read the zone variable, compare it with the zone
        /// number and store that number. It returns the not-equal result as the is-new flag and the
        /// zone number's value output. Trace for zone 2: a stored value of 1 gives 1 != 2 true, so
        /// the zone is new and 2 is stored.
        /// </summary>
        private Tuple<NodeTerminal, NodeTerminal> CreateFourBlockZoneLogic(ConfigurableCaseStructure caseStructure, string casePattern, int index, string variableName)
        {
            // Scripting the output terminals of this diagram
            var disableSensor = GetCaseDiagram(caseStructure, casePattern);

            var zoneConstant = CreateBlockOnDiagram("Variable", "ReadNumeric", disableSensor);
            X3ScriptingSupport.SetTerminalConfiguredValue(zoneConstant, "name", variableName);

            var zoneValue = CreateBlockOnDiagram("Constant", "Numeric", disableSensor);
            X3ScriptingSupport.SetTerminalConfiguredValue(zoneValue, "valueIn", index.ToString(CultureInfo.InvariantCulture));

            var compareNotEquals = CreateBlockOnDiagram("Compare", "NotEqual", disableSensor);
            var setZoneConstant = CreateBlockOnDiagram("Variable", "WriteNumeric", disableSensor);
            X3ScriptingSupport.SetTerminalConfiguredValue(setZoneConstant, "name", variableName);

            // Sequence order read, constant, compare, write ensures the comparison uses the value
            // stored before this write.
            disableSensor.WireWithin(((ConfigurableCaseDiagram)disableSensor).LeftSequenceNode.SequenceTerminal, zoneConstant.SequenceInTerminal);
            disableSensor.WireWithin(zoneConstant.SequenceOutTerminal, zoneValue.SequenceInTerminal);
            disableSensor.WireWithin(zoneValue.SequenceOutTerminal, compareNotEquals.SequenceInTerminal);
            disableSensor.WireWithin(compareNotEquals.SequenceOutTerminal, setZoneConstant.SequenceInTerminal);

            disableSensor.WireWithin(GetNodeTerminal(zoneConstant, "valueOut"), GetNodeTerminal(compareNotEquals, "x"));
            disableSensor.WireWithin(GetNodeTerminal(zoneValue, "valueOut"), GetNodeTerminal(compareNotEquals, "y"));
            disableSensor.WireWithin(GetNodeTerminal(zoneValue, "valueOut"), GetNodeTerminal(setZoneConstant, "valueIn"));

            return new Tuple<NodeTerminal, NodeTerminal>(GetNodeTerminal(compareNotEquals, "Result"), GetNodeTerminal(zoneValue, "valueOut"));
        }

        /// <summary>
        /// Returns the program of the first dependency whose name matches exactly under ordinal
        /// comparison, or null when none matches.
        /// </summary>
        private VirtualInstrument GetGraphProgrammingVI(string name)
        {
            var vi = _graphProgramVIs.Where(t => t.Name.ToString().Equals(name, StringComparison.Ordinal)).FirstOrDefault();
            if (vi != null)
            {
                return vi.VirtualInstrument;
            }

            return null;
        }

        /// <summary>
        /// Single throws unless exactly one terminal has the given name.
        /// </summary>
        private NodeTerminal GetNodeTerminal(ConfigurableMethodCall node, string terminalName)
        {
            return node.NodeTerminals.Where(t => t.Name == terminalName).Single();
        }

        /// <summary>
        /// Single requires the block to have exactly one output terminal.
        /// </summary>
        private static NodeTerminal GetOutputTerminal(ConfigurableMethodCall node)
        {
            return node.ConfigurableMethodTerminals.Where(t => t.Direction == Direction.Output).Single();
        }

        /// <summary>
        /// Finds the nested diagram whose case pattern equals the given text, such as "2".
        /// </summary>
        private static NestedDiagram GetZoneDiagram(ConfigurableCaseStructure structure, string caseName)
        {
            return structure.NestedDiagrams.Where(t => ((CaseDiagram)t).Pattern == caseName).Single();
        }

        /// <summary>
        /// Single throws unless exactly one block has both the group name and the mode.
        /// </summary>
        private BlockDefinition GetBlockDefinition(string polyGroupName, string mode)
        {
            return BlockCollectionModel.Blocks.Where(t => t.PolyGroupName == polyGroupName && t.Mode == mode).Single();
        }

        /// <summary>
        /// Looks up the block definition like GetBlockDefinition and scripts it onto the given
        /// diagram.
        /// </summary>
        private ConfigurableMethodCall CreateBlockOnDiagram(string polyGroupName, string mode, Diagram diagram)
        {
            var definition = BlockCollectionModel.Blocks.Where(t => t.PolyGroupName == polyGroupName && t.Mode == mode).Single();

            return X3ScriptingSupport.ScriptBlock(definition, diagram);
        }

        /// <summary>
        /// Appends a write of -1 to the named variable at the end of the setup case's True diagram,
        /// so the sensor's zone resets before the loop starts.
        /// </summary>
        private ConfigurableMethodCall CreateAndConfigureVariableBlock(string variableName)
        {
            var trueCaseDiagram = GetCaseDiagram(_globalVariableCaseStructure, "True");
            // The tail is the one method call whose sequence-out is unconnected; SingleOrDefault
            // throws if there are two.
            var possibleNodeUnderStartBlock = (ConfigurableMethodCall)(trueCaseDiagram.Nodes.Where(t =>
            {
                var node = t as ConfigurableMethodCall;
                if (node != null)
                {
                    if (!node.SequenceOutTerminal.Connected)
                    {
                        return true;
                    }
                }
                return false;
            }).SingleOrDefault());

            var variableBlock = CreateBlockOnDiagram("Variable", "WriteNumeric", trueCaseDiagram);
            X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(variableBlock, "name", variableName);
            X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(variableBlock, "valueIn", Convert.ToSingle(-1));

            // The first call finds an empty diagram and starts at the left sequence node; later
            // calls chain after the previous reset, so three sensors give three resets in a row.
            if (possibleNodeUnderStartBlock == null)
            {
                trueCaseDiagram.WireWithin(((ConfigurableCaseDiagram)trueCaseDiagram).LeftSequenceNode.SequenceTerminal, variableBlock.SequenceInTerminal);
            }
            else
            {
                trueCaseDiagram.WireWithin(possibleNodeUnderStartBlock.SequenceOutTerminal, variableBlock.SequenceInTerminal);
            }
            return variableBlock;
        }

        /// <summary>
        /// Creates a greater-than block with its "y" set to the threshold as invariant text, so 2.5
        /// becomes "2.5" regardless of the current culture.
        /// </summary>
        private ConfigurableMethodCall CreateAndConfigureCompareGreaterThanBlock(Diagram diagram, double compareValue)
        {
            var greaterThanBlock = CreateBlockOnDiagram("Compare", "GreaterThan", diagram);
            X3ScriptingSupport.SetTerminalConfiguredValue(greaterThanBlock, "y", compareValue.ToString(CultureInfo.InvariantCulture));
            return greaterThanBlock;
        }

        /// <summary>
        /// Finds a case's diagram by pattern such as "True" or "False"; Single throws when none or
        /// several match.
        /// </summary>
        private CaseDiagram GetCaseDiagram(ConfigurableCaseStructure caseStructure, string caseName)
        {
            return caseStructure.NestedDiagrams.Where(t => ((CaseDiagram)t).Pattern == caseName).Single() as CaseDiagram;
        }

        /// <summary>
        /// Finds a border node of the case structure owning caseDiagram and returns that node's
        /// terminal on caseDiagram. The output kinds look in the sibling True diagram for a border
        /// terminal whose wire touches a call with the matching file name; the input kind returns
        /// the first unwired terminal on the False diagram. Null means no border node matched.
        /// </summary>
        private BorderNodeTerminal GetBorderNodeTerminal(CaseDiagram caseDiagram, BorderNodeType borderNodeType)
        {
            var caseStructure = caseDiagram.Parent as CaseStructure;
            CaseDiagram findDiagram;
            string node = string.Empty;
            switch (borderNodeType)
            {
                case BorderNodeType.IsNewZoneTerminalOut:
                    findDiagram = GetCaseDiagram(caseStructure as ConfigurableCaseStructure, "True");
                    node = "Comparison_NotEqual.vix";
                    break;
                case BorderNodeType.ZoneValueTerminalOut:
                    findDiagram = GetCaseDiagram(caseStructure as ConfigurableCaseStructure, "True");
                    node = "GlobalConstSingle";
                    break;
                case BorderNodeType.SensorTerminalIn:
                    findDiagram = GetCaseDiagram(caseStructure as ConfigurableCaseStructure, "False");
                    break;
                default:
                    return null;
            }

            // Each border node has one terminal per case diagram; only those on findDiagram are
            // examined.
            foreach (var borderNode in caseStructure.BorderNodes)
            {
                foreach (var borderNodeTerminal in borderNode.WireableTerminals)
                {
                    if (borderNodeTerminal.Diagram == findDiagram)
                    {
                        if (borderNodeType == BorderNodeType.SensorTerminalIn)
                        {
                            // Terminals that already carry a wire are skipped, so the first free
                            // one is returned.
                            if (borderNodeTerminal.ConnectedWireTerminal != null)
                                continue;

                            var wireableTerminals = borderNode.WireableTerminals.Where(t => t.Diagram == caseDiagram);
                            return wireableTerminals.Single() as BorderNodeTerminal;
                        }

                        // Checks every element on the wire from this terminal for a method call
                        // with the file name chosen above.
                        foreach (var wireable in borderNodeTerminal.ConnectedWireTerminal.Wire.ConnectedWireables)
                        {
                            var method = wireable as ConfigurableMethodCall;
                            if (method != null && method.FileName == node)
                            {
                                var wireableTerminals = borderNode.WireableTerminals.Where(t => t.Diagram == caseDiagram);
                                return wireableTerminals.Single() as BorderNodeTerminal;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a "Variable" block in the given mode and names it with the fixed global array
        /// name, so the initial write and the read inside the loop refer to the same array.
        /// </summary>
        private ConfigurableMethodCall CreateAndConfigureGlobalVariableDataArrayBlock(string mode, Diagram diagram)
		{
			// Create the block.
			var valueRetrievalBlock = CreateBlockOnDiagram("Variable", mode, diagram);
			
			// Configure the block
			X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(valueRetrievalBlock, "name", GlobalVariableArrayName);

			return valueRetrievalBlock;
		}

	    /// <summary>
	    /// Creates a numeric read-at-index block whose "Index" terminal is set to the given
	    /// position in the global array.
	    /// </summary>
	    private ConfigurableMethodCall CreateAndConfigureReadArrayAtIndexBlock(float index, Diagram diagram)
	    {
            // Create the block.
            var readArrayBlock = CreateBlockOnDiagram("ArrayOperations", "ReadAtIndex_Numeric", diagram);

            // Configure the block
            X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(readArrayBlock, "Index", index);

            return readArrayBlock;
        }

        /// <summary>
        /// Creates a numeric array constant holding the given values, used for the initial NaN
        /// array.
        /// </summary>
        private ConfigurableMethodCall CreateAndConfigureArrayConstantBlock(float[] values, Diagram diagram)
        {
            // Create the block.
            var constantBlock = CreateBlockOnDiagram("Constant", "NumericArray", diagram);

            // Configure the block
            X3ScriptingSupport.SetTerminalInMemoryConfiguredValue(constantBlock, "valueIn", values);

            return constantBlock;
		}

		#endregion
	}
}
