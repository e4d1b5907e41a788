/*
 * Configures a DAQmx task reached through this.handle: it adds channels of many kinds, sets sample
 * timing and start or reference triggers, gets and sets channel calibration dates, resets
 * attributes and reads analog samples. Every method follows one path: each string argument becomes
 * a UTF-8 byte array through Utf8.ConvertString, all arguments go in declared order to the
 * matching Native entry point after this.handle, and the returned status goes to
 * DaqException.ThrowOnError together with this.logger. The handle and the logger are the only
 * state the methods use, and none of them writes a field. The two multi-edge trigger methods first
 * split an EdgeConfiguration array into parallel slope and level arrays.
 */
using System;
using NationalInstruments.Internal;

namespace NationalInstruments.DAQmx.Api.Internal
{
    partial class DaqTask : IDaqTask, IDisposable
    {
        public virtual void CreateTEDSAIStrainGageChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,StrainUnits1 units,ExcitationSource voltageExcitSource,double voltageExcitVal,double initialBridgeVoltage,double leadWireResistance,string customScaleName)
        {
            // All three strings are converted before the native call, so if any conversion throws,
            // the native function is never reached and the task is not changed.
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            // The doubles and enum values pass through untouched; only the strings need
            // converting, because the native side receives byte arrays for them.
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIStrainGageChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */initialBridgeVoltage,/* 8 */leadWireResistance,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Same shape as the strain gage method, minus the bridge voltage and lead wire resistance,
        /// which leaves eight native arguments with customScaleName at index 7.
        /// </summary>
        public virtual void CreateTEDSAIForceBridgeChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,ForceUnits units,ExcitationSource voltageExcitSource,double voltageExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIForceBridgeChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Identical in layout to the force bridge method; only the units enum type differs, so the
        /// unit value is checked only by the C# type at compile time.
        /// </summary>
        public virtual void CreateTEDSAIPressureBridgeChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,PressureUnits units,ExcitationSource voltageExcitSource,double voltageExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPressureBridgeChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Eight native arguments in the same order as the other bridge methods, with TorqueUnits
        /// at index 4.
        /// </summary>
        public virtual void CreateTEDSAITorqueBridgeChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,TorqueUnits units,ExcitationSource voltageExcitSource,double voltageExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAITorqueBridgeChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Takes TEDSUnits rather than a quantity-specific unit enum, otherwise the argument order
        /// matches the other bridge methods.
        /// </summary>
        public virtual void CreateTEDSAIBridgeChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,TEDSUnits units,ExcitationSource voltageExcitSource,double voltageExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIBridgeChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// terminalConfig sits at index 2, which shifts minVal and maxVal to 3 and 4 compared with
        /// the bridge methods; keep this shift in mind when comparing marker numbers across
        /// methods.
        /// </summary>
        public virtual void CreateTEDSAIVoltageChanWithExcit(string physicalChannel,string nameToAssignToChannel,InputTermCfg terminalConfig,double minVal,double maxVal,TEDSUnits units,ExcitationSource voltageExcitSource,double voltageExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIVoltageChanWithExcit(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */terminalConfig,/* 3 */minVal,/* 4 */maxVal,/* 5 */units,/* 6 */voltageExcitSource,/* 7 */voltageExcitVal,/* 8 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Uses a current excitation source and value at indices 6 and 7 where the voltage-excited
        /// methods pass voltage excitation.
        /// </summary>
        public virtual void CreateTEDSAIAccelChan(string physicalChannel,string nameToAssignToChannel,InputTermCfg terminalConfig,double minVal,double maxVal,AccelUnits2 units,ExcitationSource currentExcitSource,double currentExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIAccelChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */terminalConfig,/* 3 */minVal,/* 4 */maxVal,/* 5 */units,/* 6 */currentExcitSource,/* 7 */currentExcitVal,/* 8 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Same nine-argument layout as the accelerometer method, with ForceUnits1 at index 5.
        /// </summary>
        public virtual void CreateTEDSAIForceIEPEChan(string physicalChannel,string nameToAssignToChannel,InputTermCfg terminalConfig,double minVal,double maxVal,ForceUnits1 units,ExcitationSource currentExcitSource,double currentExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIForceIEPEChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */terminalConfig,/* 3 */minVal,/* 4 */maxVal,/* 5 */units,/* 6 */currentExcitSource,/* 7 */currentExcitVal,/* 8 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Has no minVal or maxVal; maxSndPressLevel follows units at index 4, so the current
        /// excitation pair moves to 5 and 6 and the scale name to 7.
        /// </summary>
        public virtual void CreateTEDSAIMicrophoneChan(string physicalChannel,string nameToAssignToChannel,InputTermCfg terminalConfig,SoundPressureUnits1 units,double maxSndPressLevel,ExcitationSource currentExcitSource,double currentExcitVal,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIMicrophoneChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */terminalConfig,/* 3 */units,/* 4 */maxSndPressLevel,/* 5 */currentExcitSource,/* 6 */currentExcitVal,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Adds the excitation frequency at index 7 and the wire mode at 8. The parameter
        /// ACExcitWireMode has the same name as its type, and inside the method that name refers to
        /// the parameter.
        /// </summary>
        public virtual void CreateTEDSAIPosLVDTChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,LengthUnits2 units,ExcitationSource voltageExcitSource,double voltageExcitVal,double voltageExcitFreq,ACExcitWireMode ACExcitWireMode,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPosLVDTChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */voltageExcitFreq,/* 8 */ACExcitWireMode,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Same ten-argument layout as the LVDT method, with angle units in place of length units.
        /// </summary>
        public virtual void CreateTEDSAIPosRVDTChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,AngleUnits1 units,ExcitationSource voltageExcitSource,double voltageExcitVal,double voltageExcitFreq,ACExcitWireMode ACExcitWireMode,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPosRVDTChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */voltageExcitSource,/* 6 */voltageExcitVal,/* 7 */voltageExcitFreq,/* 8 */ACExcitWireMode,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// The shortest analog output layout: two converted names, the range, the units and the
        /// scale name, six arguments in all.
        /// </summary>
        public virtual void CreateAOVoltageChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,VoltageUnits2 units,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateAOVoltageChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Mirrors the voltage output method exactly, with CurrentUnits2 at index 4.
        /// </summary>
        public virtual void CreateAOCurrentChan(string physicalChannel,string nameToAssignToChannel,double minVal,double maxVal,CurrentUnits2 units,string customScaleName)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateAOCurrentChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Has no custom scale name, so only two strings are converted; type, freq, amplitude and
        /// offset follow at indices 2 to 5.
        /// </summary>
        public virtual void CreateAOFuncGenChan(string physicalChannel,string nameToAssignToChannel,FuncGenType type,double freq,double amplitude,double offset)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateAOFuncGenChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */type,/* 3 */freq,/* 4 */amplitude,/* 5 */offset),this.logger);
        }

