/*
 * Provides a test double for the IDaqTask interface that records nothing and does nothing by
 * itself: each interface member is implemented explicitly and forwards its arguments to a public
 * delegate property of the same name, so a test wires in only the behaviour it needs. Calls made
 * through IDaqTask go through a null check, so an unset hook makes a setter or reset a no-op and
 * makes a getter return a default value. The hooks share no state with each other: a value passed
 * to a Set hook is not seen by the matching Get hook unless the test's own delegates share a
 * variable.
 */
using NationalInstruments.DAQmx.Api;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// Assign a lambda here to observe or intercept SetAIRTDR0 calls made through IDaqTask.
        /// Calling task.SetAIRTDR0(...) on a DaqTask reference invokes this property directly,
        /// skipping the null check below, so it throws NullReferenceException when the property is
        /// unset; only calls through the interface get the no-op fallback.
        /// </summary>
        public SetAIRTDR0Delegate SetAIRTDR0 { get; set; }
        /// <summary>
        /// Explicit implementation, so it is reachable only through an IDaqTask reference. That
        /// keeps its name from clashing with the public delegate property above.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRTDR0(string channel, double data)
        {
            // The property is read twice, once for the test and once for the call, so a hook
            // replaced between those two reads is the one that runs.
            if (this.SetAIRTDR0 != null)
                this.SetAIRTDR0(channel, data);
        }

        /// <summary>
        /// Reset hooks take only the channel name. With no hook assigned, a reset through the
        /// interface leaves nothing changed, because this class keeps no stored value to restore.
        /// </summary>
        public ResetAIRTDR0Delegate ResetAIRTDR0 { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRTDR0(string channel)
        {
            if (this.ResetAIRTDR0 != null)
                this.ResetAIRTDR0(channel);
        }

        /// <summary>
        /// Getter hook: the test's delegate supplies the value through its own out parameter, and
        /// that value is what the interface caller receives.
        /// </summary>
        public GetAIRTDADelegate GetAIRTDA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRTDA(string channel, out double data)
        {
            // C# requires an out parameter to be assigned on every path. This line meets that rule
            // when no hook is set and gives the fallback result of 0.0.
            data = new double();
            // When a hook is present, its out assignment replaces the 0.0 set above. For example,
            // with GetAIRTDA = (string c, out double d) => d = 3.9e-3, an interface call returns
            // 3.9e-3 for any channel.
            if (this.GetAIRTDA != null)
                this.GetAIRTDA(channel, out data);
        }

        /// <summary>
        /// A Set hook does not feed the Get hook. SetAIRTDA(ch, 5.0) followed by GetAIRTDA(ch, out
        /// x) still gives x == 0.0 unless the test's two delegates write and read a shared
        /// variable.
        /// </summary>
        public SetAIRTDADelegate SetAIRTDA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRTDA(string channel, double data)
        {
            if (this.SetAIRTDA != null)
                this.SetAIRTDA(channel, data);
        }

        /// <summary>
        /// Same no-op-when-unset contract as every other reset hook here. A test can check that the
        /// code under test resets a property by having this delegate set a flag.
        /// </summary>
        public ResetAIRTDADelegate ResetAIRTDA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRTDA(string channel)
        {
            if (this.ResetAIRTDA != null)
                this.ResetAIRTDA(channel);
        }

        /// <summary>
        /// Same getter shape as GetAIRTDA: 0.0 when the hook is unset, otherwise the delegate's out
        /// value.
        /// </summary>
        public GetAIRTDBDelegate GetAIRTDB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRTDB(string channel, out double data)
        {
            data = new double();
            if (this.GetAIRTDB != null)
                this.GetAIRTDB(channel, out data);
        }

        public SetAIRTDBDelegate SetAIRTDB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRTDB(string channel, double data)
        {
            if (this.SetAIRTDB != null)
                this.SetAIRTDB(channel, data);
        }

        public ResetAIRTDBDelegate ResetAIRTDB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRTDB(string channel)
        {
            if (this.ResetAIRTDB != null)
                this.ResetAIRTDB(channel);
        }

        /// <summary>
        /// Each of the A, B and C getters in this group has its own delegate, so one lambda that
        /// switches on nothing but the channel cannot serve all three. A test that needs all of
        /// them must assign each property.
        /// </summary>
        public GetAIRTDCDelegate GetAIRTDC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRTDC(string channel, out double data)
        {
            data = new double();
            if (this.GetAIRTDC != null)
                this.GetAIRTDC(channel, out data);
        }

        public SetAIRTDCDelegate SetAIRTDC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRTDC(string channel, double data)
        {
            if (this.SetAIRTDC != null)
                this.SetAIRTDC(channel, data);
        }

        public ResetAIRTDCDelegate ResetAIRTDC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRTDC(string channel)
        {
            if (this.ResetAIRTDC != null)
                this.ResetAIRTDC(channel);
        }

        /// <summary>
        /// The thermistor group repeats the get, set and reset triple used for the RTD properties.
        /// Each hook is independent, and an unset one falls back to 0.0 or a no-op.
        /// </summary>
        public GetAIThrmstrADelegate GetAIThrmstrA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIThrmstrA(string channel, out double data)
        {
            data = new double();
            if (this.GetAIThrmstrA != null)
                this.GetAIThrmstrA(channel, out data);
        }

        public SetAIThrmstrADelegate SetAIThrmstrA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIThrmstrA(string channel, double data)
        {
            if (this.SetAIThrmstrA != null)
                this.SetAIThrmstrA(channel, data);
        }

        public ResetAIThrmstrADelegate ResetAIThrmstrA { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIThrmstrA(string channel)
        {
            if (this.ResetAIThrmstrA != null)
                this.ResetAIThrmstrA(channel);
        }

        /// <summary>
        /// Fallback and override follow GetAIThrmstrA: the out value is zeroed first, then replaced
        /// only if this hook is non-null.
        /// </summary>
        public GetAIThrmstrBDelegate GetAIThrmstrB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIThrmstrB(string channel, out double data)
        {
            data = new double();
            if (this.GetAIThrmstrB != null)
                this.GetAIThrmstrB(channel, out data);
        }

        public SetAIThrmstrBDelegate SetAIThrmstrB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIThrmstrB(string channel, double data)
        {
            if (this.SetAIThrmstrB != null)
                this.SetAIThrmstrB(channel, data);
        }

        public ResetAIThrmstrBDelegate ResetAIThrmstrB { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIThrmstrB(string channel)
        {
            if (this.ResetAIThrmstrB != null)
                this.ResetAIThrmstrB(channel);
        }

        public GetAIThrmstrCDelegate GetAIThrmstrC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIThrmstrC(string channel, out double data)
        {
            data = new double();
            if (this.GetAIThrmstrC != null)
                this.GetAIThrmstrC(channel, out data);
        }

        public SetAIThrmstrCDelegate SetAIThrmstrC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIThrmstrC(string channel, double data)
        {
            if (this.SetAIThrmstrC != null)
                this.SetAIThrmstrC(channel, data);
        }

        public ResetAIThrmstrCDelegate ResetAIThrmstrC { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIThrmstrC(string channel)
        {
            if (this.ResetAIThrmstrC != null)
                this.ResetAIThrmstrC(channel);
        }

        /// <summary>
        /// Double-valued getter like the others. An interface call with no hook returns 0.0 rather
        /// than throwing, so a test that forgets to wire it sees a plausible-looking zero.
        /// </summary>
        public GetAIThrmstrR1Delegate GetAIThrmstrR1 { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIThrmstrR1(string channel, out double data)
        {
            data = new double();
            if (this.GetAIThrmstrR1 != null)
                this.GetAIThrmstrR1(channel, out data);
        }

        public SetAIThrmstrR1Delegate SetAIThrmstrR1 { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIThrmstrR1(string channel, double data)
        {
            if (this.SetAIThrmstrR1 != null)
                this.SetAIThrmstrR1(channel, data);
        }

        public ResetAIThrmstrR1Delegate ResetAIThrmstrR1 { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIThrmstrR1(string channel)
        {
            if (this.ResetAIThrmstrR1 != null)
                this.ResetAIThrmstrR1(channel);
        }

        /// <summary>
        /// This property carries an int, not a double. The fallback below is therefore the integer
        /// 0.
        /// </summary>
        public GetAIForceReadFromChanDelegate GetAIForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIForceReadFromChan(string channel, out int data)
        {
            // new int() is 0. An unset hook reports 0 for this integer property.
            data = new int();
            if (this.GetAIForceReadFromChan != null)
                this.GetAIForceReadFromChan(channel, out data);
        }

        /// <summary>
        /// The Set hook receives the int unchanged. Nothing here checks its range or restricts it
        /// to 0 or 1.
        /// </summary>
        public SetAIForceReadFromChanDelegate SetAIForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIForceReadFromChan(string channel, int data)
        {
            if (this.SetAIForceReadFromChan != null)
                this.SetAIForceReadFromChan(channel, data);
        }

        public ResetAIForceReadFromChanDelegate ResetAIForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIForceReadFromChan(string channel)
        {
            if (this.ResetAIForceReadFromChan != null)
                this.ResetAIForceReadFromChan(channel);
        }

        /// <summary>
        /// First getter in this file whose out value is the CurrentUnits1 type rather than a
        /// number.
        /// </summary>
        public GetAICurrentUnitsDelegate GetAICurrentUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAICurrentUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
        {
            // new CurrentUnits1() gives that type's default value; for an enum this is the member
            // with underlying value 0, which need not be a named member. That value is the result
            // when no hook is assigned.
            data = new NationalInstruments.DAQmx.Api.Internal.CurrentUnits1();
            if (this.GetAICurrentUnits != null)
                this.GetAICurrentUnits(channel, out data);
        }

        public SetAICurrentUnitsDelegate SetAICurrentUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAICurrentUnits(string channel, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
        {
            if (this.SetAICurrentUnits != null)
                this.SetAICurrentUnits(channel, data);
        }

        public ResetAICurrentUnitsDelegate ResetAICurrentUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAICurrentUnits(string channel)
        {
            if (this.ResetAICurrentUnits != null)
                this.ResetAICurrentUnits(channel);
        }

        /// <summary>
        /// Uses the same CurrentUnits1 type as GetAICurrentUnits but a separate delegate. Setting
        /// one hook does not answer calls to the other.
        /// </summary>
        public GetAICurrentACRMSUnitsDelegate GetAICurrentACRMSUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAICurrentACRMSUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.CurrentUnits1();
            if (this.GetAICurrentACRMSUnits != null)
                this.GetAICurrentACRMSUnits(channel, out data);
        }

        public SetAICurrentACRMSUnitsDelegate SetAICurrentACRMSUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAICurrentACRMSUnits(string channel, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
        {
            if (this.SetAICurrentACRMSUnits != null)
                this.SetAICurrentACRMSUnits(channel, data);
        }

        public ResetAICurrentACRMSUnitsDelegate ResetAICurrentACRMSUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAICurrentACRMSUnits(string channel)
        {
            if (this.ResetAICurrentACRMSUnits != null)
                this.ResetAICurrentACRMSUnits(channel);
        }

        /// <summary>
        /// Enum-typed getter over StrainUnits1. The fallback is its default value, and a hook
        /// overrides it.
        /// </summary>
        public GetAIStrainUnitsDelegate GetAIStrainUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIStrainUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.StrainUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.StrainUnits1();
            if (this.GetAIStrainUnits != null)
                this.GetAIStrainUnits(channel, out data);
        }

        public SetAIStrainUnitsDelegate SetAIStrainUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIStrainUnits(string channel, NationalInstruments.DAQmx.Api.Internal.StrainUnits1 data)
        {
            if (this.SetAIStrainUnits != null)
                this.SetAIStrainUnits(channel, data);
        }

        public ResetAIStrainUnitsDelegate ResetAIStrainUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIStrainUnits(string channel)
        {
            if (this.ResetAIStrainUnits != null)
                this.ResetAIStrainUnits(channel);
        }

        /// <summary>
        /// Another int-valued property. Its fallback is 0, and it is independent of
        /// GetAIForceReadFromChan even though the two carry the same kind of value.
        /// </summary>
        public GetAIStrainGageForceReadFromChanDelegate GetAIStrainGageForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIStrainGageForceReadFromChan(string channel, out int data)
        {
            data = new int();
            if (this.GetAIStrainGageForceReadFromChan != null)
                this.GetAIStrainGageForceReadFromChan(channel, out data);
        }

        public SetAIStrainGageForceReadFromChanDelegate SetAIStrainGageForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIStrainGageForceReadFromChan(string channel, int data)
        {
            if (this.SetAIStrainGageForceReadFromChan != null)
                this.SetAIStrainGageForceReadFromChan(channel, data);
        }

        public ResetAIStrainGageForceReadFromChanDelegate ResetAIStrainGageForceReadFromChan { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIStrainGageForceReadFromChan(string channel)
        {
            if (this.ResetAIStrainGageForceReadFromChan != null)
                this.ResetAIStrainGageForceReadFromChan(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback. Code under test that divides by this value gets a
        /// zero divisor when the hook is left unset.
        /// </summary>
        public GetAIStrainGageGageFactorDelegate GetAIStrainGageGageFactor { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIStrainGageGageFactor(string channel, out double data)
        {
            data = new double();
            if (this.GetAIStrainGageGageFactor != null)
                this.GetAIStrainGageGageFactor(channel, out data);
        }

        public SetAIStrainGageGageFactorDelegate SetAIStrainGageGageFactor { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIStrainGageGageFactor(string channel, double data)
        {
            if (this.SetAIStrainGageGageFactor != null)
                this.SetAIStrainGageGageFactor(channel, data);
        }

        public ResetAIStrainGageGageFactorDelegate ResetAIStrainGageGageFactor { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIStrainGageGageFactor(string channel)
        {
            if (this.ResetAIStrainGageGageFactor != null)
                this.ResetAIStrainGageGageFactor(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback, overridden by the hook's out value when one is
        /// assigned.
        /// </summary>
        public GetAIStrainGagePoissonRatioDelegate GetAIStrainGagePoissonRatio { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIStrainGagePoissonRatio(string channel, out double data)
        {
            data = new double();
            if (this.GetAIStrainGagePoissonRatio != null)
                this.GetAIStrainGagePoissonRatio(channel, out data);
        }

        public SetAIStrainGagePoissonRatioDelegate SetAIStrainGagePoissonRatio { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIStrainGagePoissonRatio(string channel, double data)
        {
            if (this.SetAIStrainGagePoissonRatio != null)
                this.SetAIStrainGagePoissonRatio(channel, data);
        }

        public ResetAIStrainGagePoissonRatioDelegate ResetAIStrainGagePoissonRatio { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIStrainGagePoissonRatio(string channel)
        {
            if (this.ResetAIStrainGagePoissonRatio != null)
                this.ResetAIStrainGagePoissonRatio(channel);
        }

        /// <summary>
        /// The out value is StrainGageBridgeType1. With no hook it holds that type's default value.
        /// </summary>
        public GetAIStrainGageCfgDelegate GetAIStrainGageCfg { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIStrainGageCfg(string channel, out NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1();
            if (this.GetAIStrainGageCfg != null)
                this.GetAIStrainGageCfg(channel, out data);
        }

        public SetAIStrainGageCfgDelegate SetAIStrainGageCfg { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIStrainGageCfg(string channel, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 data)
        {
            if (this.SetAIStrainGageCfg != null)
                this.SetAIStrainGageCfg(channel, data);
        }

        public ResetAIStrainGageCfgDelegate ResetAIStrainGageCfg { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIStrainGageCfg(string channel)
        {
            if (this.ResetAIStrainGageCfg != null)
                this.ResetAIStrainGageCfg(channel);
        }

        /// <summary>
        /// Only a Get hook is declared for this rosette type in this file, with no Set or Reset
        /// counterpart. Its fallback is the default value of StrainGageRosetteType.
        /// </summary>
        public GetAIRosetteStrainGageRosetteTypeDelegate GetAIRosetteStrainGageRosetteType { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRosetteStrainGageRosetteType(string channel, out NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType();
            if (this.GetAIRosetteStrainGageRosetteType != null)
                this.GetAIRosetteStrainGageRosetteType(channel, out data);
        }

        /// <summary>
        /// The orientation property returns to the full get, set and reset triple, with a 0.0
        /// fallback when unset.
        /// </summary>
        public GetAIRosetteStrainGageOrientationDelegate GetAIRosetteStrainGageOrientation { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRosetteStrainGageOrientation(string channel, out double data)
        {
            data = new double();
            if (this.GetAIRosetteStrainGageOrientation != null)
                this.GetAIRosetteStrainGageOrientation(channel, out data);
        }

        public SetAIRosetteStrainGageOrientationDelegate SetAIRosetteStrainGageOrientation { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRosetteStrainGageOrientation(string channel, double data)
        {
            if (this.SetAIRosetteStrainGageOrientation != null)
                this.SetAIRosetteStrainGageOrientation(channel, data);
        }

        public ResetAIRosetteStrainGageOrientationDelegate ResetAIRosetteStrainGageOrientation { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRosetteStrainGageOrientation(string channel)
        {
            if (this.ResetAIRosetteStrainGageOrientation != null)
                this.ResetAIRosetteStrainGageOrientation(channel);
        }

        /// <summary>
        /// Get-only property whose value is a string.
        /// </summary>
        public GetAIRosetteStrainGageStrainChansDelegate GetAIRosetteStrainGageStrainChans { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRosetteStrainGageStrainChans(string channel, out string data)
        {
            // Reference-type out values fall back to null rather than an empty string. Code under
            // test that calls methods on the result without a null check fails when this hook is
            // unset.
            data = null;
            if (this.GetAIRosetteStrainGageStrainChans != null)
                this.GetAIRosetteStrainGageStrainChans(channel, out data);
        }

        /// <summary>
        /// Enum getter over StrainGageRosetteMeasurementType. It has matching Set and Reset hooks
        /// below, unlike the rosette type getter above.
        /// </summary>
        public GetAIRosetteStrainGageRosetteMeasTypeDelegate GetAIRosetteStrainGageRosetteMeasType { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRosetteStrainGageRosetteMeasType(string channel, out NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteMeasurementType data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteMeasurementType();
            if (this.GetAIRosetteStrainGageRosetteMeasType != null)
                this.GetAIRosetteStrainGageRosetteMeasType(channel, out data);
        }

        public SetAIRosetteStrainGageRosetteMeasTypeDelegate SetAIRosetteStrainGageRosetteMeasType { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRosetteStrainGageRosetteMeasType(string channel, NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteMeasurementType data)
        {
            if (this.SetAIRosetteStrainGageRosetteMeasType != null)
                this.SetAIRosetteStrainGageRosetteMeasType(channel, data);
        }

        public ResetAIRosetteStrainGageRosetteMeasTypeDelegate ResetAIRosetteStrainGageRosetteMeasType { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRosetteStrainGageRosetteMeasType(string channel)
        {
            if (this.ResetAIRosetteStrainGageRosetteMeasType != null)
                this.ResetAIRosetteStrainGageRosetteMeasType(channel);
        }

        /// <summary>
        /// Enum getter over ResistanceUnits1. Its fallback is that type's default value.
        /// </summary>
        public GetAIResistanceUnitsDelegate GetAIResistanceUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIResistanceUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1();
            if (this.GetAIResistanceUnits != null)
                this.GetAIResistanceUnits(channel, out data);
        }

        public SetAIResistanceUnitsDelegate SetAIResistanceUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIResistanceUnits(string channel, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1 data)
        {
            if (this.SetAIResistanceUnits != null)
                this.SetAIResistanceUnits(channel, data);
        }

        public ResetAIResistanceUnitsDelegate ResetAIResistanceUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIResistanceUnits(string channel)
        {
            if (this.ResetAIResistanceUnits != null)
                this.ResetAIResistanceUnits(channel);
        }

        /// <summary>
        /// Enum getter over FrequencyUnits. Its fallback is that type's default value.
        /// </summary>
        public GetAIFreqUnitsDelegate GetAIFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIFreqUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.FrequencyUnits();
            if (this.GetAIFreqUnits != null)
                this.GetAIFreqUnits(channel, out data);
        }

        public SetAIFreqUnitsDelegate SetAIFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIFreqUnits(string channel, NationalInstruments.DAQmx.Api.Internal.FrequencyUnits data)
        {
            if (this.SetAIFreqUnits != null)
                this.SetAIFreqUnits(channel, data);
        }

        public ResetAIFreqUnitsDelegate ResetAIFreqUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIFreqUnits(string channel)
        {
            if (this.ResetAIFreqUnits != null)
                this.ResetAIFreqUnits(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback. Its Set hook below receives the double exactly as the
        /// caller passed it.
        /// </summary>
        public GetAIFreqThreshVoltageDelegate GetAIFreqThreshVoltage { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIFreqThreshVoltage(string channel, out double data)
        {
            data = new double();
            if (this.GetAIFreqThreshVoltage != null)
                this.GetAIFreqThreshVoltage(channel, out data);
        }

        public SetAIFreqThreshVoltageDelegate SetAIFreqThreshVoltage { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIFreqThreshVoltage(string channel, double data)
        {
            if (this.SetAIFreqThreshVoltage != null)
                this.SetAIFreqThreshVoltage(channel, data);
        }

        public ResetAIFreqThreshVoltageDelegate ResetAIFreqThreshVoltage { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIFreqThreshVoltage(string channel)
        {
            if (this.ResetAIFreqThreshVoltage != null)
                this.ResetAIFreqThreshVoltage(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback, independent of GetAIFreqThreshVoltage.
        /// </summary>
        public GetAIFreqHystDelegate GetAIFreqHyst { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIFreqHyst(string channel, out double data)
        {
            data = new double();
            if (this.GetAIFreqHyst != null)
                this.GetAIFreqHyst(channel, out data);
        }

        public SetAIFreqHystDelegate SetAIFreqHyst { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIFreqHyst(string channel, double data)
        {
            if (this.SetAIFreqHyst != null)
                this.SetAIFreqHyst(channel, data);
        }

        public ResetAIFreqHystDelegate ResetAIFreqHyst { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIFreqHyst(string channel)
        {
            if (this.ResetAIFreqHyst != null)
                this.ResetAIFreqHyst(channel);
        }

        /// <summary>
        /// Uses LengthUnits2, the same type as GetAIEddyCurrentProxProbeUnits further down. Each
        /// has its own delegate, and neither answers for the other.
        /// </summary>
        public GetAILVDTUnitsDelegate GetAILVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAILVDTUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.LengthUnits2 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.LengthUnits2();
            if (this.GetAILVDTUnits != null)
                this.GetAILVDTUnits(channel, out data);
        }

        public SetAILVDTUnitsDelegate SetAILVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAILVDTUnits(string channel, NationalInstruments.DAQmx.Api.Internal.LengthUnits2 data)
        {
            if (this.SetAILVDTUnits != null)
                this.SetAILVDTUnits(channel, data);
        }

        public ResetAILVDTUnitsDelegate ResetAILVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAILVDTUnits(string channel)
        {
            if (this.ResetAILVDTUnits != null)
                this.ResetAILVDTUnits(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback, whose unit is described separately by
        /// GetAILVDTSensitivityUnits. Nothing here ties the two hooks together.
        /// </summary>
        public GetAILVDTSensitivityDelegate GetAILVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAILVDTSensitivity(string channel, out double data)
        {
            data = new double();
            if (this.GetAILVDTSensitivity != null)
                this.GetAILVDTSensitivity(channel, out data);
        }

        public SetAILVDTSensitivityDelegate SetAILVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAILVDTSensitivity(string channel, double data)
        {
            if (this.SetAILVDTSensitivity != null)
                this.SetAILVDTSensitivity(channel, data);
        }

        public ResetAILVDTSensitivityDelegate ResetAILVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAILVDTSensitivity(string channel)
        {
            if (this.ResetAILVDTSensitivity != null)
                this.ResetAILVDTSensitivity(channel);
        }

        /// <summary>
        /// Enum getter over LVDTSensitivityUnits1. Its fallback is that type's default value.
        /// </summary>
        public GetAILVDTSensitivityUnitsDelegate GetAILVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAILVDTSensitivityUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1();
            if (this.GetAILVDTSensitivityUnits != null)
                this.GetAILVDTSensitivityUnits(channel, out data);
        }

        public SetAILVDTSensitivityUnitsDelegate SetAILVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAILVDTSensitivityUnits(string channel, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1 data)
        {
            if (this.SetAILVDTSensitivityUnits != null)
                this.SetAILVDTSensitivityUnits(channel, data);
        }

        public ResetAILVDTSensitivityUnitsDelegate ResetAILVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAILVDTSensitivityUnits(string channel)
        {
            if (this.ResetAILVDTSensitivityUnits != null)
                this.ResetAILVDTSensitivityUnits(channel);
        }

        /// <summary>
        /// Enum getter over AngleUnits1. Its fallback is that type's default value.
        /// </summary>
        public GetAIRVDTUnitsDelegate GetAIRVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRVDTUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.AngleUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.AngleUnits1();
            if (this.GetAIRVDTUnits != null)
                this.GetAIRVDTUnits(channel, out data);
        }

        public SetAIRVDTUnitsDelegate SetAIRVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRVDTUnits(string channel, NationalInstruments.DAQmx.Api.Internal.AngleUnits1 data)
        {
            if (this.SetAIRVDTUnits != null)
                this.SetAIRVDTUnits(channel, data);
        }

        public ResetAIRVDTUnitsDelegate ResetAIRVDTUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRVDTUnits(string channel)
        {
            if (this.ResetAIRVDTUnits != null)
                this.ResetAIRVDTUnits(channel);
        }

        /// <summary>
        /// Double getter with a 0.0 fallback. It has Set and Reset hooks that follow the same
        /// null-guarded forwarding.
        /// </summary>
        public GetAIRVDTSensitivityDelegate GetAIRVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRVDTSensitivity(string channel, out double data)
        {
            data = new double();
            if (this.GetAIRVDTSensitivity != null)
                this.GetAIRVDTSensitivity(channel, out data);
        }

        public SetAIRVDTSensitivityDelegate SetAIRVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRVDTSensitivity(string channel, double data)
        {
            if (this.SetAIRVDTSensitivity != null)
                this.SetAIRVDTSensitivity(channel, data);
        }

        public ResetAIRVDTSensitivityDelegate ResetAIRVDTSensitivity { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRVDTSensitivity(string channel)
        {
            if (this.ResetAIRVDTSensitivity != null)
                this.ResetAIRVDTSensitivity(channel);
        }

        /// <summary>
        /// Enum getter over RVDTSensitivityUnits1. Its fallback is that type's default value.
        /// </summary>
        public GetAIRVDTSensitivityUnitsDelegate GetAIRVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIRVDTSensitivityUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1();
            if (this.GetAIRVDTSensitivityUnits != null)
                this.GetAIRVDTSensitivityUnits(channel, out data);
        }

        public SetAIRVDTSensitivityUnitsDelegate SetAIRVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIRVDTSensitivityUnits(string channel, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1 data)
        {
            if (this.SetAIRVDTSensitivityUnits != null)
                this.SetAIRVDTSensitivityUnits(channel, data);
        }

        public ResetAIRVDTSensitivityUnitsDelegate ResetAIRVDTSensitivityUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIRVDTSensitivityUnits(string channel)
        {
            if (this.ResetAIRVDTSensitivityUnits != null)
                this.ResetAIRVDTSensitivityUnits(channel);
        }

        /// <summary>
        /// Shares the LengthUnits2 type with GetAILVDTUnits. The fallback is its default value, and
        /// a hook overrides it.
        /// </summary>
        public GetAIEddyCurrentProxProbeUnitsDelegate GetAIEddyCurrentProxProbeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIEddyCurrentProxProbeUnits(string channel, out NationalInstruments.DAQmx.Api.Internal.LengthUnits2 data)
        {
            data = new NationalInstruments.DAQmx.Api.Internal.LengthUnits2();
            if (this.GetAIEddyCurrentProxProbeUnits != null)
                this.GetAIEddyCurrentProxProbeUnits(channel, out data);
        }

        public SetAIEddyCurrentProxProbeUnitsDelegate SetAIEddyCurrentProxProbeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIEddyCurrentProxProbeUnits(string channel, NationalInstruments.DAQmx.Api.Internal.LengthUnits2 data)
        {
            if (this.SetAIEddyCurrentProxProbeUnits != null)
                this.SetAIEddyCurrentProxProbeUnits(channel, data);
        }

        public ResetAIEddyCurrentProxProbeUnitsDelegate ResetAIEddyCurrentProxProbeUnits { get; set; }
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetAIEddyCurrentProxProbeUnits(string channel)
        {
            if (this.ResetAIEddyCurrentProxProbeUnits != null)
                this.ResetAIEddyCurrentProxProbeUnits(channel);
        }

        /// <summary>
        /// Delegate hook for the eddy-current probe sensitivity, assignable by a test in the same
        /// way as the other Get hooks. Invoking it directly through a DaqTask reference while it is
        /// unset throws.
        /// </summary>
        public GetAIEddyCurrentProxProbeSensitivityDelegate GetAIEddyCurrentProxProbeSensitivity { get; set; }
    }
}
