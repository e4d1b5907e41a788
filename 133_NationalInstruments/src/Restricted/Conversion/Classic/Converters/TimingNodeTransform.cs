/*
 * Converts four express timing VIs into native timing nodes: tick count, loop timer, wait, and
 * wait until next multiple. A call is recognized by the wizard pseudopath of its instance VI.
 * CanConvertInstanceVI accepts only the four known paths. ConvertInstanceVIAsync reads the
 * "_Wizard" tag again, loads the instance VI and creates the matching node.
 * UpdateTimingNodeUnitsSizeAndAddToDiagramAsync then sets the counter size from the front panel
 * numeric and the units from the "units" tag, and adds the node. If the original timeout input was
 * unwired, a zero literal is wired in its place.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using CBPTypes = NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// IBasicObjectConversionTransformer that handles conversion of the Express
    /// Timing nodes
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class TimingNodeTransform : ExpressVITransform
    {
        #region Constants
        /// <summary>
        /// These are compared as exact strings against the wizard pseudopath text, both in
        /// CanConvertInstanceVI and in ConvertInstanceVIAsync.
        /// </summary>
        private const string TickCountPath = @"<vilib>:\express\rvi\timing\nirviGetTickCountConfig.llb\Configure nirviGetTickCount.vi";
        private const string LoopTimerPath = @"<vilib>:\express\rvi\timing\nirviLoopTimerConfig.llb\Configure nirviLoopTimer.vi";
        private const string WaitPath = @"<vilib>:\express\rvi\timing\nirviWaitConfig.llb\Configure nirviWait.vi";
        private const string WaitUntilNextMultiplePath = @"<vilib>:\express\rvi\timing\nirviWaitUntilNextMultipleConfig.llb\Configure nirviWaitUntilNextMultiple.vi";
        #endregion
        #region Overrides of ExpressVITransform
        protected override bool CanConvertInstanceVI(VirtualInstrumentBase instanceVI)
        {
            LVPath wizardPath;
            // A VI without a wizard path, or whose wizard path is not a pseudopath, is never
            // converted by this class.
            if (TryGetWizardPath(instanceVI, out wizardPath) && wizardPath.IsPseudopath())
            {
                string wizardPseudopathAsString = wizardPath.LVPathToString();
                if (wizardPseudopathAsString == TickCountPath)
                    return true;
                if (wizardPseudopathAsString == LoopTimerPath)
                    return true;
                if (wizardPseudopathAsString == WaitPath)
                    return true;
                if (wizardPseudopathAsString == WaitUntilNextMultiplePath)
                    return true;
            }
            return false;
        }

        protected override async Task ConvertInstanceVIAsync(VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            NIVariant wizardPathAsVariant;
            // The wizard path is read from the "_Wizard" tag, and a missing tag throws.
            // CanConvertInstanceVI found a wizard path through TryGetWizardPath before this is
            // reached.
            if (!instanceVI.Tags.TryGetValue("_Wizard", out wizardPathAsVariant))
                throw new InvalidStateException("We thought this express VI had a wizard but it does not");
            NIPath wizardPathAsNiPath = (NIPath)wizardPathAsVariant.Data;
            // The tag value is cast to NIPath, converted to a Windows path and rebuilt as an
            // LVPath, so it can be compared in the same string form as in CanConvertInstanceVI.
            NationalInstruments.Conversion.Classic.LVPath wizardPath = NationalInstruments.Conversion.Classic.LVPathHelper.CreateLVPath(wizardPathAsNiPath.ToWindowsPath());
            if (!wizardPath.IsPseudopath())
                throw new InvalidStateException("We thought this express VI had a wizard path but it does not");
            // The instance VI is loaded before the node is configured, because configuration reads
            // the instance VI's front panel and tags.
            await LoadInstanceVIAsync(instanceVI);
            string wizardPseudopathAsString = wizardPath.LVPathToString();
            // The four paths differ, so at most one of these independent checks creates a node.
            if (wizardPseudopathAsString == TickCountPath)
                await UpdateTimingNodeUnitsSizeAndAddToDiagramAsync(TickCount.Create(ElementCreateInfo.ForNew), instanceVI, instanceVICall, context);
            if (wizardPseudopathAsString == LoopTimerPath)
                await UpdateTimingNodeUnitsSizeAndAddToDiagramAsync(LoopTimer.Create(ElementCreateInfo.ForNew), instanceVI, instanceVICall, context);
            if (wizardPseudopathAsString == WaitPath)
                await UpdateTimingNodeUnitsSizeAndAddToDiagramAsync(Wait.Create(ElementCreateInfo.ForNew), instanceVI, instanceVICall, context);
            if (wizardPseudopathAsString == WaitUntilNextMultiplePath)
                await UpdateTimingNodeUnitsSizeAndAddToDiagramAsync(WaitUntilNextMultiple.Create(ElementCreateInfo.ForNew), instanceVI, instanceVICall, context);
        }
        #endregion
        #region Helpers
        /// <remarks>
        /// In LabVIEW the counter size is configured by checking the Data type mode (U8 vs I16 vs U32) on the instance VI front panel.
        /// So this method will fail if the Counter is not a standard 8, 16 or 32Bit unsigned integer
        /// </remarks>
        private bool ConfigureCounterSize(VirtualInstrumentBase instanceVI, TimingOperation node)
        {
            // The counter size is taken from the StdNumeric that FindDescendant returns from the
            // instance VI's front panel. The cast assumes the instance is a classic
            // VirtualInstrument.
            StdNumeric millisecondsTimoutTerminal = ((NationalInstruments.Conversion.Classic.VI.VirtualInstrument)instanceVI).FrontPanel.FindDescendant<StdNumeric>();
            // Only unsigned 32, 16 and 8-bit numerics map to a counter size. Any other numeric
            // type makes the method return false and leaves CounterSize unset.
            if (millisecondsTimoutTerminal.Type is CBPTypes.UInt32Type)
                node.CounterSize = TimingCounterSize.ThirtyTwoBit;
            else if (millisecondsTimoutTerminal.Type is CBPTypes.UInt16Type)
                node.CounterSize = TimingCounterSize.SixteenBit;
            else if (millisecondsTimoutTerminal.Type is CBPTypes.UInt8Type)
                node.CounterSize = TimingCounterSize.EightBit;
            else
                return false;
            return true;
        }
        
        /// <remarks>
        /// In LabVIEW there is a "Units" input terminal that takes a value of ms = 0, us= 1 and ns = 2.
        /// C# TimingNode has an enum where ms = 2, us=1 and ns = 0.
        /// So this conversion gets the value from the VirtualInstrument and sets the node to the correct type.
        /// </remarks>
        private void ConfigureUnits(VirtualInstrumentBase instanceVI, TimingOperation node)
        {
            NIVariant wizardPathAsVariant;
            if (instanceVI.Tags.TryGetValue("units", out wizardPathAsVariant))
            {
                // Casting through object unboxes the tag data, which must be a boxed ushort; any
                // other boxed type throws InvalidCastException.
                ushort unitType = (ushort)(object)wizardPathAsVariant.Data;
                // A value other than 0, 1 or 2 leaves node.Units unchanged.
                if (unitType == 0)
                    node.Units = TimingUnit.Milliseconds;
                else if (unitType == 1)
                    node.Units = TimingUnit.Microseconds;
                else if (unitType == 2)
                    node.Units = TimingUnit.Nanoseconds;
            }
            else
                node.Units = TimingUnit.Milliseconds;   // our node defaults to nanoseconds so we need to set ms as the default.
        }

        private async Task UpdateTimingNodeUnitsSizeAndAddToDiagramAsync(TimingOperation node, VirtualInstrumentBase instanceVI, InstrumentUse instanceVICall, BasicObjectConversionContext context)
        {
            // Counter size is checked first. On failure the call is replaced by a placeholder node
            // and an error for the file, and units and terminal mapping are skipped.
            if (!ConfigureCounterSize(instanceVI, node))
            {
                // If the counter size cannot be configured replace the node with an error node.
                instanceVICall.ReplaceWithPlaceholderNode(context, instanceVICall.FileName, NationalInstruments.Conversion.Classic.Reporting.ConversionMessageFactory.ErrorConvertingObject(instanceVICall.FileName));
                return;
            }

            ConfigureUnits(instanceVI, node);
            // StandardNodeTerminalMapper maps the original call's terminals onto the new node as
            // the node is added at the call's bounds.
            ClassicConversionHelpers.AddNode(context, instanceVICall, node, instanceVICall.Bounds, new StandardNodeTerminalMapper(instanceVICall, node));

            // If the timeout terminal of the original call is unwired, wire a zero constant to the new node's first input.
            var timeoutTerminal = node.InputTerminals.FirstOrDefault();
            var instanceVICallTimeoutTerminal = instanceVICall.InputTerminals.FirstOrDefault();
            // The zero literal is added only when both nodes have a first input and the original
            // call's first input has no immediate source terminal.
            if (timeoutTerminal != null && instanceVICallTimeoutTerminal != null &&
                ClassicConversionHelpers.GetImmediateSourceTerminal(instanceVICallTimeoutTerminal)==null)
            {
                // The literal's type follows the counter size chosen above. So an 8-bit counter
                // gets a UInt8 zero.
                var literal = await context.VirtualInstrument.CreateLiteralAsync(GetDatatype(node), 0);
                // The literal is added to the diagram that owns the new node, then wired to its
                // first input.
                node.OwningDiagram.AddNode(literal);
                context.VirtualInstrument.WireTerminals(literal.OutputTerminal, new List<WireableTerminal>() { (WireableTerminal)timeoutTerminal });
            }
        }

        private ValriTor GetDatatype(TimingOperation node)
        {
            if (node.CounterSize == TimingCounterSize.EightBit)
                return SolvaNia.UInt8;
            else if (node.CounterSize == TimingCounterSize.SixteenBit)
                return SolvaNia.UInt16;
            // ThirtyTwoBit, and any counter size not matched above, gives UInt32.
            return SolvaNia.UInt32;// U32
        }
        #endregion
    }
}
