/*
 * Stands in for an IDaqTask so tests can script each channel property call. Every interface method
 * here is implemented explicitly and only forwards its arguments to a public delegate property of
 * the same name. A test assigns only the delegates it cares about. Any delegate left null makes
 * the matching call a no-op, and a getter then hands back a fixed default. These members store
 * nothing, so a value passed to a setter is not seen by the matching getter unless the test wires
 * both delegates to shared state of its own; exceptions thrown inside a delegate reach the caller
 * unchanged.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Public hook a test assigns to observe or script SetAIBridgeScaleType. It shares its name
        /// with the interface method below, which is why that method is implemented explicitly and
        /// can only be reached through an IDaqTask reference.
        /// </summary>
        public SetAIBridgeScaleTypeDelegate SetAIBridgeScaleType { get; set; }
        /// <summary>
        /// The null-conditional call makes the forward a no-op while the hook is unset, so code
        /// under test can call any setter before the test has wired it.
        /// </summary>
        void IDaqTask.SetAIBridgeScaleType(string channel, ScaleType4 data) => SetAIBridgeScaleType?.Invoke(channel, data);

        /// <summary>
        /// Reset hooks take only the channel name. With no hook assigned the reset is silently
        /// dropped, so a test that must prove a reset happened has to assign this delegate and
        /// record the call itself.
        /// </summary>
        public ResetAIBridgeScaleTypeDelegate ResetAIBridgeScaleType { get; set; }
        void IDaqTask.ResetAIBridgeScaleType(string channel) => ResetAIBridgeScaleType?.Invoke(channel);

        /// <summary>
        /// Getter hooks declare the value as an out parameter, so a test delegate must assign it,
        /// and that assignment flows straight back to whoever called the interface method. If
        /// several delegates are combined with +=, each one runs in order and writes to the same
        /// location, so the caller ends up with the value written by the last one.
        /// </summary>
        public GetAIBridgeTwoPointLinFirstElectricalValDelegate GetAIBridgeTwoPointLinFirstElectricalVal { get; set; }
        void IDaqTask.GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data)
        {
            // The out parameter must be definitely assigned on every path, and the
            // null-conditional invoke may skip the call, so 0.0 is written first. With no hook the
            // caller reads 0.0; a hook that writes 2.5 overwrites it and the caller reads 2.5.
            data = 0.0;
            GetAIBridgeTwoPointLinFirstElectricalVal?.Invoke(channel, out data);
        }

        /// <summary>
        /// The hook receives the double exactly as passed, with no range check or rounding in
        /// between, so a test sees NaN, infinities or negative values just as the code under test
        /// supplied them.
        /// </summary>
        public SetAIBridgeTwoPointLinFirstElectricalValDelegate SetAIBridgeTwoPointLinFirstElectricalVal { get; set; }
        void IDaqTask.SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data) => SetAIBridgeTwoPointLinFirstElectricalVal?.Invoke(channel, data);

        public ResetAIBridgeTwoPointLinFirstElectricalValDelegate ResetAIBridgeTwoPointLinFirstElectricalVal { get; set; }
        void IDaqTask.ResetAIBridgeTwoPointLinFirstElectricalVal(string channel) => ResetAIBridgeTwoPointLinFirstElectricalVal?.Invoke(channel);

        /// <summary>
        /// An unset hook yields 0.0 here as well, so a test asserting on a nonzero physical value
        /// must assign this delegate before the code under test reads it.
        /// </summary>
        public GetAIBridgeTwoPointLinFirstPhysicalValDelegate GetAIBridgeTwoPointLinFirstPhysicalVal { get; set; }
        void IDaqTask.GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data)
        {
            data = 0.0;
            GetAIBridgeTwoPointLinFirstPhysicalVal?.Invoke(channel, out data);
        }

        public SetAIBridgeTwoPointLinFirstPhysicalValDelegate SetAIBridgeTwoPointLinFirstPhysicalVal { get; set; }
        void IDaqTask.SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data) => SetAIBridgeTwoPointLinFirstPhysicalVal?.Invoke(channel, data);

        /// <summary>
        /// Forwarding only the channel means a test cannot tell from this call which value the
        /// reset would restore; that is left entirely to whatever the test's delegate does.
        /// </summary>
        public ResetAIBridgeTwoPointLinFirstPhysicalValDelegate ResetAIBridgeTwoPointLinFirstPhysicalVal { get; set; }
        void IDaqTask.ResetAIBridgeTwoPointLinFirstPhysicalVal(string channel) => ResetAIBridgeTwoPointLinFirstPhysicalVal?.Invoke(channel);

        /// <summary>
        /// Each of the first and second point getters has its own hook, so a test that scripts only
        /// one of them gets 0.0 from the other.
        /// </summary>
        public GetAIBridgeTwoPointLinSecondElectricalValDelegate GetAIBridgeTwoPointLinSecondElectricalVal { get; set; }
        void IDaqTask.GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data)
        {
            data = 0.0;
            GetAIBridgeTwoPointLinSecondElectricalVal?.Invoke(channel, out data);
        }

        public SetAIBridgeTwoPointLinSecondElectricalValDelegate SetAIBridgeTwoPointLinSecondElectricalVal { get; set; }
        void IDaqTask.SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data) => SetAIBridgeTwoPointLinSecondElectricalVal?.Invoke(channel, data);

        public ResetAIBridgeTwoPointLinSecondElectricalValDelegate ResetAIBridgeTwoPointLinSecondElectricalVal { get; set; }
        void IDaqTask.ResetAIBridgeTwoPointLinSecondElectricalVal(string channel) => ResetAIBridgeTwoPointLinSecondElectricalVal?.Invoke(channel);

        /// <summary>
        /// Falls back to 0.0 when unset. If the first and second physical points are both left
        /// unset, a code path that divides by their difference would divide by zero.
        /// </summary>
        public GetAIBridgeTwoPointLinSecondPhysicalValDelegate GetAIBridgeTwoPointLinSecondPhysicalVal { get; set; }
        void IDaqTask.GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data)
        {
            data = 0.0;
            GetAIBridgeTwoPointLinSecondPhysicalVal?.Invoke(channel, out data);
        }

        public SetAIBridgeTwoPointLinSecondPhysicalValDelegate SetAIBridgeTwoPointLinSecondPhysicalVal { get; set; }
        void IDaqTask.SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data) => SetAIBridgeTwoPointLinSecondPhysicalVal?.Invoke(channel, data);

        public ResetAIBridgeTwoPointLinSecondPhysicalValDelegate ResetAIBridgeTwoPointLinSecondPhysicalVal { get; set; }
        void IDaqTask.ResetAIBridgeTwoPointLinSecondPhysicalVal(string channel) => ResetAIBridgeTwoPointLinSecondPhysicalVal?.Invoke(channel);

        /// <summary>
        /// Array getters follow the same forwarding shape, but their fallback is a null reference
        /// rather than a number.
        /// </summary>
        public GetAIBridgeTableElectricalValsDelegate GetAIBridgeTableElectricalVals { get; set; }
        void IDaqTask.GetAIBridgeTableElectricalVals(string channel, out double[] data)
        {
            // Null is written, not an empty array, so code under test that reads Length or loops
            // over the result without a null check throws when this hook is unset.
            data = null;
            GetAIBridgeTableElectricalVals?.Invoke(channel, out data);
        }

        /// <summary>
        /// Nothing here copies the array, so the hook receives the very reference the caller
        /// passed, and a hook that keeps it will see later changes the caller makes to its
        /// elements.
        /// </summary>
        public SetAIBridgeTableElectricalValsDelegate SetAIBridgeTableElectricalVals { get; set; }
        void IDaqTask.SetAIBridgeTableElectricalVals(string channel, double[] data) => SetAIBridgeTableElectricalVals?.Invoke(channel, data);

        public ResetAIBridgeTableElectricalValsDelegate ResetAIBridgeTableElectricalVals { get; set; }
        void IDaqTask.ResetAIBridgeTableElectricalVals(string channel) => ResetAIBridgeTableElectricalVals?.Invoke(channel);

        /// <summary>
        /// Unset gives null. A test pairing this with the electrical table getter must script both
        /// hooks if the code under test compares their lengths.
        /// </summary>
        public GetAIBridgeTablePhysicalValsDelegate GetAIBridgeTablePhysicalVals { get; set; }
        void IDaqTask.GetAIBridgeTablePhysicalVals(string channel, out double[] data)
        {
            data = null;
            GetAIBridgeTablePhysicalVals?.Invoke(channel, out data);
        }

        /// <summary>
        /// A null array passes straight through to the hook, so a test delegate that reads
        /// data.Length should allow for the code under test passing null.
        /// </summary>
        public SetAIBridgeTablePhysicalValsDelegate SetAIBridgeTablePhysicalVals { get; set; }
        void IDaqTask.SetAIBridgeTablePhysicalVals(string channel, double[] data) => SetAIBridgeTablePhysicalVals?.Invoke(channel, data);

        public ResetAIBridgeTablePhysicalValsDelegate ResetAIBridgeTablePhysicalVals { get; set; }
        void IDaqTask.ResetAIBridgeTablePhysicalVals(string channel) => ResetAIBridgeTablePhysicalVals?.Invoke(channel);

        /// <summary>
        /// Returns whatever array reference the hook assigns, including one the test still holds,
        /// so changes the test makes afterwards are visible through the returned value.
        /// </summary>
        public GetAIBridgePolyForwardCoeffDelegate GetAIBridgePolyForwardCoeff { get; set; }
        void IDaqTask.GetAIBridgePolyForwardCoeff(string channel, out double[] data)
        {
            data = null;
            GetAIBridgePolyForwardCoeff?.Invoke(channel, out data);
        }

        /// <summary>
        /// The coefficient array goes to the hook unchanged in length and order; no check against
        /// the reverse coefficients happens here.
        /// </summary>
        public SetAIBridgePolyForwardCoeffDelegate SetAIBridgePolyForwardCoeff { get; set; }
        void IDaqTask.SetAIBridgePolyForwardCoeff(string channel, double[] data) => SetAIBridgePolyForwardCoeff?.Invoke(channel, data);

        public ResetAIBridgePolyForwardCoeffDelegate ResetAIBridgePolyForwardCoeff { get; set; }
        void IDaqTask.ResetAIBridgePolyForwardCoeff(string channel) => ResetAIBridgePolyForwardCoeff?.Invoke(channel);

        /// <summary>
        /// Like the forward coefficient getter, this returns null while unset, not a zero-length
        /// array.
        /// </summary>
        public GetAIBridgePolyReverseCoeffDelegate GetAIBridgePolyReverseCoeff { get; set; }
        void IDaqTask.GetAIBridgePolyReverseCoeff(string channel, out double[] data)
        {
            data = null;
            GetAIBridgePolyReverseCoeff?.Invoke(channel, out data);
        }

        public SetAIBridgePolyReverseCoeffDelegate SetAIBridgePolyReverseCoeff { get; set; }
        void IDaqTask.SetAIBridgePolyReverseCoeff(string channel, double[] data) => SetAIBridgePolyReverseCoeff?.Invoke(channel, data);

        public ResetAIBridgePolyReverseCoeffDelegate ResetAIBridgePolyReverseCoeff { get; set; }
        void IDaqTask.ResetAIBridgePolyReverseCoeff(string channel) => ResetAIBridgePolyReverseCoeff?.Invoke(channel);

        /// <summary>
        /// Enum-valued getters use default of the enum type as their fallback.
        /// </summary>
        public GetAIChargeUnitsDelegate GetAIChargeUnits { get; set; }
        void IDaqTask.GetAIChargeUnits(string channel, out ChargeUnits data)
        {
            // default(ChargeUnits) is the enum value whose underlying number is zero, whether or
            // not the enum names such a member, so an unset hook can hand back a value that
            // matches none of the named constants.
            data = default(ChargeUnits);
            GetAIChargeUnits?.Invoke(channel, out data);
        }

        public SetAIChargeUnitsDelegate SetAIChargeUnits { get; set; }
        /// <summary>
        /// Enum values are not validated before forwarding, so a cast integer outside the declared
        /// members reaches the hook as is.
        /// </summary>
        void IDaqTask.SetAIChargeUnits(string channel, ChargeUnits data) => SetAIChargeUnits?.Invoke(channel, data);

        public ResetAIChargeUnitsDelegate ResetAIChargeUnits { get; set; }
        void IDaqTask.ResetAIChargeUnits(string channel) => ResetAIChargeUnits?.Invoke(channel);

        /// <summary>
        /// This getter returns an int, and no set or reset member for the same property is declared
        /// alongside it.
        /// </summary>
        public GetAIIsTEDSDelegate GetAIIsTEDS { get; set; }
        void IDaqTask.GetAIIsTEDS(string channel, out int data)
        {
            // Unset yields 0, which code that treats nonzero as true would read as false.
            data = 0;
            GetAIIsTEDS?.Invoke(channel, out data);
        }

        public GetAITEDSUnitsDelegate GetAITEDSUnits { get; set; }
        void IDaqTask.GetAITEDSUnits(string channel, out string data)
        {
            // String getters fall back to null, not an empty string, so callers that format,
            // compare or measure the result need a null check while this hook is unset.
            data = null;
            GetAITEDSUnits?.Invoke(channel, out data);
        }

        public GetAICouplingDelegate GetAICoupling { get; set; }
        void IDaqTask.GetAICoupling(string channel, out Coupling1 data)
        {
            // An unset hook makes the code under test see the zero-valued Coupling1, whatever that
            // value is named.
            data = default(Coupling1);
            GetAICoupling?.Invoke(channel, out data);
        }

        public SetAICouplingDelegate SetAICoupling { get; set; }
        void IDaqTask.SetAICoupling(string channel, Coupling1 data) => SetAICoupling?.Invoke(channel, data);

        public ResetAICouplingDelegate ResetAICoupling { get; set; }
        void IDaqTask.ResetAICoupling(string channel) => ResetAICoupling?.Invoke(channel);

        /// <summary>
        /// With no hook this returns 0.0, which code under test will take as a real impedance
        /// reading unless the test assigns the delegate.
        /// </summary>
        public GetAIImpedanceDelegate GetAIImpedance { get; set; }
        void IDaqTask.GetAIImpedance(string channel, out double data)
        {
            data = 0.0;
            GetAIImpedance?.Invoke(channel, out data);
        }

        public SetAIImpedanceDelegate SetAIImpedance { get; set; }
        /// <summary>
        /// Forwarded unchanged; the hook is the only place a test can capture the impedance the
        /// code under test chose.
        /// </summary>
        void IDaqTask.SetAIImpedance(string channel, double data) => SetAIImpedance?.Invoke(channel, data);

        public ResetAIImpedanceDelegate ResetAIImpedance { get; set; }
        void IDaqTask.ResetAIImpedance(string channel) => ResetAIImpedance?.Invoke(channel);

        public GetAITermCfgDelegate GetAITermCfg { get; set; }
        void IDaqTask.GetAITermCfg(string channel, out InputTermCfg data)
        {
            // An unset hook returns the zero-valued InputTermCfg rather than failing, so a test
            // that forgets to script it gets no error, only that default.
            data = default(InputTermCfg);
            GetAITermCfg?.Invoke(channel, out data);
        }

        public SetAITermCfgDelegate SetAITermCfg { get; set; }
        void IDaqTask.SetAITermCfg(string channel, InputTermCfg data) => SetAITermCfg?.Invoke(channel, data);

        public ResetAITermCfgDelegate ResetAITermCfg { get; set; }
        void IDaqTask.ResetAITermCfg(string channel) => ResetAITermCfg?.Invoke(channel);

        public GetAIInputSrcDelegate GetAIInputSrc { get; set; }
        void IDaqTask.GetAIInputSrc(string channel, out string data)
        {
            // Null is the fallback for the input source name, matching the other string getter
            // here.
            data = null;
            GetAIInputSrc?.Invoke(channel, out data);
        }

        public SetAIInputSrcDelegate SetAIInputSrc { get; set; }
        /// <summary>
        /// Null or empty strings are forwarded without substitution, so a test delegate sees
        /// exactly what the caller passed.
        /// </summary>
        void IDaqTask.SetAIInputSrc(string channel, string data) => SetAIInputSrc?.Invoke(channel, data);

        public ResetAIInputSrcDelegate ResetAIInputSrc { get; set; }
        void IDaqTask.ResetAIInputSrc(string channel) => ResetAIInputSrc?.Invoke(channel);

        public GetAIResistanceCfgDelegate GetAIResistanceCfg { get; set; }
        void IDaqTask.GetAIResistanceCfg(string channel, out ResistanceConfiguration data)
        {
            // Falls back to the zero-valued ResistanceConfiguration when unset.
            data = default(ResistanceConfiguration);
            GetAIResistanceCfg?.Invoke(channel, out data);
        }

        public SetAIResistanceCfgDelegate SetAIResistanceCfg { get; set; }
        void IDaqTask.SetAIResistanceCfg(string channel, ResistanceConfiguration data) => SetAIResistanceCfg?.Invoke(channel, data);

        public ResetAIResistanceCfgDelegate ResetAIResistanceCfg { get; set; }
        void IDaqTask.ResetAIResistanceCfg(string channel) => ResetAIResistanceCfg?.Invoke(channel);

        public GetAILeadWireResistanceDelegate GetAILeadWireResistance { get; set; }
        void IDaqTask.GetAILeadWireResistance(string channel, out double data)
        {
            // Returns 0.0 without a hook, the same as a lead wire resistance that really is zero,
            // so a test cannot tell an unset hook from a scripted zero by the result alone.
            data = 0.0;
            GetAILeadWireResistance?.Invoke(channel, out data);
        }

        public SetAILeadWireResistanceDelegate SetAILeadWireResistance { get; set; }
        void IDaqTask.SetAILeadWireResistance(string channel, double data) => SetAILeadWireResistance?.Invoke(channel, data);

        public ResetAILeadWireResistanceDelegate ResetAILeadWireResistance { get; set; }
        void IDaqTask.ResetAILeadWireResistance(string channel) => ResetAILeadWireResistance?.Invoke(channel);

        public GetAIBridgeCfgDelegate GetAIBridgeCfg { get; set; }
        void IDaqTask.GetAIBridgeCfg(string channel, out BridgeConfiguration1 data)
        {
            // Unset yields the zero-valued BridgeConfiguration1; bridge-related code under test
            // branching on this value takes that branch unless the test scripts the hook.
            data = default(BridgeConfiguration1);
            GetAIBridgeCfg?.Invoke(channel, out data);
        }

        public SetAIBridgeCfgDelegate SetAIBridgeCfg { get; set; }
        void IDaqTask.SetAIBridgeCfg(string channel, BridgeConfiguration1 data) => SetAIBridgeCfg?.Invoke(channel, data);

        public ResetAIBridgeCfgDelegate ResetAIBridgeCfg { get; set; }
        void IDaqTask.ResetAIBridgeCfg(string channel) => ResetAIBridgeCfg?.Invoke(channel);

        /// <summary>
        /// Getter, setter and reset for the nominal resistance are three independent hooks;
        /// assigning one does nothing for the others.
        /// </summary>
        public GetAIBridgeNomResistanceDelegate GetAIBridgeNomResistance { get; set; }
        void IDaqTask.GetAIBridgeNomResistance(string channel, out double data)
        {
            data = 0.0;
            GetAIBridgeNomResistance?.Invoke(channel, out data);
        }

        public SetAIBridgeNomResistanceDelegate SetAIBridgeNomResistance { get; set; }
        void IDaqTask.SetAIBridgeNomResistance(string channel, double data) => SetAIBridgeNomResistance?.Invoke(channel, data);

        public ResetAIBridgeNomResistanceDelegate ResetAIBridgeNomResistance { get; set; }
        void IDaqTask.ResetAIBridgeNomResistance(string channel) => ResetAIBridgeNomResistance?.Invoke(channel);

        /// <summary>
        /// With no hook this reports 0.0, so code under test computing an offset from the initial
        /// voltage sees none.
        /// </summary>
        public GetAIBridgeInitialVoltageDelegate GetAIBridgeInitialVoltage { get; set; }
        void IDaqTask.GetAIBridgeInitialVoltage(string channel, out double data)
        {
            // Pre-assigned for the same definite-assignment reason as the other getters; a hook
            // that writes 0.012 makes the caller read 0.012.
            data = 0.0;
            GetAIBridgeInitialVoltage?.Invoke(channel, out data);
        }
        public SetAIBridgeInitialVoltageDelegate SetAIBridgeInitialVoltage { get; set; }
        void IDaqTask.SetAIBridgeInitialVoltage(string channel, double data) => SetAIBridgeInitialVoltage?.Invoke(channel, data);

        public ResetAIBridgeInitialVoltageDelegate ResetAIBridgeInitialVoltage { get; set; }
        void IDaqTask.ResetAIBridgeInitialVoltage(string channel) => ResetAIBridgeInitialVoltage?.Invoke(channel);

        /// <summary>
        /// The ratio getter has its own hook, distinct from the initial voltage getter, so
        /// scripting one leaves the other returning 0.0.
        /// </summary>
        public GetAIBridgeInitialRatioDelegate GetAIBridgeInitialRatio { get; set; }
        void IDaqTask.GetAIBridgeInitialRatio(string channel, out double data)
        {
            data = 0.0;
            GetAIBridgeInitialRatio?.Invoke(channel, out data);
        }

        public SetAIBridgeInitialRatioDelegate SetAIBridgeInitialRatio { get; set; }
        void IDaqTask.SetAIBridgeInitialRatio(string channel, double data) => SetAIBridgeInitialRatio?.Invoke(channel, data);

        public ResetAIBridgeInitialRatioDelegate ResetAIBridgeInitialRatio { get; set; }
        void IDaqTask.ResetAIBridgeInitialRatio(string channel) => ResetAIBridgeInitialRatio?.Invoke(channel);

        public GetAIBridgeShuntCalEnableDelegate GetAIBridgeShuntCalEnable { get; set; }
        void IDaqTask.GetAIBridgeShuntCalEnable(string channel, out int data)
        {
            // Unset yields 0 for this int flag, so code treating nonzero as enabled would see it
            // as off.
            data = 0;
            GetAIBridgeShuntCalEnable?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalEnableDelegate SetAIBridgeShuntCalEnable { get; set; }
        /// <summary>
        /// Any int reaches the hook unchanged, including values other than 0 and 1, since nothing
        /// here narrows the range.
        /// </summary>
        void IDaqTask.SetAIBridgeShuntCalEnable(string channel, int data) => SetAIBridgeShuntCalEnable?.Invoke(channel, data);

        public ResetAIBridgeShuntCalEnableDelegate ResetAIBridgeShuntCalEnable { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalEnable(string channel) => ResetAIBridgeShuntCalEnable?.Invoke(channel);

        public GetAIBridgeShuntCalSelectDelegate GetAIBridgeShuntCalSelect { get; set; }
        void IDaqTask.GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data)
        {
            // The zero-valued ShuntCalSelect is returned while the hook is unset.
            data = default(ShuntCalSelect);
            GetAIBridgeShuntCalSelect?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalSelectDelegate SetAIBridgeShuntCalSelect { get; set; }
        void IDaqTask.SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data) => SetAIBridgeShuntCalSelect?.Invoke(channel, data);

        public ResetAIBridgeShuntCalSelectDelegate ResetAIBridgeShuntCalSelect { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalSelect(string channel) => ResetAIBridgeShuntCalSelect?.Invoke(channel);

        public GetAIBridgeShuntCalShuntCalASrcDelegate GetAIBridgeShuntCalShuntCalASrc { get; set; }
        void IDaqTask.GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data)
        {
            // Returns the zero-valued BridgeShuntCalSource when the test has not assigned a hook.
            data = default(BridgeShuntCalSource);
            GetAIBridgeShuntCalShuntCalASrc?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalShuntCalASrcDelegate SetAIBridgeShuntCalShuntCalASrc { get; set; }
        void IDaqTask.SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data) => SetAIBridgeShuntCalShuntCalASrc?.Invoke(channel, data);

        public ResetAIBridgeShuntCalShuntCalASrcDelegate ResetAIBridgeShuntCalShuntCalASrc { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalShuntCalASrc(string channel) => ResetAIBridgeShuntCalShuntCalASrc?.Invoke(channel);

        public GetAIBridgeShuntCalGainAdjustDelegate GetAIBridgeShuntCalGainAdjust { get; set; }
        void IDaqTask.GetAIBridgeShuntCalGainAdjust(string channel, out double data)
        {
            // An unset hook gives a gain adjustment of 0.0; code under test that multiplies
            // readings by this value would get zero unless the test scripts it.
            data = 0.0;
            GetAIBridgeShuntCalGainAdjust?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalGainAdjustDelegate SetAIBridgeShuntCalGainAdjust { get; set; }
        void IDaqTask.SetAIBridgeShuntCalGainAdjust(string channel, double data) => SetAIBridgeShuntCalGainAdjust?.Invoke(channel, data);

        public ResetAIBridgeShuntCalGainAdjustDelegate ResetAIBridgeShuntCalGainAdjust { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalGainAdjust(string channel) => ResetAIBridgeShuntCalGainAdjust?.Invoke(channel);

        public GetAIBridgeShuntCalShuntCalAResistanceDelegate GetAIBridgeShuntCalShuntCalAResistance { get; set; }
        void IDaqTask.GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data)
        {
            // Falls back to 0.0. The nominal and actual resistance getters for A are separate
            // hooks, so a test comparing them must assign both.
            data = 0.0;
            GetAIBridgeShuntCalShuntCalAResistance?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalShuntCalAResistanceDelegate SetAIBridgeShuntCalShuntCalAResistance { get; set; }
        void IDaqTask.SetAIBridgeShuntCalShuntCalAResistance(string channel, double data) => SetAIBridgeShuntCalShuntCalAResistance?.Invoke(channel, data);

        public ResetAIBridgeShuntCalShuntCalAResistanceDelegate ResetAIBridgeShuntCalShuntCalAResistance { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalShuntCalAResistance(string channel) => ResetAIBridgeShuntCalShuntCalAResistance?.Invoke(channel);

        public GetAIBridgeShuntCalShuntCalAActualResistanceDelegate GetAIBridgeShuntCalShuntCalAActualResistance { get; set; }
        void IDaqTask.GetAIBridgeShuntCalShuntCalAActualResistance(string channel, out double data)
        {
            data = 0.0;
            // Unset returns 0.0, independent of the nominal A resistance hook above.
            GetAIBridgeShuntCalShuntCalAActualResistance?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalShuntCalAActualResistanceDelegate SetAIBridgeShuntCalShuntCalAActualResistance { get; set; }
        void IDaqTask.SetAIBridgeShuntCalShuntCalAActualResistance(string channel, double data) => SetAIBridgeShuntCalShuntCalAActualResistance?.Invoke(channel, data);

        public ResetAIBridgeShuntCalShuntCalAActualResistanceDelegate ResetAIBridgeShuntCalShuntCalAActualResistance { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalShuntCalAActualResistance(string channel) => ResetAIBridgeShuntCalShuntCalAActualResistance?.Invoke(channel);

        public GetAIBridgeShuntCalShuntCalBResistanceDelegate GetAIBridgeShuntCalShuntCalBResistance { get; set; }
        void IDaqTask.GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data)
        {
            data = 0.0;
            // B resistance getters mirror the A ones but use their own hooks, so a test scripting
            // only the A side gets 0.0 here.
            GetAIBridgeShuntCalShuntCalBResistance?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalShuntCalBResistanceDelegate SetAIBridgeShuntCalShuntCalBResistance { get; set; }
        void IDaqTask.SetAIBridgeShuntCalShuntCalBResistance(string channel, double data) => SetAIBridgeShuntCalShuntCalBResistance?.Invoke(channel, data);

        public ResetAIBridgeShuntCalShuntCalBResistanceDelegate ResetAIBridgeShuntCalShuntCalBResistance { get; set; }
        void IDaqTask.ResetAIBridgeShuntCalShuntCalBResistance(string channel) => ResetAIBridgeShuntCalShuntCalBResistance?.Invoke(channel);

        public GetAIBridgeShuntCalShuntCalBActualResistanceDelegate GetAIBridgeShuntCalShuntCalBActualResistance { get; set; }
        void IDaqTask.GetAIBridgeShuntCalShuntCalBActualResistance(string channel, out double data)
        {
            data = 0.0;
            // With no hook the caller reads 0.0 for the actual B resistance.
            GetAIBridgeShuntCalShuntCalBActualResistance?.Invoke(channel, out data);
        }

        public SetAIBridgeShuntCalShuntCalBActualResistanceDelegate SetAIBridgeShuntCalShuntCalBActualResistance { get; set; }
        /// <summary>
        /// The setter hands the double straight to its hook; with none assigned the value is
        /// discarded and nothing records it.
        /// </summary>
        void IDaqTask.SetAIBridgeShuntCalShuntCalBActualResistance(string channel, double data) => SetAIBridgeShuntCalShuntCalBActualResistance?.Invoke(channel, data);
    }
}
