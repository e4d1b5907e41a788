using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask : IDaqTask
    {
        #region Delegate函数声明

        #region AOChan

        // AOChan.AOTermCfg
        public delegate void GetAOTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.OutputTermCfg data);

        // AOChan.AOUsbXferReqCount
        public delegate void GetAOUsbXferReqCountDelegate(
            string channel,
            out uint data);

        // AOChan.AOUsbXferReqSize
        public delegate void GetAOUsbXferReqSizeDelegate(
            string channel,
            out uint data);

        // AOChan.AOUseOnlyOnBrdMem
        public delegate void GetAOUseOnlyOnBrdMemDelegate(
            string channel,
            out int data);

        // AOChan.AOVoltageCurrentLimit
        public delegate void GetAOVoltageCurrentLimitDelegate(
            string channel,
            out double data);

        // AOChan.AOVoltageUnits
        public delegate void GetAOVoltageUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 data);

        #endregion

        #region AdvTrig

        // AdvTrig.Type
        public delegate void GetAdvTrigTypeDelegate(
            out NationalInstruments.DAQmx.Api.Internal.TriggerType5 data);

        // AnlgEdgeRefTrig.Coupling
        public delegate void GetAnlgEdgeRefTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgEdgeRefTrig.DigFltrEnable
        public delegate void GetAnlgEdgeRefTrigDigFltrEnableDelegate(
            out int data);

        // AnlgEdgeRefTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgEdgeRefTrig.DigFltrTimebaseRate
        public delegate void GetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgEdgeRefTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgEdgeRefTrig.DigSyncEnable
        public delegate void GetAnlgEdgeRefTrigDigSyncEnableDelegate(
            out int data);

        // AnlgEdgeRefTrig.Hyst
        public delegate void GetAnlgEdgeRefTrigHystDelegate(
            out double data);

        // AnlgEdgeRefTrig.Lvl
        public delegate void GetAnlgEdgeRefTrigLvlDelegate(
            out double data);

        // AnlgEdgeRefTrig.Slope
        public delegate void GetAnlgEdgeRefTrigSlopeDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Slope1 data);

        // AnlgEdgeRefTrig.Src
        public delegate void GetAnlgEdgeRefTrigSrcDelegate(
            out string data);

        // AnlgEdgeStartTrig.Coupling
        public delegate void GetAnlgEdgeStartTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgEdgeStartTrig.DigFltrEnable
        public delegate void GetAnlgEdgeStartTrigDigFltrEnableDelegate(
            out int data);

        // AnlgEdgeStartTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgEdgeStartTrig.DigFltrTimebaseRate
        public delegate void GetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgEdgeStartTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgEdgeStartTrig.DigSyncEnable
        public delegate void GetAnlgEdgeStartTrigDigSyncEnableDelegate(
            out int data);

        // AnlgEdgeStartTrig.Hyst
        public delegate void GetAnlgEdgeStartTrigHystDelegate(
            out double data);

        // AnlgEdgeStartTrig.Lvl
        public delegate void GetAnlgEdgeStartTrigLvlDelegate(
            out double data);

        // AnlgEdgeStartTrig.Slope
        public delegate void GetAnlgEdgeStartTrigSlopeDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Slope1 data);

        // AnlgEdgeStartTrig.Src
        public delegate void GetAnlgEdgeStartTrigSrcDelegate(
            out string data);

        // AnlgLvlPauseTrig.Coupling
        public delegate void GetAnlgLvlPauseTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgLvlPauseTrig.DigFltrEnable
        public delegate void GetAnlgLvlPauseTrigDigFltrEnableDelegate(
            out int data);

        // AnlgLvlPauseTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgLvlPauseTrig.DigFltrTimebaseRate
        public delegate void GetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgLvlPauseTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgLvlPauseTrig.DigSyncEnable
        public delegate void GetAnlgLvlPauseTrigDigSyncEnableDelegate(
            out int data);

        // AnlgLvlPauseTrig.Hyst
        public delegate void GetAnlgLvlPauseTrigHystDelegate(
            out double data);

        // AnlgLvlPauseTrig.Lvl
        public delegate void GetAnlgLvlPauseTrigLvlDelegate(
            out double data);

        // AnlgLvlPauseTrig.Src
        public delegate void GetAnlgLvlPauseTrigSrcDelegate(
            out string data);

        // AnlgLvlPauseTrig.When
        public delegate void GetAnlgLvlPauseTrigWhenDelegate(
            out NationalInstruments.DAQmx.Api.Internal.ActiveLevel data);

        // AnlgMultiEdgeRefTrig.Couplings
        public delegate void GetAnlgMultiEdgeRefTrigCouplingsDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2[] data);

        // AnlgMultiEdgeRefTrig.Hysts
        public delegate void GetAnlgMultiEdgeRefTrigHystsDelegate(
            out double[] data);

        // AnlgMultiEdgeRefTrig.Lvls
        public delegate void GetAnlgMultiEdgeRefTrigLvlsDelegate(
            out double[] data);

        // AnlgMultiEdgeRefTrig.Slopes
        public delegate void GetAnlgMultiEdgeRefTrigSlopesDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Slope1[] data);

        // AnlgMultiEdgeRefTrig.Srcs
        public delegate void GetAnlgMultiEdgeRefTrigSrcsDelegate(
            out string data);

        // AnlgMultiEdgeStartTrig.Couplings
        public delegate void GetAnlgMultiEdgeStartTrigCouplingsDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2[] data);

        // AnlgMultiEdgeStartTrig.Hysts
        public delegate void GetAnlgMultiEdgeStartTrigHystsDelegate(
            out double[] data);

        // AnlgMultiEdgeStartTrig.Lvls
        public delegate void GetAnlgMultiEdgeStartTrigLvlsDelegate(
            out double[] data);

        // AnlgMultiEdgeStartTrig.Slopes
        public delegate void GetAnlgMultiEdgeStartTrigSlopesDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Slope1[] data);

        // AnlgMultiEdgeStartTrig.Srcs
        public delegate void GetAnlgMultiEdgeStartTrigSrcsDelegate(
            out string data);

        // AnlgWinPauseTrig.Btm
        public delegate void GetAnlgWinPauseTrigBtmDelegate(
            out double data);

        // AnlgWinPauseTrig.Coupling
        public delegate void GetAnlgWinPauseTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgWinPauseTrig.DigFltrEnable
        public delegate void GetAnlgWinPauseTrigDigFltrEnableDelegate(
            out int data);

        // AnlgWinPauseTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgWinPauseTrig.DigFltrTimebaseRate
        public delegate void GetAnlgWinPauseTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgWinPauseTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgWinPauseTrig.DigSyncEnable
        public delegate void GetAnlgWinPauseTrigDigSyncEnableDelegate(
            out int data);

        // AnlgWinPauseTrig.Src
        public delegate void GetAnlgWinPauseTrigSrcDelegate(
            out string data);

        // AnlgWinPauseTrig.Top
        public delegate void GetAnlgWinPauseTrigTopDelegate(
            out double data);

        // AnlgWinPauseTrig.When
        public delegate void GetAnlgWinPauseTrigWhenDelegate(
            out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition2 data);

        // AnlgWinRefTrig.Btm
        public delegate void GetAnlgWinRefTrigBtmDelegate(
            out double data);

        // AnlgWinRefTrig.Coupling
        public delegate void GetAnlgWinRefTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgWinRefTrig.DigFltrEnable
        public delegate void GetAnlgWinRefTrigDigFltrEnableDelegate(
            out int data);

        // AnlgWinRefTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgWinRefTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgWinRefTrig.DigFltrTimebaseRate
        public delegate void GetAnlgWinRefTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgWinRefTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgWinRefTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgWinRefTrig.DigSyncEnable
        public delegate void GetAnlgWinRefTrigDigSyncEnableDelegate(
            out int data);

        // AnlgWinRefTrig.Src
        public delegate void GetAnlgWinRefTrigSrcDelegate(
            out string data);

        // AnlgWinRefTrig.Top
        public delegate void GetAnlgWinRefTrigTopDelegate(
            out double data);

        // AnlgWinRefTrig.When
        public delegate void GetAnlgWinRefTrigWhenDelegate(
            out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data);

        // AnlgWinStartTrig.Btm
        public delegate void GetAnlgWinStartTrigBtmDelegate(
            out double data);

        // AnlgWinStartTrig.Coupling
        public delegate void GetAnlgWinStartTrigCouplingDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Coupling2 data);

        // AnlgWinStartTrig.DigFltrEnable
        public delegate void GetAnlgWinStartTrigDigFltrEnableDelegate(
            out int data);

        // AnlgWinStartTrig.DigFltrMinPulseWidth
        public delegate void GetAnlgWinStartTrigDigFltrMinPulseWidthDelegate(
            out double data);

        // AnlgWinStartTrig.DigFltrTimebaseRate
        public delegate void GetAnlgWinStartTrigDigFltrTimebaseRateDelegate(
            out double data);

        // AnlgWinStartTrig.DigFltrTimebaseSrc
        public delegate void GetAnlgWinStartTrigDigFltrTimebaseSrcDelegate(
            out string data);

        // AnlgWinStartTrig.DigSyncEnable
        public delegate void GetAnlgWinStartTrigDigSyncEnableDelegate(
            out int data);

        // AnlgWinStartTrig.Src
        public delegate void GetAnlgWinStartTrigSrcDelegate(
            out string data);

        // AnlgWinStartTrig.Top
        public delegate void GetAnlgWinStartTrigTopDelegate(
            out double data);

        // AnlgWinStartTrig.When
        public delegate void GetAnlgWinStartTrigWhenDelegate(
            out NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 data);

        // ArmStartTrig.Term
        public delegate void GetArmStartTermDelegate(
            out string data);

        // ArmStartTrig.Timescale
        public delegate void GetArmStartTrigTimescaleDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Timescale2 data);

        // ArmStartTrig.TimestampEnable
        public delegate void GetArmStartTrigTimestampEnableDelegate(
            out int data);

        // ArmStartTrig.TimestampTimescale
        public delegate void GetArmStartTrigTimestampTimescaleDelegate(
            out NationalInstruments.DAQmx.Api.Internal.Timescale2 data);

        // ArmStartTrig.TimestampVal
        public delegate void GetArmStartTrigTimestampValDelegate(
            out DateTime data);

        // ArmStartTrig.TrigWhen
        public delegate void GetArmStartTrigTrigWhenDelegate(
            out DateTime data);

        // ArmStartTrig.Type
        public delegate void GetArmStartTrigTypeDelegate(
            out NationalInstruments.DAQmx.Api.Internal.TriggerType4 data);

        #endregion

        #region Buffer

        // Buffer.InputBufSize
        public delegate void GetBufInputBufSizeDelegate(
            out uint data);

        // Buffer.InputOnbrdBufSize
        public delegate void GetBufInputOnbrdBufSizeDelegate(
            out uint data);

        // Buffer.OutputBufSize
        public delegate void GetBufOutputBufSizeDelegate(
            out uint data);

        // Buffer.OutputOnbrdBufSize
        public delegate void GetBufOutputOnbrdBufSizeDelegate(
            out uint data);

        // Buffer.Attribute
        public delegate void GetBufferAttributeDelegate(
            int attribute,
            out object value);

        #endregion

        #region CIAngEncoder

        // CIAngEncoder.InitialAngle
        public delegate void GetCIAngEncoderInitialAngleDelegate(
            string channel,
            out double data);

        // CIAngEncoder.PulsesPerRev
        public delegate void GetCIAngEncoderPulsesPerRevDelegate(
            string channel,
            out uint data);

        // CIAngEncoder.Units
        public delegate void GetCIAngEncoderUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.AngleUnits2 data);

        #endregion

        #region CICount

        // CICount.Count
        public delegate void GetCICountDelegate(
            string channel,
            out uint data);

        // CICountEdges.ActiveEdge
        public delegate void GetCICountEdgesActiveEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CICountEdges.CountDirDigFltrEnable
        public delegate void GetCICountEdgesCountDirDigFltrEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.CountDirDigFltrMinPulseWidth
        public delegate void GetCICountEdgesCountDirDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CICountEdges.CountDirDigFltrTimebaseRate
        public delegate void GetCICountEdgesCountDirDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICountEdges.CountDirDigFltrTimebaseSrc
        public delegate void GetCICountEdgesCountDirDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICountEdges.CountDirDigSyncEnable
        public delegate void GetCICountEdgesCountDirDigSyncEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.CountDirLogicLvlBehavior
        public delegate void GetCICountEdgesCountDirLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CICountEdges.CountDirTermCfg
        public delegate void GetCICountEdgesCountDirTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CICountEdges.CountResetActiveEdge
        public delegate void GetCICountEdgesCountResetActiveEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CICountEdges.CountResetDigFltrEnable
        public delegate void GetCICountEdgesCountResetDigFltrEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.CountResetDigFltrMinPulseWidth
        public delegate void GetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CICountEdges.CountResetDigFltrTimebaseRate
        public delegate void GetCICountEdgesCountResetDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICountEdges.CountResetDigFltrTimebaseSrc
        public delegate void GetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICountEdges.CountResetDigSyncEnable
        public delegate void GetCICountEdgesCountResetDigSyncEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.CountResetEnable
        public delegate void GetCICountEdgesCountResetEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.CountResetLogicLvlBehavior
        public delegate void GetCICountEdgesCountResetLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CICountEdges.CountResetResetCount
        public delegate void GetCICountEdgesCountResetResetCountDelegate(
            string channel,
            out uint data);

        // CICountEdges.CountResetTermCfg
        public delegate void GetCICountEdgesCountResetTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CICountEdges.CountResetTerm
        public delegate void GetCICountEdgesCountResetTermDelegate(
            string channel,
            out string data);

        // CICountEdges.DigFltrEnable
        public delegate void GetCICountEdgesDigFltrEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.DigFltrMinPulseWidth
        public delegate void GetCICountEdgesDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CICountEdges.DigFltrTimebaseRate
        public delegate void GetCICountEdgesDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICountEdges.DigFltrTimebaseSrc
        public delegate void GetCICountEdgesDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICountEdges.DigSyncEnable
        public delegate void GetCICountEdgesDigSyncEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.Dir
        public delegate void GetCICountEdgesDirDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.CountDirection1 data);

        // CICountEdges.DirTerm
        public delegate void GetCICountEdgesDirTermDelegate(
            string channel,
            out string data);

        // CICountEdges.GateDigFltrEnable
        public delegate void GetCICountEdgesGateDigFltrEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.GateDigFltrMinPulseWidth
        public delegate void GetCICountEdgesGateDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CICountEdges.GateDigFltrTimebaseRate
        public delegate void GetCICountEdgesGateDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICountEdges.GateDigFltrTimebaseSrc
        public delegate void GetCICountEdgesGateDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICountEdges.GateEnable
        public delegate void GetCICountEdgesGateEnableDelegate(
            string channel,
            out int data);

        // CICountEdges.GateLogicLvlBehavior
        public delegate void GetCICountEdgesGateLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CICountEdges.GateTermCfg
        public delegate void GetCICountEdgesGateTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CICountEdges.GateTerm
        public delegate void GetCICountEdgesGateTermDelegate(
            string channel,
            out string data);

        // CICountEdges.GateWhen
        public delegate void GetCICountEdgesGateWhenDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        // CICountEdges.InitialCnt
        public delegate void GetCICountEdgesInitialCntDelegate(
            string channel,
            out uint data);

        // CICountEdges.LogicLvlBehavior
        public delegate void GetCICountEdgesLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CICountEdges.TermCfg
        public delegate void GetCICountEdgesTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CICountEdges.Term
        public delegate void GetCICountEdgesTermDelegate(
            string channel,
            out string data);

        // CICtrTimebase.ActiveEdge
        public delegate void GetCICtrTimebaseActiveEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CICtrTimebase.DigFltrEnable
        public delegate void GetCICtrTimebaseDigFltrEnableDelegate(
            string channel,
            out int data);

        // CICtrTimebase.DigFltrMinPulseWidth
        public delegate void GetCICtrTimebaseDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CICtrTimebase.DigFltrTimebaseRate
        public delegate void GetCICtrTimebaseDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICtrTimebase.DigFltrTimebaseSrc
        public delegate void GetCICtrTimebaseDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICtrTimebase.DigSyncEnable
        public delegate void GetCICtrTimebaseDigSyncEnableDelegate(
            string channel,
            out int data);

        // CICtrTimebase.MasterTimebaseDiv
        public delegate void GetCICtrTimebaseMasterTimebaseDivDelegate(
            string channel,
            out uint data);

        // CICtrTimebase.Rate
        public delegate void GetCICtrTimebaseRateDelegate(
            string channel,
            out double data);

        // CICtrTimebase.Src
        public delegate void GetCICtrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CICustomScale.Name
        public delegate void GetCICustomScaleNameDelegate(
            string channel,
            out string data);

        // CIDataXferMech.Mech
        public delegate void GetCIDataXferMechDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data);

        // CIDataXferReqCond.ReqCond
        public delegate void GetCIDataXferReqCondDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data);

        // CIDupCountPrevent.Enable
        public delegate void GetCIDupCountPreventDelegate(
            string channel,
            out int data);

        // CIDutyCycle.DigFltrEnable
        public delegate void GetCIDutyCycleDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIDutyCycle.DigFltrMinPulseWidth
        public delegate void GetCIDutyCycleDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIDutyCycle.DigFltrTimebaseRate
        public delegate void GetCIDutyCycleDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIDutyCycle.DigFltrTimebaseSrc
        public delegate void GetCIDutyCycleDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIDutyCycle.LogicLvlBehavior
        public delegate void GetCIDutyCycleLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIDutyCycle.StartingEdge
        public delegate void GetCIDutyCycleStartingEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIDutyCycle.TermCfg
        public delegate void GetCIDutyCycleTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIDutyCycle.Term
        public delegate void GetCIDutyCycleTermDelegate(
            string channel,
            out string data);

        #endregion

        #region CIEncoder

        // CIEncoder.AInputDigFltrEnable
        public delegate void GetCIEncoderAInputDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.AInputDigFltrMinPulseWidth
        public delegate void GetCIEncoderAInputDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIEncoder.AInputDigFltrTimebaseRate
        public delegate void GetCIEncoderAInputDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIEncoder.AInputDigFltrTimebaseSrc
        public delegate void GetCIEncoderAInputDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIEncoder.AInputDigSyncEnable
        public delegate void GetCIEncoderAInputDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.AInputLogicLvlBehavior
        public delegate void GetCIEncoderAInputLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIEncoder.AInputTermCfg
        public delegate void GetCIEncoderAInputTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIEncoder.AInputTerm
        public delegate void GetCIEncoderAInputTermDelegate(
            string channel,
            out string data);

        // CIEncoder.BInputDigFltrEnable
        public delegate void GetCIEncoderBInputDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.BInputDigFltrMinPulseWidth
        public delegate void GetCIEncoderBInputDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIEncoder.BInputDigFltrTimebaseRate
        public delegate void GetCIEncoderBInputDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIEncoder.BInputDigFltrTimebaseSrc
        public delegate void GetCIEncoderBInputDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIEncoder.BInputDigSyncEnable
        public delegate void GetCIEncoderBInputDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.BInputLogicLvlBehavior
        public delegate void GetCIEncoderBInputLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIEncoder.BInputTermCfg
        public delegate void GetCIEncoderBInputTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIEncoder.BInputTerm
        public delegate void GetCIEncoderBInputTermDelegate(
            string channel,
            out string data);

        // CIEncoder.DecodingType
        public delegate void GetCIEncoderDecodingTypeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.EncoderType2 data);

        // CIEncoder.ZIndexEnable
        public delegate void GetCIEncoderZIndexEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.ZIndexPhase
        public delegate void GetCIEncoderZIndexPhaseDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1 data);

        // CIEncoder.ZIndexVal
        public delegate void GetCIEncoderZIndexValDelegate(
            string channel,
            out double data);

        // CIEncoder.ZInputDigFltrEnable
        public delegate void GetCIEncoderZInputDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.ZInputDigFltrMinPulseWidth
        public delegate void GetCIEncoderZInputDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIEncoder.ZInputDigFltrTimebaseRate
        public delegate void GetCIEncoderZInputDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIEncoder.ZInputDigFltrTimebaseSrc
        public delegate void GetCIEncoderZInputDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIEncoder.ZInputDigSyncEnable
        public delegate void GetCIEncoderZInputDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIEncoder.ZInputLogicLvlBehavior
        public delegate void GetCIEncoderZInputLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIEncoder.ZInputTermCfg
        public delegate void GetCIEncoderZInputTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIEncoder.ZInputTerm
        public delegate void GetCIEncoderZInputTermDelegate(
            string channel,
            out string data);

        #endregion

        #region CIFreq

        // CIFreq.DigFltrEnable
        public delegate void GetCIFreqDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIFreq.DigFltrMinPulseWidth
        public delegate void GetCIFreqDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIFreq.DigFltrTimebaseRate
        public delegate void GetCIFreqDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIFreq.DigFltrTimebaseSrc
        public delegate void GetCIFreqDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIFreq.DigSyncEnable
        public delegate void GetCIFreqDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIFreq.Div
        public delegate void GetCIFreqDivDelegate(
            string channel,
            out uint data);

        // CIFreq.EnableAveraging
        public delegate void GetCIFreqEnableAveragingDelegate(
            string channel,
            out int data);

        // CIFreq.LogicLvlBehavior
        public delegate void GetCIFreqLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIFreq.MeasMeth
        public delegate void GetCIFreqMeasMethDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod data);

        // CIFreq.MeasTime
        public delegate void GetCIFreqMeasTimeDelegate(
            string channel,
            out double data);

        // CIFreq.StartingEdge
        public delegate void GetCIFreqStartingEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIFreq.TermCfg
        public delegate void GetCIFreqTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIFreq.Term
        public delegate void GetCIFreqTermDelegate(
            string channel,
            out string data);

        // CIFreq.Units
        public delegate void GetCIFreqUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits3 data);

        #endregion

        #region CIGPSSync

        // CIGPSSyncMethod.Method
        public delegate void GetCIGPSSyncMethodDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.GpsSignalType1 data);

        // CIGPSSync.Src
        public delegate void GetCIGPSSyncSrcDelegate(
            string channel,
            out string data);

        #endregion

        #region CILinEncoder

        // CILinEncoder.DistPerPulse
        public delegate void GetCILinEncoderDistPerPulseDelegate(
            string channel,
            out double data);

        // CILinEncoder.InitialPos
        public delegate void GetCILinEncoderInitialPosDelegate(
            string channel,
            out double data);

        // CILinEncoder.Units
        public delegate void GetCILinEncoderUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LengthUnits3 data);

        #endregion

        #region CIMax

        // CIMax.Max
        public delegate void GetCIMaxDelegate(
            string channel,
            out double data);

        // CIMax.MaxMeasPeriod
        public delegate void GetCIMaxMeasPeriodDelegate(
            string channel,
            out double data);

        #endregion

        #region CIMeasType

        // CIMeasType.Type
        public delegate void GetCIMeasTypeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.CIMeasurementType data);

        #endregion

        #region CIMemMap

        // CIMemMap.Enable
        public delegate void GetCIMemMapEnableDelegate(
            string channel,
            out int data);

        #endregion

        #region CIMin

        // CIMin.Min
        public delegate void GetCIMinDelegate(
            string channel,
            out double data);

        #endregion

        #region CINumPossiblyInvalidSamps

        // CINumPossiblyInvalidSamps.NumSamps
        public delegate void GetCINumPossiblyInvalidSampsDelegate(
            string channel,
            out uint data);

        #endregion

        #region CIOutputState

        // CIOutputState.InitialState
        public delegate void GetCIOutputStateDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        #endregion

        #region CIPeriod

        // CIPeriod.DigFltrEnable
        public delegate void GetCIPeriodDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIPeriod.DigFltrMinPulseWidth
        public delegate void GetCIPeriodDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIPeriod.DigFltrTimebaseRate
        public delegate void GetCIPeriodDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIPeriod.DigFltrTimebaseSrc
        public delegate void GetCIPeriodDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIPeriod.DigSyncEnable
        public delegate void GetCIPeriodDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIPeriod.Div
        public delegate void GetCIPeriodDivDelegate(
            string channel,
            out uint data);

        // CIPeriod.EnableAveraging
        public delegate void GetCIPeriodEnableAveragingDelegate(
            string channel,
            out int data);

        // CIPeriod.LogicLvlBehavior
        public delegate void GetCIPeriodLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIPeriod.MeasMeth
        public delegate void GetCIPeriodMeasMethDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod data);

        // CIPeriod.MeasTime
        public delegate void GetCIPeriodMeasTimeDelegate(
            string channel,
            out double data);

        // CIPeriod.StartingEdge
        public delegate void GetCIPeriodStartingEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIPeriod.TermCfg
        public delegate void GetCIPeriodTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIPeriod.Term
        public delegate void GetCIPeriodTermDelegate(
            string channel,
            out string data);

        // CIPeriod.Units
        public delegate void GetCIPeriodUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data);

        #endregion

        #region CIPrescaler

        // CIPrescaler.Prescaler
        public delegate void GetCIPrescalerDelegate(
            string channel,
            out uint data);

        #endregion

        #region CIPulseFreq

        // CIPulseFreq.DigFltrEnable
        public delegate void GetCIPulseFreqDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIPulseFreq.DigFltrMinPulseWidth
        public delegate void GetCIPulseFreqDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIPulseFreq.DigFltrTimebaseRate
        public delegate void GetCIPulseFreqDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIPulseFreq.DigFltrTimebaseSrc
        public delegate void GetCIPulseFreqDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIPulseFreq.DigSyncEnable
        public delegate void GetCIPulseFreqDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIPulseFreq.LogicLvlBehavior
        public delegate void GetCIPulseFreqLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIPulseFreq.StartEdge
        public delegate void GetCIPulseFreqStartEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIPulseFreq.TermCfg
        public delegate void GetCIPulseFreqTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIPulseFreq.Term
        public delegate void GetCIPulseFreqTermDelegate(
            string channel,
            out string data);

        // CIPulseFreq.Units
        public delegate void GetCIPulseFreqUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data);

        #endregion

        #region CIPulseTicks

        // CIPulseTicks.DigFltrEnable
        public delegate void GetCIPulseTicksDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIPulseTicks.DigFltrMinPulseWidth
        public delegate void GetCIPulseTicksDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIPulseTicks.DigFltrTimebaseRate
        public delegate void GetCIPulseTicksDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIPulseTicks.DigFltrTimebaseSrc
        public delegate void GetCIPulseTicksDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIPulseTicks.DigSyncEnable
        public delegate void GetCIPulseTicksDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIPulseTicks.LogicLvlBehavior
        public delegate void GetCIPulseTicksLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIPulseTicks.StartEdge
        public delegate void GetCIPulseTicksStartEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIPulseTicks.TermCfg
        public delegate void GetCIPulseTicksTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIPulseTicks.Term
        public delegate void GetCIPulseTicksTermDelegate(
            string channel,
            out string data);

        #endregion

        #region CIPulseTime

        // CIPulseTime.DigFltrEnable
        public delegate void GetCIPulseTimeDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIPulseTime.DigFltrMinPulseWidth
        public delegate void GetCIPulseTimeDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIPulseTime.DigFltrTimebaseRate
        public delegate void GetCIPulseTimeDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIPulseTime.DigFltrTimebaseSrc
        public delegate void GetCIPulseTimeDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIPulseTime.DigSyncEnable
        public delegate void GetCIPulseTimeDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIPulseTime.LogicLvlBehavior
        public delegate void GetCIPulseTimeLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIPulseTime.StartEdge
        public delegate void GetCIPulseTimeStartEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIPulseTime.TermCfg
        public delegate void GetCIPulseTimeTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIPulseTime.Term
        public delegate void GetCIPulseTimeTermDelegate(
            string channel,
            out string data);

        // CIPulseTime.Units
        public delegate void GetCIPulseTimeUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data);

        #endregion

        #region CIPulseWidth

        // CIPulseWidth.DigFltrEnable
        public delegate void GetCIPulseWidthDigFltrEnableDelegate(
            string channel,
            out int data);

        // CIPulseWidth.DigFltrMinPulseWidth
        public delegate void GetCIPulseWidthDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CIPulseWidth.DigFltrTimebaseRate
        public delegate void GetCIPulseWidthDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CIPulseWidth.DigFltrTimebaseSrc
        public delegate void GetCIPulseWidthDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CIPulseWidth.DigSyncEnable
        public delegate void GetCIPulseWidthDigSyncEnableDelegate(
            string channel,
            out int data);

        // CIPulseWidth.LogicLvlBehavior
        public delegate void GetCIPulseWidthLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CIPulseWidth.StartingEdge
        public delegate void GetCIPulseWidthStartingEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CIPulseWidth.TermCfg
        public delegate void GetCIPulseWidthTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CIPulseWidth.Term
        public delegate void GetCIPulseWidthTermDelegate(
            string channel,
            out string data);

        // CIPulseWidth.Units
        public delegate void GetCIPulseWidthUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data);

        #endregion

        #region CISampClkOverrunBehavior

        // CISampClk.OverrunBehavior
        public delegate void GetCISampClkOverrunBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior data);

        // CISampClk.OverrunSentinelVal
        public delegate void GetCISampClkOverrunSentinelValDelegate(
            string channel,
            out int data);

        #endregion

        #region CISemiPeriod

        // CISemiPeriod.DigFltrEnable
        public delegate void GetCISemiPeriodDigFltrEnableDelegate(
            string channel,
            out int data);

        // CISemiPeriod.DigFltrMinPulseWidth
        public delegate void GetCISemiPeriodDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CISemiPeriod.DigFltrTimebaseRate
        public delegate void GetCISemiPeriodDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CISemiPeriod.DigFltrTimebaseSrc
        public delegate void GetCISemiPeriodDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CISemiPeriod.DigSyncEnable
        public delegate void GetCISemiPeriodDigSyncEnableDelegate(
            string channel,
            out int data);

        // CISemiPeriod.LogicLvlBehavior
        public delegate void GetCISemiPeriodLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CISemiPeriod.StartingEdge
        public delegate void GetCISemiPeriodStartingEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CISemiPeriod.TermCfg
        public delegate void GetCISemiPeriodTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CISemiPeriod.Term
        public delegate void GetCISemiPeriodTermDelegate(
            string channel,
            out string data);

        // CISemiPeriod.Units
        public delegate void GetCISemiPeriodUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data);

        #endregion

        #region CITCReached

        // CITCReached.TC
        public delegate void GetCITCReachedDelegate(
            string channel,
            out int data);

        #endregion

        #region CIThreshVoltage

        // CIThreshVoltage.ThreshVoltage
        public delegate void GetCIThreshVoltageDelegate(
            string channel,
            out double data);

        #endregion

        #region CITimestamp

        // CITimestamp.InitialSeconds
        public delegate void GetCITimestampInitialSecondsDelegate(
            string channel,
            out uint data);

        // CITimestamp.Units
        public delegate void GetCITimestampUnitsDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.TimeUnits data);

        #endregion

        #region CITwoEdgeSepFirst

        // CITwoEdgeSepFirst.DigFltrEnable
        public delegate void GetCITwoEdgeSepFirstDigFltrEnableDelegate(
            string channel,
            out int data);

        // CITwoEdgeSepFirst.DigFltrMinPulseWidth
        public delegate void GetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CITwoEdgeSepFirst.DigFltrTimebaseRate
        public delegate void GetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        // CITwoEdgeSepFirst.DigFltrTimebaseSrc
        public delegate void GetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate(
            string channel,
            out string data);

        // CITwoEdgeSepFirst.DigSyncEnable
        public delegate void GetCITwoEdgeSepFirstDigSyncEnableDelegate(
            string channel,
            out int data);

        // CITwoEdgeSepFirst.Edge
        public delegate void GetCITwoEdgeSepFirstEdgeDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        // CITwoEdgeSepFirst.LogicLvlBehavior
        public delegate void GetCITwoEdgeSepFirstLogicLvlBehaviorDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        // CITwoEdgeSepFirst.TermCfg
        public delegate void GetCITwoEdgeSepFirstTermCfgDelegate(
            string channel,
            out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        // CITwoEdgeSepFirst.Term
        public delegate void GetCITwoEdgeSepFirstTermDelegate(
            string channel,
            out string data);

        // CITwoEdgeSepSecond.DigFltrEnable
        public delegate void GetCITwoEdgeSepSecondDigFltrEnableDelegate(
            string channel,
            out int data);

        // CITwoEdgeSepSecond.DigFltrMinPulseWidth
        public delegate void GetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate(
            string channel,
            out double data);

        // CITwoEdgeSepSecond.DigFltrTimebaseRate
        public delegate void GetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate(
            string channel,
            out double data);

        #endregion
        #endregion

    }
}