        /// <summary>
        /// The first string names digital lines rather than a physical channel; lineGrouping is the
        /// only non-string argument.
        /// </summary>
        public virtual void CreateDIChan(string lines,string nameToAssignToLines,LineGrouping lineGrouping)
        {
            byte[] lines_native = Utf8.ConvertString(lines);
            byte[] nameToAssignToLines_native = Utf8.ConvertString(nameToAssignToLines);
            DaqException.ThrowOnError(Native.DAQmxCreateDIChan(this.handle,/* 0 */lines_native,/* 1 */nameToAssignToLines_native,/* 2 */lineGrouping),this.logger);
        }

        public virtual void CreateDOChan(string lines,string nameToAssignToLines,LineGrouping lineGrouping)
        {
            byte[] lines_native = Utf8.ConvertString(lines);
            byte[] nameToAssignToLines_native = Utf8.ConvertString(nameToAssignToLines);
            // Same three native arguments in the same order as CreateDIChan, only spread over
            // several lines.
            DaqException.ThrowOnError(Native.DAQmxCreateDOChan(this.handle,
                /* 0 */lines_native,
                /* 1 */nameToAssignToLines_native,
                /* 2 */lineGrouping),
                this.logger);
        }

        /// <summary>
        /// divisor is a uint and goes to the native call unchanged at index 8, so a negative value
        /// cannot reach it from here.
        /// </summary>
        public virtual void CreateCIFreqChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,FrequencyUnits3 units,Edge1 edge,CounterFrequencyMethod measMethod,double measTime,uint divisor,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIFreqChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */edge,/* 6 */measMethod,/* 7 */measTime,/* 8 */divisor,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Same ten-argument layout as the frequency method, differing only in the units type at
        /// index 4.
        /// </summary>
        public virtual void CreateCIPeriodChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,TimeUnits3 units,Edge1 edge,CounterFrequencyMethod measMethod,double measTime,uint divisor,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIPeriodChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */edge,/* 6 */measMethod,/* 7 */measTime,/* 8 */divisor,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// No range or scale name; initialCount is a uint at index 3 and the count direction
        /// follows at 4.
        /// </summary>
        public virtual void CreateCICountEdgesChan(string counter,string nameToAssignToChannel,Edge1 edge,uint initialCount,CountDirection1 countDirection)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateCICountEdgesChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */edge,/* 3 */initialCount,/* 4 */countDirection),this.logger);
        }

        /// <summary>
        /// The range is given as minFreq and maxFreq at indices 2 and 3 and there is no units
        /// argument, so edge sits at 4.
        /// </summary>
        public virtual void CreateCIDutyCycleChan(string counter,string nameToAssignToChannel,double minFreq,double maxFreq,Edge1 edge,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIDutyCycleChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minFreq,/* 3 */maxFreq,/* 4 */edge,/* 5 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// startingEdge at index 5 is the only edge argument, between the units and the scale name.
        /// </summary>
        public virtual void CreateCIPulseWidthChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,TimeUnits3 units,Edge1 startingEdge,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIPulseWidthChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */startingEdge,/* 6 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// No edge argument at all, so customScaleName moves up to index 5.
        /// </summary>
        public virtual void CreateCISemiPeriodChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,TimeUnits3 units,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCISemiPeriodChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Two edges at indices 5 and 6, passed in the order firstEdge then secondEdge; swapping
        /// the parameters swaps them natively.
        /// </summary>
        public virtual void CreateCITwoEdgeSepChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,TimeUnits3 units,Edge1 firstEdge,Edge1 secondEdge,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCITwoEdgeSepChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units,/* 5 */firstEdge,/* 6 */secondEdge,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// No scale name, so the call has five arguments and only two strings are converted.
        /// </summary>
        public virtual void CreateCIPulseChanFreq(string counter,string nameToAssignToChannel,double minVal,double maxVal,FrequencyUnits2 units)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanFreq(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units),this.logger);
        }

        /// <summary>
        /// Same five-argument layout as CreateCIPulseChanFreq, with TimeUnits2 for units.
        /// </summary>
        public virtual void CreateCIPulseChanTime(string counter,string nameToAssignToChannel,double minVal,double maxVal,TimeUnits2 units)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanTime(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */units),this.logger);
        }

        /// <summary>
        /// sourceTerminal is a third string, converted like the others and passed at index 2, which
        /// pushes minVal and maxVal to 3 and 4.
        /// </summary>
        public virtual void CreateCIPulseChanTicks(string counter,string nameToAssignToChannel,string sourceTerminal,double minVal,double maxVal)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] sourceTerminal_native = Utf8.ConvertString(sourceTerminal);
            DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanTicks(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */sourceTerminal_native,/* 3 */minVal,/* 4 */maxVal),this.logger);
        }

        /// <summary>
        /// ZidxEnable is an int, not a bool, and is forwarded as is; ZidxVal and ZidxPhase follow
        /// at 4 and 5, and distPerPulse and initialPos at 7 and 8.
        /// </summary>
        public virtual void CreateCILinEncoderChan(string counter,string nameToAssignToChannel,EncoderType2 decodingType,int ZidxEnable,double ZidxVal,EncoderZIndexPhase1 ZidxPhase,LengthUnits3 units,double distPerPulse,double initialPos,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCILinEncoderChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */decodingType,/* 3 */ZidxEnable,/* 4 */ZidxVal,/* 5 */ZidxPhase,/* 6 */units,/* 7 */distPerPulse,/* 8 */initialPos,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Same layout as the linear encoder method except pulsesPerRev, a uint at index 7, where
        /// the linear method passes a double distance per pulse.
        /// </summary>
        public virtual void CreateCIAngEncoderChan(string counter,string nameToAssignToChannel,EncoderType2 decodingType,int ZidxEnable,double ZidxVal,EncoderZIndexPhase1 ZidxPhase,AngleUnits2 units,uint pulsesPerRev,double initialAngle,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIAngEncoderChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */decodingType,/* 3 */ZidxEnable,/* 4 */ZidxVal,/* 5 */ZidxPhase,/* 6 */units,/* 7 */pulsesPerRev,/* 8 */initialAngle,/* 9 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// The range comes before decodingType here, the reverse of the encoder position methods,
        /// so indices 2 to 4 are minVal, maxVal and decodingType.
        /// </summary>
        public virtual void CreateCILinVelocityChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,EncoderType2 decodingType,VelocityUnits units,double distPerPulse,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCILinVelocityChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */decodingType,/* 5 */units,/* 6 */distPerPulse,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Mirrors the linear velocity method, with a uint pulsesPerRev at index 6 in place of
        /// distPerPulse.
        /// </summary>
        public virtual void CreateCIAngVelocityChan(string counter,string nameToAssignToChannel,double minVal,double maxVal,EncoderType2 decodingType,AngularVelocityUnits units,uint pulsesPerRev,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIAngVelocityChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */minVal,/* 3 */maxVal,/* 4 */decodingType,/* 5 */units,/* 6 */pulsesPerRev,/* 7 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// Five arguments: two converted names, units, syncMethod and the converted scale name at
        /// index 4.
        /// </summary>
        public virtual void CreateCIGPSTimestampChan(string counter,string nameToAssignToChannel,TimeUnits units,GpsSignalType1 syncMethod,string customScaleName)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] customScaleName_native = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateCIGPSTimestampChan(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */units,/* 3 */syncMethod,/* 4 */customScaleName_native),this.logger);
        }

        /// <summary>
        /// No range; idleState, initialDelay, freq and dutyCycle take indices 3 to 6 after the
        /// units.
        /// </summary>
        public virtual void CreateCOPulseChanFreq(string counter,string nameToAssignToChannel,FrequencyUnits2 units,Level1 idleState,double initialDelay,double freq,double dutyCycle)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanFreq(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */units,/* 3 */idleState,/* 4 */initialDelay,/* 5 */freq,/* 6 */dutyCycle),this.logger);
        }

        /// <summary>
        /// Same layout as the frequency pulse method, with lowTime and highTime at indices 5 and 6.
        /// </summary>
        public virtual void CreateCOPulseChanTime(string counter,string nameToAssignToChannel,TimeUnits2 units,Level1 idleState,double initialDelay,double lowTime,double highTime)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanTime(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */units,/* 3 */idleState,/* 4 */initialDelay,/* 5 */lowTime,/* 6 */highTime),this.logger);
        }

        /// <summary>
        /// The delay and tick counts are ints, not doubles, and sourceTerminal at index 2 is the
        /// only extra string.
        /// </summary>
        public virtual void CreateCOPulseChanTicks(string counter,string nameToAssignToChannel,string sourceTerminal,Level1 idleState,int initialDelay,int lowTicks,int highTicks)
        {
            byte[] counter_native = Utf8.ConvertString(counter);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            byte[] sourceTerminal_native = Utf8.ConvertString(sourceTerminal);
            DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanTicks(this.handle,/* 0 */counter_native,/* 1 */nameToAssignToChannel_native,/* 2 */sourceTerminal_native,/* 3 */idleState,/* 4 */initialDelay,/* 5 */lowTicks,/* 6 */highTicks),this.logger);
        }

        /// <summary>
        /// outputEnable is an int forwarded unchanged; the two setpoints are passed at indices 2
        /// and 3.
        /// </summary>
        public virtual void CreateAIPowerChan(string physicalChannel,string nameToAssignToChannel,double voltageSetpoint,double currentSetpoint,int outputEnable)
        {
            byte[] physicalChannel_native = Utf8.ConvertString(physicalChannel);
            byte[] nameToAssignToChannel_native = Utf8.ConvertString(nameToAssignToChannel);
            DaqException.ThrowOnError(Native.DAQmxCreateAIPowerChan(this.handle,/* 0 */physicalChannel_native,/* 1 */nameToAssignToChannel_native,/* 2 */voltageSetpoint,/* 3 */currentSetpoint,/* 4 */outputEnable),this.logger);
        }


        /// <summary>
        /// Returns the five date parts through out parameters that the native call fills through
        /// ref.
        /// </summary>
        public virtual void GetAIChanCalCalDate(string channelName,out uint year,out uint month,out uint day,out uint hour,out uint minute)
        {
            byte[] channelName_native = Utf8.ConvertString(channelName);
            // Out parameters must be assigned before they can be passed by ref, so all five start
            // at 0; any part the native call does not write stays 0.
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalCalDate(this.handle,/* 0 */channelName_native,/* 1 */ref year,/* 2 */ref month,/* 3 */ref day,/* 4 */ref hour,/* 5 */ref minute),this.logger);
        }
        
        /// <summary>
        /// The five date parts go to the native call unchecked, so range checking is left entirely
        /// to the native side.
        /// </summary>
        public virtual void SetAIChanCalCalDate(string channelName,uint year,uint month,uint day,uint hour,uint minute)
        {
            byte[] channelName_native = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalCalDate(this.handle,/* 0 */channelName_native,/* 1 */year,/* 2 */month,/* 3 */day,/* 4 */hour,/* 5 */minute),this.logger);
        }
        
        /// <summary>
        /// Same pattern as GetAIChanCalCalDate: zeroed outs, then filled by the native call through
        /// ref.
        /// </summary>
        public virtual void GetAIChanCalExpDate(string channelName,out uint year,out uint month,out uint day,out uint hour,out uint minute)
        {
            byte[] channelName_native = Utf8.ConvertString(channelName);
            // Zeroing is required for the ref passing below; without it the code would not
            // compile.
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            minute = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalExpDate(this.handle,/* 0 */channelName_native,/* 1 */ref year,/* 2 */ref month,/* 3 */ref day,/* 4 */ref hour,/* 5 */ref minute),this.logger);
        }
        
        /// <summary>
        /// Mirrors SetAIChanCalCalDate, with the same argument order from year down to minute.
        /// </summary>
        public virtual void SetAIChanCalExpDate(string channelName,uint year,uint month,uint day,uint hour,uint minute)
        {
            byte[] channelName_native = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalExpDate(this.handle,/* 0 */channelName_native,/* 1 */year,/* 2 */month,/* 3 */day,/* 4 */hour,/* 5 */minute),this.logger);
        }
        
        /// <summary>
        /// attribute is a raw int identifier passed through unchanged, so this code does no check
        /// that it names a channel attribute.
        /// </summary>
        public virtual void ResetChanAttribute(string channel,int attribute)
        {
            byte[] channel_native = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetChanAttribute(this.handle,/* 0 */channel_native,/* 1 */attribute),this.logger);
        }
        
        /// <summary>
        /// sampsPerChan is a ulong, so the count is never negative when it reaches the native call.
        /// </summary>
        public virtual void CfgSampClkTiming(string source,double rate,Edge activeEdge,AcquisitionType sampleMode,ulong sampsPerChan)
        {
            byte[] source_native = Utf8.ConvertString(source);
            DaqException.ThrowOnError(Native.DAQmxCfgSampClkTiming(this.handle,/* 0 */source_native,/* 1 */rate,/* 2 */activeEdge,/* 3 */sampleMode,/* 4 */sampsPerChan),this.logger);
        }
        
        /// <summary>
        /// No string arguments, so nothing is converted; only the mode and the count follow the
        /// handle.
        /// </summary>
        public virtual void CfgHandshakingTiming(AcquisitionType sampleMode,ulong sampsPerChan)
        {
            DaqException.ThrowOnError(Native.DAQmxCfgHandshakingTiming(this.handle,/* 0 */sampleMode,/* 1 */sampsPerChan),this.logger);
        }
        
        /// <summary>
        /// Imports a clock from sampleClkSrc; pauseWhen and readyEventActiveLevel sit at indices 5
        /// and 6, the same slots as in the export variant.
        /// </summary>
        public virtual void CfgBurstHandshakingTimingImportClock(AcquisitionType sampleMode,ulong sampsPerChan,double sampleClkRate,string sampleClkSrc,Edge1 sampleClkActiveEdge,Level1 pauseWhen,Polarity2 readyEventActiveLevel)
        {
            byte[] sampleClkSrc_native = Utf8.ConvertString(sampleClkSrc);
            DaqException.ThrowOnError(Native.DAQmxCfgBurstHandshakingTimingImportClock(this.handle,/* 0 */sampleMode,/* 1 */sampsPerChan,/* 2 */sampleClkRate,/* 3 */sampleClkSrc_native,/* 4 */sampleClkActiveEdge,/* 5 */pauseWhen,/* 6 */readyEventActiveLevel),this.logger);
        }
        
        /// <summary>
        /// Differs from the import variant at indices 3 and 4: an output terminal and a pulse
        /// polarity instead of a clock source and an active edge.
        /// </summary>
        public virtual void CfgBurstHandshakingTimingExportClock(AcquisitionType sampleMode,ulong sampsPerChan,double sampleClkRate,string sampleClkOutpTerm,Polarity2 sampleClkPulsePolarity,Level1 pauseWhen,Polarity2 readyEventActiveLevel)
        {
            byte[] sampleClkOutpTerm_native = Utf8.ConvertString(sampleClkOutpTerm);
            DaqException.ThrowOnError(Native.DAQmxCfgBurstHandshakingTimingExportClock(this.handle,/* 0 */sampleMode,/* 1 */sampsPerChan,/* 2 */sampleClkRate,/* 3 */sampleClkOutpTerm_native,/* 4 */sampleClkPulsePolarity,/* 5 */pauseWhen,/* 6 */readyEventActiveLevel),this.logger);
        }
        
        /// <summary>
        /// Two channel strings are converted, one for rising edges and one for falling edges, and
        /// passed in that order.
        /// </summary>
        public virtual void CfgChangeDetectionTiming(string risingEdgeChan,string fallingEdgeChan,AcquisitionType sampleMode,ulong sampsPerChan)
        {
            byte[] risingEdgeChan_native = Utf8.ConvertString(risingEdgeChan);
            byte[] fallingEdgeChan_native = Utf8.ConvertString(fallingEdgeChan);
            DaqException.ThrowOnError(Native.DAQmxCfgChangeDetectionTiming(this.handle,/* 0 */risingEdgeChan_native,/* 1 */fallingEdgeChan_native,/* 2 */sampleMode,/* 3 */sampsPerChan),this.logger);
        }
        
        /// <summary>
        /// Like CfgHandshakingTiming, it needs no conversion and forwards only the mode and the
        /// count.
        /// </summary>
        public virtual void CfgImplicitTiming(AcquisitionType sampleMode,ulong sampsPerChan)
        {
            DaqException.ThrowOnError(Native.DAQmxCfgImplicitTiming(this.handle,/* 0 */sampleMode,/* 1 */sampsPerChan),this.logger);
        }
        
        /// <summary>
        /// Takes exactly the same arguments in the same order as CfgSampClkTiming; only the native
        /// entry point differs.
        /// </summary>
        public virtual void CfgPipelinedSampClkTiming(string source,double rate,Edge activeEdge,AcquisitionType sampleMode,ulong sampsPerChan)
        {
            byte[] source_native = Utf8.ConvertString(source);
            DaqException.ThrowOnError(Native.DAQmxCfgPipelinedSampClkTiming(this.handle,/* 0 */source_native,/* 1 */rate,/* 2 */activeEdge,/* 3 */sampleMode,/* 4 */sampsPerChan),this.logger);
        }
        
        /// <summary>
        /// Resets by raw int identifier for the whole task; the Ex variant below narrows it by
        /// device names.
        /// </summary>
        public virtual void ResetTimingAttribute(int attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetTimingAttribute(this.handle,/* 0 */attribute),this.logger);
        }
        
        /// <summary>
        /// deviceNames is converted and passed before the attribute, at index 0.
        /// </summary>
        public virtual void ResetTimingAttributeEx(string deviceNames,int attribute)
        {
            byte[] deviceNames_native = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetTimingAttributeEx(this.handle,/* 0 */deviceNames_native,/* 1 */attribute),this.logger);
        }
        
        /// <summary>
        /// Takes no arguments beyond the handle.
        /// </summary>
        public virtual void DisableStartTrig()
        {
            DaqException.ThrowOnError(Native.DAQmxDisableStartTrig(this.handle),this.logger);
        }
        
        /// <summary>
        /// Two native arguments: the converted source and the edge.
        /// </summary>
        public virtual void CfgDigEdgeStartTrig(string triggerSource,Edge1 triggerEdge)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeStartTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerEdge),this.logger);
        }
        
        /// <summary>
        /// triggerLevel is a double passed unchanged after the slope.
        /// </summary>
        public virtual void CfgAnlgEdgeStartTrig(string triggerSource,Slope1 triggerSlope,double triggerLevel)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgEdgeStartTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerSlope,/* 2 */triggerLevel),this.logger);
        }
        
        /// <summary>
        /// Splits the EdgeConfiguration array into parallel slope and level arrays with a shared
        /// count; a null array yields null arrays and count 0, and an empty array yields empty
        /// arrays and count 0.
        /// </summary>
        public virtual void CfgAnlgMultiEdgeStartTrig(string triggerSources,EdgeConfiguration[] trigCfgs)
        {
            byte[] triggerSources_native = Utf8.ConvertString(triggerSources);
            // The length drives both array sizes and the count passed natively, so the three
            // always agree.
            int trigCfgs_native_length;
            if(trigCfgs != null){trigCfgs_native_length = trigCfgs.Length;}else{trigCfgs_native_length = 0;}
            int[] trigCfgs_native_slope;
            // For example, three configurations give an int[3] of slopes and a double[3] of
            // levels.
            if(trigCfgs != null){trigCfgs_native_slope = new int[trigCfgs_native_length];}else{trigCfgs_native_slope = null;}
            double[] trigCfgs_native_level;
            if(trigCfgs != null){trigCfgs_native_level = new double[trigCfgs_native_length];}else{trigCfgs_native_level = null;}
            int index0 = 0;
            // The guard matters because a do-while runs its body at least once; without it, a null
            // array would dereference null and an empty one would index past its end.
            if(index0 < trigCfgs_native_length)
            {
                do
                {
                    // Index i of both native arrays comes from configuration i, so the pairing of
                    // slope and level is kept by position.
                    trigCfgs_native_slope[index0] = trigCfgs[index0].slope;
                    trigCfgs_native_level[index0] = trigCfgs[index0].level;
                    ++index0;
                }while(index0 < trigCfgs_native_length);
            }
            // The length is cast to uint for the native count; it comes from an array length, so
            // it is never negative.
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgMultiEdgeStartTrig(this.handle,/* 0 */triggerSources_native,/* 1 */trigCfgs_native_slope,/* 2 */trigCfgs_native_level,/* 3 */(uint)trigCfgs_native_length),this.logger);
        }
        
        /// <summary>
        /// windowTop is passed before windowBottom, at indices 2 and 3.
        /// </summary>
        public virtual void CfgAnlgWindowStartTrig(string triggerSource,WindowTriggerCondition1 triggerWhen,double windowTop,double windowBottom)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowStartTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerWhen,/* 2 */windowTop,/* 3 */windowBottom),this.logger);
        }
        
        /// <summary>
        /// Converts the PrecisionDateTime to a CVIAbsoluteTime first; both overloads end in the
        /// same native call.
        /// </summary>
        public virtual void CfgTimeStartTrig(PrecisionDateTime when,Timescale2 timescale)
        {
            CVIAbsoluteTime when_native = DaqTypeConversion.PrecisionDateTimeToCVIAbsoluteTime(when);
            DaqException.ThrowOnError(Native.DAQmxCfgTimeStartTrig(this.handle,/* 0 */when_native,/* 1 */timescale),this.logger);
        }
        
        /// <summary>
        /// Same as the other overload, but the value comes from a DateTime through a different
        /// conversion helper.
        /// </summary>
        public virtual void CfgTimeStartTrig(DateTime when,Timescale2 timescale)
        {
            CVIAbsoluteTime when_native = DaqTypeConversion.DateTimeToCVIAbsoluteTime(when);
            DaqException.ThrowOnError(Native.DAQmxCfgTimeStartTrig(this.handle,/* 0 */when_native,/* 1 */timescale),this.logger);
        }
        
        /// <summary>
        /// The pattern is a string and is converted like the source before both go to the native
        /// call.
        /// </summary>
        public virtual void CfgDigPatternStartTrig(string triggerSource,string triggerPattern,DigitalPatternCondition1 triggerWhen)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            byte[] triggerPattern_native = Utf8.ConvertString(triggerPattern);
            DaqException.ThrowOnError(Native.DAQmxCfgDigPatternStartTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerPattern_native,/* 2 */triggerWhen),this.logger);
        }
        
        /// <summary>
        /// Takes no arguments beyond the handle.
        /// </summary>
        public virtual void DisableRefTrig()
        {
            DaqException.ThrowOnError(Native.DAQmxDisableRefTrig(this.handle),this.logger);
        }
        
        /// <summary>
        /// pretriggerSamples is a uint appended as the last argument, the pattern shared by every
        /// reference trigger method below.
        /// </summary>
        public virtual void CfgDigEdgeRefTrig(string triggerSource,Edge1 triggerEdge,uint pretriggerSamples)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeRefTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerEdge,/* 2 */pretriggerSamples),this.logger);
        }
        
        /// <summary>
        /// Same as the analog start edge trigger plus pretriggerSamples at index 3.
        /// </summary>
        public virtual void CfgAnlgEdgeRefTrig(string triggerSource,Slope1 triggerSlope,double triggerLevel,uint pretriggerSamples)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgEdgeRefTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerSlope,/* 2 */triggerLevel,/* 3 */pretriggerSamples),this.logger);
        }
        
        /// <summary>
        /// Builds the slope and level arrays exactly as CfgAnlgMultiEdgeStartTrig does, including
        /// null and empty handling; a change to one should be made to both.
        /// </summary>
        public virtual void CfgAnlgMultiEdgeRefTrigEx(string triggerSources,EdgeConfiguration[] trigCfgs,uint pretriggerSamples)
        {
            byte[] triggerSources_native = Utf8.ConvertString(triggerSources);
            int trigCfgs_native_length;
            if(trigCfgs != null){trigCfgs_native_length = trigCfgs.Length;}else{trigCfgs_native_length = 0;}
            int[] trigCfgs_native_slope;
            if(trigCfgs != null){trigCfgs_native_slope = new int[trigCfgs_native_length];}else{trigCfgs_native_slope = null;}
            double[] trigCfgs_native_level;
            if(trigCfgs != null){trigCfgs_native_level = new double[trigCfgs_native_length];}else{trigCfgs_native_level = null;}
            int index0 = 0;
            // Skips the loop when the count is 0, so null or empty input never reaches the
            // indexing below.
            if(index0 < trigCfgs_native_length)
            {
                do
                {
                    trigCfgs_native_slope[index0] = trigCfgs[index0].slope;
                    trigCfgs_native_level[index0] = trigCfgs[index0].level;
                    ++index0;
                }while(index0 < trigCfgs_native_length);
            }
            // pretriggerSamples follows the count, at index 4.
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgMultiEdgeRefTrigEx(this.handle,/* 0 */triggerSources_native,/* 1 */trigCfgs_native_slope,/* 2 */trigCfgs_native_level,/* 3 */(uint)trigCfgs_native_length,/* 4 */pretriggerSamples),this.logger);
        }
        
        /// <summary>
        /// Same as the window start trigger with pretriggerSamples appended at index 4.
        /// </summary>
        public virtual void CfgAnlgWindowRefTrig(string triggerSource,WindowTriggerCondition1 triggerWhen,double windowTop,double windowBottom,uint pretriggerSamples)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowRefTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerWhen,/* 2 */windowTop,/* 3 */windowBottom,/* 4 */pretriggerSamples),this.logger);
        }
        
        /// <summary>
        /// Same as the pattern start trigger with pretriggerSamples appended at index 3.
        /// </summary>
        public virtual void CfgDigPatternRefTrig(string triggerSource,string triggerPattern,DigitalPatternCondition1 triggerWhen,uint pretriggerSamples)
        {
            byte[] triggerSource_native = Utf8.ConvertString(triggerSource);
            byte[] triggerPattern_native = Utf8.ConvertString(triggerPattern);
            DaqException.ThrowOnError(Native.DAQmxCfgDigPatternRefTrig(this.handle,/* 0 */triggerSource_native,/* 1 */triggerPattern_native,/* 2 */triggerWhen,/* 3 */pretriggerSamples),this.logger);
        }
        
        /// <summary>
        /// Resets a trigger attribute by raw int identifier for the whole task.
        /// </summary>
        public virtual void ResetTrigAttribute(int attribute)
        {
            DaqException.ThrowOnError(Native.DAQmxResetTrigAttribute(this.handle,/* 0 */attribute),this.logger);
        }
        
        /// <summary>
        /// The buffer size passed to the native call is the full array length, not a per-channel
        /// count; the number read per channel comes back through sampsPerChanRead.
        /// </summary>
        public virtual void ReadAnalogF64(int numSampsPerChan,double timeout,FillMode fillMode,double[] readArray,out int sampsPerChanRead)
        {
            int length_readArray;
            // A null readArray gives a size of 0, and the null array itself is still forwarded.
            if(readArray != null){length_readArray = readArray.Length;}else{length_readArray = 0;}
            // Must be assigned before it can be passed by ref; it stays 0 unless the native call
            // writes it.
            sampsPerChanRead = 0;
            // The reserved argument is always passed as IntPtr.Zero.
            var reserved = System.IntPtr.Zero;
            // The array is passed as is, so the native call writes samples straight into the
            // caller's buffer.
            DaqException.ThrowOnError(Native.DAQmxReadAnalogF64(this.handle,/* 0 */numSampsPerChan,/* 1 */timeout,/* 2 */fillMode,/* 3 */readArray,/* 4 */(uint)length_readArray,/* 5 */ref sampsPerChanRead,/* 6 */reserved),this.logger);
        }

        /// <summary>
        /// Reads a single value through an out parameter filled by the native call through ref.
        /// </summary>
        public virtual void ReadAnalogScalarF64(double timeout,out double value)
        {
            // Initialised to 0 so it can be passed by ref; it stays 0 unless the native call
            // writes it.
            value = 0;
            var reserved = System.IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadAnalogScalarF64(this.handle,/* 0 */timeout,/* 1 */ref value,/* 2 */reserved),this.logger);
        }
    }
}
