/*
 * Supplies a fixed table that maps numeric control types to a dotted name string, with one string
 * shared by every numeric variant of the same control family, and publishes it through a MEF
 * export under the IRegisterAdaptableControls contract. The table is built lazily: GetRegistry
 * calls GenerateRegistryIfNeeded, which fills the private dictionary on first use and leaves it
 * untouched afterwards, then returns that same dictionary as a sequence of pairs. Ten families are
 * listed. Eight of them cover double, single and the eight signed and unsigned integer widths,
 * while the radix text box and bit switch families cover only the integer widths, for 96 entries
 * in total.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Registers numerics for adaptability.
    /// </summary>
    [Export(typeof(IRegisterAdaptableControls))]
    public class NumericAdaptableControlsRegistrar : IRegisterAdaptableControls
    {
        /// <summary>
        /// Null until the first GetRegistry call. After GenerateRegistryIfNeeded runs, it holds
        /// every entry and is never reassigned, so later calls return the same instance. Each key
        /// is a distinct control type, while values repeat, one string per family.
        /// </summary>
        private Dictionary<Type, string> _registry;

        /// <summary>
        /// Builds the whole table in a single pass behind the null check, so repeated calls cost
        /// only that comparison. GetRegistry is its only caller, which keeps the lazy construction
        /// out of sight of code that uses the interface.
        /// </summary>
        private void GenerateRegistryIfNeeded()
        {
            // A non-null field means the table is already complete, because this block is the only
            // code that assigns or fills it.
            if (_registry == null)
            {
                // Entries are set through the indexer rather than Add, so a repeated key would
                // silently replace the earlier value instead of throwing. Keep each type on
                // exactly one line so that no mapping is lost unnoticed.
                _registry = new Dictionary<Type, string>();

                // Tank
                _registry[typeof(DoubleTank)] = "NationalInstruments.Controls.Tank";
                // Every type in a family maps to the identical string. For example, SingleTank and
                // UInt8Tank both yield the Tank name, so a lookup by any numeric variant resolves
                // to the same family whatever its data type.
                _registry[typeof(SingleTank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(Int64Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(Int32Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(Int16Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(Int8Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(UInt64Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(UInt32Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(UInt16Tank)] = "NationalInstruments.Controls.Tank";
                _registry[typeof(UInt8Tank)] = "NationalInstruments.Controls.Tank";

                // Glass tank;
                _registry[typeof(DoubleGlassTank)] = "NationalInstruments.Controls.GlassTank";
                // Each family lists its variants in the same order: Double, Single, then signed
                // widths from 64 down to 8, then unsigned widths from 64 down to 8. Keeping that
                // order makes a missing width easy to spot when a family is added or edited.
                _registry[typeof(SingleGlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(Int64GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(Int32GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(Int16GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(Int8GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(UInt64GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(UInt32GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(UInt16GlassTank)] = "NationalInstruments.Controls.GlassTank";
                _registry[typeof(UInt8GlassTank)] = "NationalInstruments.Controls.GlassTank";

                // Slider
                _registry[typeof(DoubleSlider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(SingleSlider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(Int64Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(Int32Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(Int16Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(Int8Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(UInt64Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(UInt32Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(UInt16Slider)] = "NationalInstruments.Controls.Slider";
                _registry[typeof(UInt8Slider)] = "NationalInstruments.Controls.Slider";

                // Gauge
                _registry[typeof(DoubleGauge)] = "NationalInstruments.Controls.Gauge";
                // Gauge types get their own string here, separate from the QuarterGauge family
                // further down, even though both family names mention a gauge.
                _registry[typeof(SingleGauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(Int64Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(Int32Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(Int16Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(Int8Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(UInt64Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(UInt32Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(UInt16Gauge)] = "NationalInstruments.Controls.Gauge";
                _registry[typeof(UInt8Gauge)] = "NationalInstruments.Controls.Gauge";

                // Knob
                _registry[typeof(DoubleKnob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(SingleKnob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(Int64Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(Int32Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(Int16Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(Int8Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(UInt64Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(UInt32Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(UInt16Knob)] = "NationalInstruments.Controls.Knob";
                _registry[typeof(UInt8Knob)] = "NationalInstruments.Controls.Knob";

                // Meter
                _registry[typeof(DoubleMeter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(SingleMeter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(Int64Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(Int32Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(Int16Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(Int8Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(UInt64Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(UInt32Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(UInt16Meter)] = "NationalInstruments.Controls.Meter";
                _registry[typeof(UInt8Meter)] = "NationalInstruments.Controls.Meter";

                // QuarterGauge
                _registry[typeof(DoubleQuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                // QuarterGauge keys map to a string distinct from the Gauge family, so quarter and
                // full gauge types resolve to different family names.
                _registry[typeof(SingleQuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(Int64QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(Int32QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(Int16QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(Int8QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(UInt64QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(UInt32QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(UInt16QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";
                _registry[typeof(UInt8QuarterGauge)] = "NationalInstruments.Controls.QuarterGauge";

                // NumericTextBox
                _registry[typeof(DoubleNumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                // Unlike the radix family that follows, this text box family includes the Double
                // and Single variants, giving the full ten entries.
                _registry[typeof(SingleNumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(Int64NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(Int32NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(Int16NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(Int8NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(UInt64NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(UInt32NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(UInt16NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";
                _registry[typeof(UInt8NumericTextBox)] = "NationalInstruments.Controls.NumericTextBox";

                // RadixNumericTextBox
                _registry[typeof(Int64RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                // There are no Double or Single keys in this family, so it contributes eight
                // entries rather than ten.
                _registry[typeof(Int32RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(Int16RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(Int8RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(UInt64RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(UInt32RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(UInt16RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";
                _registry[typeof(UInt8RadixNumericTextBox)] = "NationalInstruments.Controls.RadixNumericTextBox";

                // BitSwitchNumeric
                _registry[typeof(Int64BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                // This family's string carries an extra Booleans segment, although its keys are
                // still integer-typed numeric variants. Like the radix text box family, it lists
                // only the eight integer widths.
                _registry[typeof(Int32BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(Int16BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(Int8BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(UInt64BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(UInt32BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(UInt16BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
                _registry[typeof(UInt8BitSwitchNumeric)] =
                    "NationalInstruments.Controls.Booleans.BitSwitchNumeric";
            }
        }

        /// <summary>
        /// Gets the registry.
        /// </summary>
        public IEnumerable<KeyValuePair<Type, string>> GetRegistry()
        {
            // Ensures the table exists before returning it, so the first caller triggers
            // construction and later callers get the cached table.
            GenerateRegistryIfNeeded();
            // The dictionary itself is returned, typed as a sequence of pairs. Enumeration order
            // follows Dictionary, which does not promise insertion order, so consumers should not
            // rely on the order of families or widths.
            return _registry;
        }
    }
}
