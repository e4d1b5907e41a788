namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
    using System;

    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// The public property and the interface method share one name. This compiles only because
        /// the method is implemented explicitly: code holding a DaqTask sees the delegate property,
        /// while code holding an IDaqTask reaches the forwarding method. Making the method implicit
        /// would cause a name clash.
        /// </summary>
        public DaqTask.AddGlobalChansToTaskDelegate AddGlobalChansToTask { get; set; }
        void IDaqTask.AddGlobalChansToTask(string channelNames)
        {
            // The null-conditional operator reads the property once. A null delegate makes the
            // call a silent no-op instead of throwing NullReferenceException. The instance that
            // was checked is the one invoked, even if the property is reassigned in between. The
            // channel list string reaches the delegate unchanged, with no splitting or validation
            // here.
            this.AddGlobalChansToTask?.Invoke(channelNames);
        }

        /// <summary>
        /// A test can record that a start was requested, or throw from its delegate to simulate a
        /// driver failure. Nothing here catches exceptions, so whatever the delegate throws reaches
        /// the caller directly.
        /// </summary>
        public DaqTask.StartTaskDelegate StartTask { get; set; }
        void IDaqTask.StartTask()
        {
            this.StartTask?.Invoke();
        }

        /// <summary>
        /// The fake does not track whether the task is running. A stop before any start, or two
        /// stops in a row, is passed through exactly as made.
        /// </summary>
        public DaqTask.StopTaskDelegate StopTask { get; set; }
        void IDaqTask.StopTask()
        {
            this.StopTask?.Invoke();
        }

        /// <summary>
        /// Clearing does not reset the fake: the delegate properties stay assigned, so calls made
        /// after ClearTask still reach them.
        /// </summary>
        public DaqTask.ClearTaskDelegate ClearTask { get; set; }
        void IDaqTask.ClearTask()
        {
            this.ClearTask?.Invoke();
        }

        /// <summary>
        /// The timeout reaches the delegate as given. With no delegate set, the call returns at
        /// once whatever the value, so a test only blocks here if its own delegate blocks.
        /// </summary>
        public DaqTask.WaitUntilTaskDoneDelegate WaitUntilTaskDone { get; set; }
        void IDaqTask.WaitUntilTaskDone(double timeToWait)
        {
            this.WaitUntilTaskDone?.Invoke(timeToWait);
        }

        /// <summary>
        /// The delegate type carries the out parameter through, so a test supplies the timestamp by
        /// assigning it inside its delegate.
        /// </summary>
        public DaqTask.WaitForValidTimestampDelegate WaitForValidTimestamp { get; set; }
        void IDaqTask.WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out DateTime timestamp)
        {
            // An out parameter must be definitely assigned before the method returns, and the
            // null-conditional call below may be skipped. Presetting default(DateTime) satisfies
            // the compiler and gives callers a predictable value when no delegate is set. A
            // delegate that does run must assign its own out argument, so it overwrites this
            // value.
            timestamp = default(DateTime);
            // The caller's out variable itself is passed on as out, so the delegate writes
            // straight into the caller's storage.
            this.WaitForValidTimestamp?.Invoke(timestampEvent, timeout, out timestamp);
        }

        /// <summary>
        /// When no delegate is assigned, the caller always receives 0. A test that needs any other
        /// result must assign a delegate that writes that value.
        /// </summary>
        public DaqTask.IsTaskDoneDelegate IsTaskDone { get; set; }
        void IDaqTask.IsTaskDone(out int isTaskDone)
        {
            // The preset is needed for the same definite-assignment reason as the timestamp above.
            // 0 is exactly what the caller sees while IsTaskDone is null.
            isTaskDone = 0;
            this.IsTaskDone?.Invoke(out isTaskDone);
        }

        /// <summary>
        /// The TaskMode value is forwarded without interpretation. Every mode goes to the same
        /// delegate, so a test tells modes apart by inspecting action.
        /// </summary>
        public DaqTask.TaskControlDelegate TaskControl { get; set; }
        void IDaqTask.TaskControl(TaskMode action)
        {
            this.TaskControl?.Invoke(action);
        }

        /// <summary>
        /// The index is not range-checked here. Whatever the delegate writes for an index,
        /// including null for one it does not know, is what the caller receives.
        /// </summary>
        public DaqTask.GetNthTaskChannelDelegate GetNthTaskChannel { get; set; }
        void IDaqTask.GetNthTaskChannel(uint index, out string buffer)
        {
            // The preset is required because the out must be assigned even when the delegate is
            // absent. Callers of an unconfigured fake therefore get a null buffer, not an empty
            // string.
            buffer = null;
            this.GetNthTaskChannel?.Invoke(index, out buffer);
        }

        /// <summary>
        /// Follows GetNthTaskChannel for devices, with the same null default and the same lack of
        /// bounds checking on index.
        /// </summary>
        public DaqTask.GetNthTaskDeviceDelegate GetNthTaskDevice { get; set; }
        void IDaqTask.GetNthTaskDevice(uint index, out string buffer)
        {
            // Keeps the out assigned when GetNthTaskDevice is unset. For example, a fake with only
            // GetNthTaskChannel assigned returns null here for index 0.
            buffer = null;
            this.GetNthTaskDevice?.Invoke(index, out buffer);
        }

        /// <summary>
        /// Registering through the fake never invokes the callback. The delegate receives the
        /// callback and callbackData, so a test can store them and fire the callback itself to
        /// simulate an event.
        /// </summary>
        public DaqTask.RegisterEveryNSamplesEventDelegate RegisterEveryNSamplesEvent { get; set; }
        void IDaqTask.RegisterEveryNSamplesEvent(EveryNsamplesEventType everyNsamplesEventType, uint nSamples, uint options, DAQmxEveryNSamplesEventCallbackPtr callbackFunction, object callbackData)
        {
            // nSamples and options are forwarded unchanged, including 0. Any validation of those
            // values is left to the test's delegate.
            this.RegisterEveryNSamplesEvent?.Invoke(everyNsamplesEventType, nSamples, options, callbackFunction, callbackData);
        }

        /// <summary>
        /// Uses the same capture pattern as the every-N-samples registration: the done callback and
        /// its state object are handed over untouched and run only if the test calls them.
        /// </summary>
        public DaqTask.RegisterDoneEventDelegate RegisterDoneEvent { get; set; }
        void IDaqTask.RegisterDoneEvent(uint options, DAQmxDoneEventCallbackPtr callbackFunction, object callbackData)
        {
            // callbackData is passed as the same object reference, so a test firing the callback
            // can give the original state back to the code under test.
            this.RegisterDoneEvent?.Invoke(options, callbackFunction, callbackData);
        }

        /// <summary>
        /// The Signal2 value selects nothing here. Every signal goes to the one delegate, which
        /// must branch on signalID if a test needs per-signal behaviour.
        /// </summary>
        public DaqTask.RegisterSignalEventDelegate RegisterSignalEvent { get; set; }
        void IDaqTask.RegisterSignalEvent(Signal2 signalID, uint options, DAQmxSignalEventCallbackPtr callbackFunction, object callbackData)
        {
            // The fake stores nothing, so registering twice calls the delegate twice. Deciding
            // what a duplicate registration means is up to the test.
            this.RegisterSignalEvent?.Invoke(signalID, options, callbackFunction, callbackData);
        }

        /// <summary>
        /// The channel-creation methods only forward their parameter lists. The fake records no
        /// channel, so later GetNthTaskChannel results depend entirely on what the test's delegates
        /// remember.
        /// </summary>
        public DaqTask.CreateAIVoltageChanDelegate CreateAIVoltageChan { get; set; }
        void IDaqTask.CreateAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName)
        {
            // minVal and maxVal are not compared. A call with minVal above maxVal, for instance 10
            // and -10, reaches the delegate exactly as passed.
            this.CreateAIVoltageChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, customScaleName);
        }

        /// <summary>
        /// The fake applies no rules between parameters. extShuntResistorVal is forwarded together
        /// with shuntResistorLoc whatever location is chosen.
        /// </summary>
        public DaqTask.CreateAICurrentChanDelegate CreateAICurrentChan { get; set; }
        void IDaqTask.CreateAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
        {
            this.CreateAICurrentChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, customScaleName);
        }

        /// <summary>
        /// Takes the same arguments as CreateAIVoltageChan but uses its own delegate. A test that
        /// sets only CreateAIVoltageChan will see this call ignored without any error.
        /// </summary>
        public DaqTask.CreateAIVoltageRMSChanDelegate CreateAIVoltageRMSChan { get; set; }
        void IDaqTask.CreateAIVoltageRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName)
        {
            this.CreateAIVoltageRMSChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, customScaleName);
        }

        /// <summary>
        /// Matches CreateAICurrentChan's arguments but routes to a separate delegate property, so
        /// assigning one does not cover the other.
        /// </summary>
        public DaqTask.CreateAICurrentRMSChanDelegate CreateAICurrentRMSChan { get; set; }
        void IDaqTask.CreateAICurrentRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
        {
            this.CreateAICurrentRMSChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, customScaleName);
        }

        /// <summary>
        /// cjcVal and cjcChannel are both forwarded whatever cjcSource is. A null cjcChannel is
        /// passed through without a check.
        /// </summary>
        public DaqTask.CreateAIThrmcplChanDelegate CreateAIThrmcplChan { get; set; }
        void IDaqTask.CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
        {
            this.CreateAIThrmcplChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, thermocoupleType, cjcSource, cjcVal, cjcChannel);
        }

        /// <summary>
        /// r0 and currentExcitVal are plain doubles forwarded as given, so zero or negative values
        /// reach the delegate without rejection.
        /// </summary>
        public DaqTask.CreateAIRTDChanDelegate CreateAIRTDChan { get; set; }
        void IDaqTask.CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0)
        {
            this.CreateAIRTDChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, rtdType, resistanceConfig, currentExcitSource, currentExcitVal, r0);
        }

        /// <summary>
        /// The coefficients a, b and c are forwarded by position. All three are doubles, so
        /// swapping two of them while editing this line would still compile and would reorder them
        /// for the delegate without warning.
        /// </summary>
        public DaqTask.CreateAIThrmstrChanIexDelegate CreateAIThrmstrChanIex { get; set; }
        void IDaqTask.CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c)
        {
            this.CreateAIThrmstrChanIex?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, a, b, c);
        }

        /// <summary>
        /// Adds r1 after the three coefficients, compared with CreateAIThrmstrChanIex. The argument
        /// order must match the delegate type exactly, and the compiler cannot catch a swap among
        /// these double parameters.
        /// </summary>
        public DaqTask.CreateAIThrmstrChanVexDelegate CreateAIThrmstrChanVex { get; set; }
        void IDaqTask.CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1)
        {
            this.CreateAIThrmstrChanVex?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, voltageExcitSource, voltageExcitVal, a, b, c, r1);
        }

        /// <summary>
        /// thresholdLevel and hysteresis pass through unchanged, and a null customScaleName is
        /// forwarded as null.
        /// </summary>
        public DaqTask.CreateAIFreqVoltageChanDelegate CreateAIFreqVoltageChan { get; set; }
        void IDaqTask.CreateAIFreqVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits units, double thresholdLevel, double hysteresis, string customScaleName)
        {
            this.CreateAIFreqVoltageChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, thresholdLevel, hysteresis, customScaleName);
        }

        /// <summary>
        /// The ResistanceUnits2 value and the excitation settings are forwarded as they are;
        /// nothing is derived or computed here.
        /// </summary>
        public DaqTask.CreateAIResistanceChanDelegate CreateAIResistanceChan { get; set; }
        void IDaqTask.CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            this.CreateAIResistanceChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, customScaleName);
        }

        /// <summary>
        /// Fourteen arguments are forwarded in declaration order. Eight of them are doubles, so
        /// keeping this order in step with the delegate type matters most when changing the method,
        /// since swapped doubles still compile.
        /// </summary>
        public DaqTask.CreateAIStrainGageChanDelegate CreateAIStrainGageChan { get; set; }
        void IDaqTask.CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName)
        {
            this.CreateAIStrainGageChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, strainConfig, voltageExcitSource, voltageExcitVal, gageFactor, initialBridgeVoltage, nominalGageResistance, poissonRatio, leadWireResistance, customScaleName);
        }

        /// <summary>
        /// rosetteMeasTypes is an array, so the delegate receives the caller's own instance rather
        /// than a copy. Any change the delegate makes to its elements is visible to the caller, and
        /// a null array is forwarded as null.
        /// </summary>
        public DaqTask.CreateAIRosetteStrainGageChanDelegate CreateAIRosetteStrainGageChan { get; set; }
        void IDaqTask.CreateAIRosetteStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainGageRosetteType rosetteType, double gageOrientation, int[] rosetteMeasTypes, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double nominalGageResistance, double poissonRatio, double leadWireResistance)
        {
            // Unlike the single-gage variant, no initialBridgeVoltage or customScaleName is part
            // of this argument list.
            this.CreateAIRosetteStrainGageChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, rosetteType, gageOrientation, rosetteMeasTypes, strainConfig, voltageExcitSource, voltageExcitVal, gageFactor, nominalGageResistance, poissonRatio, leadWireResistance);
        }

        /// <summary>
        /// The two-point methods forward a pair of electrical values and a pair of physical values.
        /// The fake does not check that the points differ, so equal points such as 0 and 0 still
        /// reach the delegate.
        /// </summary>
        public DaqTask.CreateAIForceBridgeTwoPointLinChanDelegate CreateAIForceBridgeTwoPointLinChan { get; set; }
        void IDaqTask.CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIForceBridgeTwoPointLinChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleName);
        }

        /// <summary>
        /// electricalVals and physicalVals are forwarded as the same array references, with no
        /// check that their lengths match. A test delegate can assert on that if it matters.
        /// </summary>
        public DaqTask.CreateAIForceBridgeTableChanDelegate CreateAIForceBridgeTableChan { get; set; }
        void IDaqTask.CreateAIForceBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIForceBridgeTableChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, electricalUnits, physicalVals, physicalUnits, customScaleName);
        }

        /// <summary>
        /// forwardCoeffs and reverseCoeffs are passed through without inspection; empty arrays and
        /// null both reach the delegate as given.
        /// </summary>
        public DaqTask.CreateAIForceBridgePolynomialChanDelegate CreateAIForceBridgePolynomialChan { get; set; }
        void IDaqTask.CreateAIForceBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIForceBridgePolynomialChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, reverseCoeffs, electricalUnits, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Pressure form of the two-point bridge method: the same parameter shape apart from
        /// PressureUnits, routed to its own delegate property.
        /// </summary>
        public DaqTask.CreateAIPressureBridgeTwoPointLinChanDelegate CreateAIPressureBridgeTwoPointLinChan { get; set; }
        void IDaqTask.CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIPressureBridgeTwoPointLinChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Has the same shape as the force table method, with PressureUnits. Both value arrays are
        /// forwarded by reference, and their lengths are not compared.
        /// </summary>
        public DaqTask.CreateAIPressureBridgeTableChanDelegate CreateAIPressureBridgeTableChan { get; set; }
        void IDaqTask.CreateAIPressureBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIPressureBridgeTableChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, electricalUnits, physicalVals, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Pressure form of the polynomial bridge method. The two coefficient arrays are forwarded
        /// as given, in forward-then-reverse order.
        /// </summary>
        public DaqTask.CreateAIPressureBridgePolynomialChanDelegate CreateAIPressureBridgePolynomialChan { get; set; }
        void IDaqTask.CreateAIPressureBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAIPressureBridgePolynomialChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, reverseCoeffs, electricalUnits, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Torque form of the two-point bridge method, using TorqueUnits. Equal or reversed points
        /// are forwarded just as with force and pressure.
        /// </summary>
        public DaqTask.CreateAITorqueBridgeTwoPointLinChanDelegate CreateAITorqueBridgeTwoPointLinChan { get; set; }
        void IDaqTask.CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAITorqueBridgeTwoPointLinChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Torque form of the table bridge method. The array references reach the delegate
        /// unchanged and unchecked.
        /// </summary>
        public DaqTask.CreateAITorqueBridgeTableChanDelegate CreateAITorqueBridgeTableChan { get; set; }
        void IDaqTask.CreateAITorqueBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAITorqueBridgeTableChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, electricalUnits, physicalVals, physicalUnits, customScaleName);
        }

        /// <summary>
        /// Torque form of the polynomial bridge method, with the same coefficient handling as the
        /// force and pressure forms.
        /// </summary>
        public DaqTask.CreateAITorqueBridgePolynomialChanDelegate CreateAITorqueBridgePolynomialChan { get; set; }
        void IDaqTask.CreateAITorqueBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
        {
            this.CreateAITorqueBridgePolynomialChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, reverseCoeffs, electricalUnits, physicalUnits, customScaleName);
        }

        /// <summary>
        /// This bridge method takes no points, tables or coefficients. The BridgeUnits value is
        /// forwarded without being used by the fake.
        /// </summary>
        public DaqTask.CreateAIBridgeChanDelegate CreateAIBridgeChan { get; set; }
        void IDaqTask.CreateAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, BridgeUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, string customScaleName)
        {
            this.CreateAIBridgeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, customScaleName);
        }

        /// <summary>
        /// useExcitForScaling is an int forwarded as it is. The fake does not map it to a boolean,
        /// so any value, not only 0 or 1, reaches the delegate.
        /// </summary>
        public DaqTask.CreateAIVoltageChanWithExcitDelegate CreateAIVoltageChanWithExcit { get; set; }
        void IDaqTask.CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName)
        {
            this.CreateAIVoltageChanWithExcit?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, useExcitForScaling, customScaleName);
        }

        /// <summary>
        /// Only three arguments are forwarded here; no range or custom scale name is part of this
        /// call.
        /// </summary>
        public DaqTask.CreateAITempBuiltInSensorChanDelegate CreateAITempBuiltInSensorChan { get; set; }
        void IDaqTask.CreateAITempBuiltInSensorChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units)
        {
            this.CreateAITempBuiltInSensorChan?.Invoke(physicalChannel, nameToAssignToChannel, units);
        }

        /// <summary>
        /// sensitivity and its units are forwarded separately, and no conversion between
        /// sensitivity units happens here.
        /// </summary>
        public DaqTask.CreateAIAccelChanDelegate CreateAIAccelChan { get; set; }
        void IDaqTask.CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            this.CreateAIAccelChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleName);
        }

        /// <summary>
        /// Shares the accelerometer method's parameter layout with VelocityUnits in place of the
        /// acceleration units, and uses its own delegate.
        /// </summary>
        public DaqTask.CreateAIVelocityIEPEChanDelegate CreateAIVelocityIEPEChan { get; set; }
        void IDaqTask.CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            this.CreateAIVelocityIEPEChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleName);
        }

        /// <summary>
        /// Same layout again with ForceUnits1 and its own sensitivity units. It is routed
        /// separately from the bridge-based force methods above.
        /// </summary>
        public DaqTask.CreateAIForceIEPEChanDelegate CreateAIForceIEPEChan { get; set; }
        void IDaqTask.CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            this.CreateAIForceIEPEChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleName);
        }

        /// <summary>
        /// The microphone method forwards no minVal or maxVal; micSensitivity and maxSndPressLevel
        /// take their place in the argument order.
        /// </summary>
        public DaqTask.CreateAIMicrophoneChanDelegate CreateAIMicrophoneChan { get; set; }
        void IDaqTask.CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            this.CreateAIMicrophoneChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, units, micSensitivity, maxSndPressLevel, currentExcitSource, currentExcitVal, customScaleName);
        }

        /// <summary>
        /// Holds the delegate for charge-channel creation. Like every auto-property here, it starts
        /// as null until a test assigns it.
        /// </summary>
        public DaqTask.CreateAIChargeChanDelegate CreateAIChargeChan { get; set; }
    }
}
