namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;

    internal abstract partial class DaqTaskProxy : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.CountResetActiveEdge"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesCountResetActiveEdge(string channel)
        {
            // Every member in this part follows one pattern: it passes the channel name and value
            // straight to Attributes.Channel, with no check, conversion or caching. Any rejection
            // of a bad channel name or an out-of-range value comes from that layer and reaches the
            // caller unchanged.
            Attributes.Channel.ResetCICountEdgesCountResetActiveEdge(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateEnable"/> property.
        /// </summary>
        public void GetCICountEdgesGateEnable(string channel, out int data)
        {
            // Enable flags here are passed as int, not bool, so the caller supplies and receives
            // the numeric form that Attributes.Channel uses. This proxy does not map or clamp that
            // value.
            Attributes.Channel.GetCICountEdgesGateEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateEnable"/> property.
        /// </summary>
        public void SetCICountEdgesGateEnable(string channel, int data)
        {
            // The int goes through unchanged. This method does not decide what any value other
            // than the expected on and off values means.
            Attributes.Channel.SetCICountEdgesGateEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateEnable"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateEnable(string channel)
        {
            // Reset asks the attribute layer to restore its own default. The caller does not need
            // to know that default, and this proxy does not hold a copy of it.
            Attributes.Channel.ResetCICountEdgesGateEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateTerm"/> property.
        /// </summary>
        public void GetCICountEdgesGateTerm(string channel, out string data)
        {
            // The out value is whatever Attributes.Channel assigns. If that call throws, the
            // exception propagates and the caller's variable must not be used.
            Attributes.Channel.GetCICountEdgesGateTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateTerm"/> property.
        /// </summary>
        public void SetCICountEdgesGateTerm(string channel, string data)
        {
            // The terminal string is not trimmed or checked here. An empty or null name reaches
            // the attribute layer exactly as given.
            Attributes.Channel.SetCICountEdgesGateTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateTerm"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateTerm(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateTermCfg"/> property.
        /// </summary>
        public void GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data)
        {
            // InputTermCfg2 is shared by the gate, duty cycle, encoder A/B/Z and pulse width
            // inputs. Each call still targets only the one property its name refers to.
            Attributes.Channel.GetCICountEdgesGateTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateTermCfg"/> property.
        /// </summary>
        public void SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCICountEdgesGateTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateTermCfg"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateTermCfg(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateLogicLvlBehavior"/> property.
        /// </summary>
        public void GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCICountEdgesGateLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateLogicLvlBehavior"/> property.
        /// </summary>
        public void SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCICountEdgesGateLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateLogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateThreshVoltage"/> property.
        /// </summary>
        public void GetCICountEdgesGateThreshVoltage(string channel, out double data)
        {
            // Threshold and hysteresis are separate properties with separate setters. Setting one
            // never changes the other through this proxy.
            Attributes.Channel.GetCICountEdgesGateThreshVoltage(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateThreshVoltage"/> property.
        /// </summary>
        public void SetCICountEdgesGateThreshVoltage(string channel, double data)
        {
            // The double is forwarded as is, including NaN or infinity. Any limit on the value is
            // applied by the attribute layer, not here.
            Attributes.Channel.SetCICountEdgesGateThreshVoltage(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateThreshVoltage"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateThreshVoltage(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateThreshVoltage(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateHyst"/> property.
        /// </summary>
        public void GetCICountEdgesGateHyst(string channel, out double data)
        {
            Attributes.Channel.GetCICountEdgesGateHyst(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateHyst"/> property.
        /// </summary>
        public void SetCICountEdgesGateHyst(string channel, double data)
        {
            Attributes.Channel.SetCICountEdgesGateHyst(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateHyst"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateHyst(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateHyst(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateDigFltrEnable"/> property.
        /// </summary>
        public void GetCICountEdgesGateDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCICountEdgesGateDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateDigFltrEnable"/> property.
        /// </summary>
        public void SetCICountEdgesGateDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCICountEdgesGateDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateDigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateDigFltrEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCICountEdgesGateDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data)
        {
            // The minimum pulse width is written on its own. The related filter enable, timebase
            // source and rate are not adjusted alongside it, so callers that need a consistent
            // filter setup must set each property.
            Attributes.Channel.SetCICountEdgesGateDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateDigFltrMinPulseWidth"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCICountEdgesGateDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCICountEdgesGateDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateDigFltrTimebaseSrc"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateDigFltrTimebaseRate"/> property.
        /// </summary>
        public void GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCICountEdgesGateDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateDigFltrTimebaseRate"/> property.
        /// </summary>
        public void SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data)
        {
            // This forwards only the rate. It does not check or change the timebase source set by
            // the neighbouring setter.
            Attributes.Channel.SetCICountEdgesGateDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateDigFltrTimebaseRate"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CICountEdges.GateWhen"/> property.
        /// </summary>
        public void GetCICountEdgesGateWhen(string channel, out Level1 data)
        {
            // Level1 is forwarded without interpretation. The proxy attaches no meaning of its own
            // to its members.
            Attributes.Channel.GetCICountEdgesGateWhen(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CICountEdges.GateWhen"/> property.
        /// </summary>
        public void SetCICountEdgesGateWhen(string channel, Level1 data)
        {
            Attributes.Channel.SetCICountEdgesGateWhen(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CICountEdges.GateWhen"/> property to its default value.
        /// </summary>
        public void ResetCICountEdgesGateWhen(string channel)
        {
            Attributes.Channel.ResetCICountEdgesGateWhen(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.Term"/> property.
        /// </summary>
        public void GetCIDutyCycleTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIDutyCycleTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.Term"/> property.
        /// </summary>
        public void SetCIDutyCycleTerm(string channel, string data)
        {
            Attributes.Channel.SetCIDutyCycleTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.Term"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleTerm(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.TermCfg"/> property.
        /// </summary>
        public void GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIDutyCycleTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.TermCfg"/> property.
        /// </summary>
        public void SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIDutyCycleTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.TermCfg"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleTermCfg(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.LogicLvlBehavior"/> property.
        /// </summary>
        public void GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIDutyCycleLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.LogicLvlBehavior"/> property.
        /// </summary>
        public void SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIDutyCycleLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.LogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.DigFltrEnable"/> property.
        /// </summary>
        public void GetCIDutyCycleDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIDutyCycleDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.DigFltrEnable"/> property.
        /// </summary>
        public void SetCIDutyCycleDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIDutyCycleDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.DigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleDigFltrEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.DigFltrMinPulseWidth"/> property.
        /// </summary>
        public void GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIDutyCycleDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.DigFltrMinPulseWidth"/> property.
        /// </summary>
        public void SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIDutyCycleDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.DigFltrMinPulseWidth"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.DigFltrTimebaseSrc"/> property.
        /// </summary>
        public void GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIDutyCycleDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.DigFltrTimebaseSrc"/> property.
        /// </summary>
        public void SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIDutyCycleDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.DigFltrTimebaseSrc"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.DigFltrTimebaseRate"/> property.
        /// </summary>
        public void GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIDutyCycleDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.DigFltrTimebaseRate"/> property.
        /// </summary>
        public void SetCIDutyCycleDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIDutyCycleDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.DigFltrTimebaseRate"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIDutyCycle.StartingEdge"/> property.
        /// </summary>
        public void GetCIDutyCycleStartingEdge(string channel, out Edge1 data)
        {
            // Edge1 goes through unchanged. The proxy does not relate the starting edge to any
            // other duty cycle property.
            Attributes.Channel.GetCIDutyCycleStartingEdge(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIDutyCycle.StartingEdge"/> property.
        /// </summary>
        public void SetCIDutyCycleStartingEdge(string channel, Edge1 data)
        {
            Attributes.Channel.SetCIDutyCycleStartingEdge(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIDutyCycle.StartingEdge"/> property to its default value.
        /// </summary>
        public void ResetCIDutyCycleStartingEdge(string channel)
        {
            Attributes.Channel.ResetCIDutyCycleStartingEdge(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AngUnits"/> property.
        /// </summary>
        public void GetCIAngEncoderUnits(string channel, out AngleUnits2 data)
        {
            // The angular encoder methods are named CIAngEncoder…, but their docs point to
            // CIEncoder.AngUnits. Only the names differ; the call still goes to the matching
            // Attributes.Channel member.
            Attributes.Channel.GetCIAngEncoderUnits(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AngUnits"/> property.
        /// </summary>
        public void SetCIAngEncoderUnits(string channel, AngleUnits2 data)
        {
            Attributes.Channel.SetCIAngEncoderUnits(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AngUnits"/> property to its default value.
        /// </summary>
        public void ResetCIAngEncoderUnits(string channel)
        {
            Attributes.Channel.ResetCIAngEncoderUnits(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.PulsesPerRev"/> property.
        /// </summary>
        public void GetCIAngEncoderPulsesPerRev(string channel, out uint data)
        {
            Attributes.Channel.GetCIAngEncoderPulsesPerRev(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.PulsesPerRev"/> property.
        /// </summary>
        public void SetCIAngEncoderPulsesPerRev(string channel, uint data)
        {
            // PulsesPerRev is a uint, so a negative count cannot be passed in. Zero is not
            // rejected here.
            Attributes.Channel.SetCIAngEncoderPulsesPerRev(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.PulsesPerRev"/> property to its default value.
        /// </summary>
        public void ResetCIAngEncoderPulsesPerRev(string channel)
        {
            Attributes.Channel.ResetCIAngEncoderPulsesPerRev(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.InitialAngle"/> property.
        /// </summary>
        public void GetCIAngEncoderInitialAngle(string channel, out double data)
        {
            Attributes.Channel.GetCIAngEncoderInitialAngle(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.InitialAngle"/> property.
        /// </summary>
        public void SetCIAngEncoderInitialAngle(string channel, double data)
        {
            // The initial angle is forwarded as a plain double. This method does not convert it
            // using the units property.
            Attributes.Channel.SetCIAngEncoderInitialAngle(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.InitialAngle"/> property to its default value.
        /// </summary>
        public void ResetCIAngEncoderInitialAngle(string channel)
        {
            Attributes.Channel.ResetCIAngEncoderInitialAngle(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.LinEncoderUnits"/> property.
        /// </summary>
        public void GetCILinEncoderUnits(string channel, out LengthUnits3 data)
        {
            Attributes.Channel.GetCILinEncoderUnits(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.LinEncoderUnits"/> property.
        /// </summary>
        public void SetCILinEncoderUnits(string channel, LengthUnits3 data)
        {
            Attributes.Channel.SetCILinEncoderUnits(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.LinEncoderUnits"/> property to its default value.
        /// </summary>
        public void ResetCILinEncoderUnits(string channel)
        {
            Attributes.Channel.ResetCILinEncoderUnits(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.LinEncoderDistPerPulse"/> property.
        /// </summary>
        public void GetCILinEncoderDistPerPulse(string channel, out double data)
        {
            Attributes.Channel.GetCILinEncoderDistPerPulse(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.LinEncoderDistPerPulse"/> property.
        /// </summary>
        public void SetCILinEncoderDistPerPulse(string channel, double data)
        {
            // The distance per pulse is forwarded as is. A zero or negative value is not caught by
            // this proxy.
            Attributes.Channel.SetCILinEncoderDistPerPulse(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.LinEncoderDistPerPulse"/> property to its default value.
        /// </summary>
        public void ResetCILinEncoderDistPerPulse(string channel)
        {
            Attributes.Channel.ResetCILinEncoderDistPerPulse(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.LinEncoderInitialPos"/> property.
        /// </summary>
        public void GetCILinEncoderInitialPos(string channel, out double data)
        {
            Attributes.Channel.GetCILinEncoderInitialPos(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.LinEncoderInitialPos"/> property.
        /// </summary>
        public void SetCILinEncoderInitialPos(string channel, double data)
        {
            // The initial position goes through unchanged. The proxy does not relate it to
            // LinEncoderUnits.
            Attributes.Channel.SetCILinEncoderInitialPos(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.LinEncoderInitialPos"/> property to its default value.
        /// </summary>
        public void ResetCILinEncoderInitialPos(string channel)
        {
            Attributes.Channel.ResetCILinEncoderInitialPos(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.DecodingType"/> property.
        /// </summary>
        public void GetCIEncoderDecodingType(string channel, out EncoderType2 data)
        {
            Attributes.Channel.GetCIEncoderDecodingType(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.DecodingType"/> property.
        /// </summary>
        public void SetCIEncoderDecodingType(string channel, EncoderType2 data)
        {
            // Changing the decoding type here does not reset or adjust any A, B or Z input
            // property. Each of those keeps whatever value was last set on it.
            Attributes.Channel.SetCIEncoderDecodingType(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.DecodingType"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderDecodingType(string channel)
        {
            Attributes.Channel.ResetCIEncoderDecodingType(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputTerm"/> property.
        /// </summary>
        public void GetCIEncoderAInputTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderAInputTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputTerm"/> property.
        /// </summary>
        public void SetCIEncoderAInputTerm(string channel, string data)
        {
            // The A, B and Z inputs each have their own terminal, configuration, logic level,
            // filter and sync properties. Each call touches exactly one input's property.
            Attributes.Channel.SetCIEncoderAInputTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputTerm"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputTerm(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputTermCfg"/> property.
        /// </summary>
        public void GetCIEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIEncoderAInputTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputTermCfg"/> property.
        /// </summary>
        public void SetCIEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIEncoderAInputTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputTermCfg"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputTermCfg(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputLogicLvlBehavior"/> property.
        /// </summary>
        public void GetCIEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIEncoderAInputLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputLogicLvlBehavior"/> property.
        /// </summary>
        public void SetCIEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIEncoderAInputLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputLogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputDigFltrEnable"/> property.
        /// </summary>
        public void GetCIEncoderAInputDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderAInputDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputDigFltrEnable"/> property.
        /// </summary>
        public void SetCIEncoderAInputDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIEncoderAInputDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputDigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputDigFltrEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void GetCIEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderAInputDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void SetCIEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderAInputDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputDigFltrMinPulseWidth"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void GetCIEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderAInputDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void SetCIEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIEncoderAInputDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseSrc"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void GetCIEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderAInputDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void SetCIEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderAInputDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputDigFltrTimebaseRate"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.AInputDigSyncEnable"/> property.
        /// </summary>
        public void GetCIEncoderAInputDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderAInputDigSyncEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.AInputDigSyncEnable"/> property.
        /// </summary>
        public void SetCIEncoderAInputDigSyncEnable(string channel, int data)
        {
            // Digital sync enable is a separate property from the digital filter enable, even
            // though both are ints. Setting one leaves the other as it was.
            Attributes.Channel.SetCIEncoderAInputDigSyncEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.AInputDigSyncEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderAInputDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderAInputDigSyncEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputTerm"/> property.
        /// </summary>
        public void GetCIEncoderBInputTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderBInputTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputTerm"/> property.
        /// </summary>
        public void SetCIEncoderBInputTerm(string channel, string data)
        {
            Attributes.Channel.SetCIEncoderBInputTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputTerm"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputTerm(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputTermCfg"/> property.
        /// </summary>
        public void GetCIEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIEncoderBInputTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputTermCfg"/> property.
        /// </summary>
        public void SetCIEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIEncoderBInputTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputTermCfg"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputTermCfg(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputLogicLvlBehavior"/> property.
        /// </summary>
        public void GetCIEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIEncoderBInputLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputLogicLvlBehavior"/> property.
        /// </summary>
        public void SetCIEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIEncoderBInputLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputLogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputDigFltrEnable"/> property.
        /// </summary>
        public void GetCIEncoderBInputDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderBInputDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputDigFltrEnable"/> property.
        /// </summary>
        public void SetCIEncoderBInputDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIEncoderBInputDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputDigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputDigFltrEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void GetCIEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderBInputDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void SetCIEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderBInputDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputDigFltrMinPulseWidth"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderBInputDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void SetCIEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIEncoderBInputDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseSrc"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderBInputDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void SetCIEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderBInputDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputDigFltrTimebaseRate"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.BInputDigSyncEnable"/> property.
        /// </summary>
        public void GetCIEncoderBInputDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderBInputDigSyncEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.BInputDigSyncEnable"/> property.
        /// </summary>
        public void SetCIEncoderBInputDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIEncoderBInputDigSyncEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.BInputDigSyncEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderBInputDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderBInputDigSyncEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputTerm"/> property.
        /// </summary>
        public void GetCIEncoderZInputTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderZInputTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputTerm"/> property.
        /// </summary>
        public void SetCIEncoderZInputTerm(string channel, string data)
        {
            Attributes.Channel.SetCIEncoderZInputTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputTerm"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputTerm(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputTermCfg"/> property.
        /// </summary>
        public void GetCIEncoderZInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIEncoderZInputTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputTermCfg"/> property.
        /// </summary>
        public void SetCIEncoderZInputTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIEncoderZInputTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputTermCfg"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputTermCfg(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputLogicLvlBehavior"/> property.
        /// </summary>
        public void GetCIEncoderZInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIEncoderZInputLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputLogicLvlBehavior"/> property.
        /// </summary>
        public void SetCIEncoderZInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIEncoderZInputLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputLogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputDigFltrEnable"/> property.
        /// </summary>
        public void GetCIEncoderZInputDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderZInputDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputDigFltrEnable"/> property.
        /// </summary>
        public void SetCIEncoderZInputDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIEncoderZInputDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputDigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputDigFltrEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void GetCIEncoderZInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderZInputDigFltrMinPulseWidth(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputDigFltrMinPulseWidth"/> property.
        /// </summary>
        public void SetCIEncoderZInputDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderZInputDigFltrMinPulseWidth(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputDigFltrMinPulseWidth"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIEncoderZInputDigFltrTimebaseSrc(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseSrc"/> property.
        /// </summary>
        public void SetCIEncoderZInputDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIEncoderZInputDigFltrTimebaseSrc(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseSrc"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderZInputDigFltrTimebaseRate(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseRate"/> property.
        /// </summary>
        public void SetCIEncoderZInputDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIEncoderZInputDigFltrTimebaseRate(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputDigFltrTimebaseRate"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZInputDigSyncEnable"/> property.
        /// </summary>
        public void GetCIEncoderZInputDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderZInputDigSyncEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZInputDigSyncEnable"/> property.
        /// </summary>
        public void SetCIEncoderZInputDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIEncoderZInputDigSyncEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZInputDigSyncEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZInputDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderZInputDigSyncEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZIndexEnable"/> property.
        /// </summary>
        public void GetCIEncoderZIndexEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIEncoderZIndexEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZIndexEnable"/> property.
        /// </summary>
        public void SetCIEncoderZIndexEnable(string channel, int data)
        {
            // Enabling the Z index is its own property. This method does not set ZIndexVal or
            // ZIndexPhase, so those keep their current or default values.
            Attributes.Channel.SetCIEncoderZIndexEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZIndexEnable"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZIndexEnable(string channel)
        {
            Attributes.Channel.ResetCIEncoderZIndexEnable(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZIndexVal"/> property.
        /// </summary>
        public void GetCIEncoderZIndexVal(string channel, out double data)
        {
            Attributes.Channel.GetCIEncoderZIndexVal(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZIndexVal"/> property.
        /// </summary>
        public void SetCIEncoderZIndexVal(string channel, double data)
        {
            // The index value is forwarded as a double without conversion. This method does not
            // relate it to any encoder units property.
            Attributes.Channel.SetCIEncoderZIndexVal(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZIndexVal"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZIndexVal(string channel)
        {
            Attributes.Channel.ResetCIEncoderZIndexVal(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIEncoder.ZIndexPhase"/> property.
        /// </summary>
        public void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data)
        {
            Attributes.Channel.GetCIEncoderZIndexPhase(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIEncoder.ZIndexPhase"/> property.
        /// </summary>
        public void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data)
        {
            // EncoderZIndexPhase1 is forwarded unchanged. The proxy does not check it against the
            // decoding type.
            Attributes.Channel.SetCIEncoderZIndexPhase(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIEncoder.ZIndexPhase"/> property to its default value.
        /// </summary>
        public void ResetCIEncoderZIndexPhase(string channel)
        {
            Attributes.Channel.ResetCIEncoderZIndexPhase(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIPulseWidth.Units"/> property.
        /// </summary>
        public void GetCIPulseWidthUnits(string channel, out TimeUnits3 data)
        {
            Attributes.Channel.GetCIPulseWidthUnits(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIPulseWidth.Units"/> property.
        /// </summary>
        public void SetCIPulseWidthUnits(string channel, TimeUnits3 data)
        {
            // TimeUnits3 is forwarded as is. Changing the units here does not rescale other pulse
            // width settings through this proxy.
            Attributes.Channel.SetCIPulseWidthUnits(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIPulseWidth.Units"/> property to its default value.
        /// </summary>
        public void ResetCIPulseWidthUnits(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthUnits(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIPulseWidth.Term"/> property.
        /// </summary>
        public void GetCIPulseWidthTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseWidthTerm(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIPulseWidth.Term"/> property.
        /// </summary>
        public void SetCIPulseWidthTerm(string channel, string data)
        {
            Attributes.Channel.SetCIPulseWidthTerm(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIPulseWidth.Term"/> property to its default value.
        /// </summary>
        public void ResetCIPulseWidthTerm(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthTerm(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIPulseWidth.TermCfg"/> property.
        /// </summary>
        public void GetCIPulseWidthTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIPulseWidthTermCfg(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIPulseWidth.TermCfg"/> property.
        /// </summary>
        public void SetCIPulseWidthTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIPulseWidthTermCfg(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIPulseWidth.TermCfg"/> property to its default value.
        /// </summary>
        public void ResetCIPulseWidthTermCfg(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthTermCfg(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIPulseWidth.LogicLvlBehavior"/> property.
        /// </summary>
        public void GetCIPulseWidthLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIPulseWidthLogicLvlBehavior(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIPulseWidth.LogicLvlBehavior"/> property.
        /// </summary>
        public void SetCIPulseWidthLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIPulseWidthLogicLvlBehavior(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIPulseWidth.LogicLvlBehavior"/> property to its default value.
        /// </summary>
        public void ResetCIPulseWidthLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthLogicLvlBehavior(channel);
        }

        /// <summary>
        /// Gets the value of the <see cref="CIPulseWidth.DigFltrEnable"/> property.
        /// </summary>
        public void GetCIPulseWidthDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseWidthDigFltrEnable(channel, out data);
        }

        /// <summary>
        /// Sets the value of the <see cref="CIPulseWidth.DigFltrEnable"/> property.
        /// </summary>
        public void SetCIPulseWidthDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseWidthDigFltrEnable(channel, data);
        }

        /// <summary>
        /// Resets the value of the <see cref="CIPulseWidth.DigFltrEnable"/> property to its default value.
        /// </summary>
        public void ResetCIPulseWidthDigFltrEnable(string channel)
        {
            // This is the last member in this part. Like the others, a failure in
            // Attributes.Channel is not caught, so callers handle it where they call the proxy.
            Attributes.Channel.ResetCIPulseWidthDigFltrEnable(channel);
        }
    }
}
