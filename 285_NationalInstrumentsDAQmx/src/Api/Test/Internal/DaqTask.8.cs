using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    /// <summary>
    /// Holds the functions and handles of a task.
    /// </summary>
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Delegate for the ResetAIBridgeShuntCalShuntCalBActualResistance function.
        /// </summary>
        public delegate void ResetAIBridgeShuntCalShuntCalBActualResistanceDelegate(string channel);
        /// <summary>
        /// Get the ResetAIBridgeShuntCalShuntCalBActualResistance delegate state.
        /// </summary>
        public ResetAIBridgeShuntCalShuntCalBActualResistanceDelegate ResetAIBridgeShuntCalShuntCalBActualResistance { get; set; }

        /// <summary>
        /// With no handler attached, this reset does nothing and reports nothing. A test can tell
        /// whether it ran only by attaching a handler that records the call.
        /// </summary>
        void IDaqTask.ResetAIBridgeShuntCalShuntCalBActualResistance(string channel)
        {
            // The channel string is passed to the handler unchanged, null or empty included. Any
            // check on it belongs in the handler.
            ResetAIBridgeShuntCalShuntCalBActualResistance?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIBridgeBalanceCoarsePot function.
        /// </summary>
        public delegate void GetAIBridgeBalanceCoarsePotDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIBridgeBalanceCoarsePot delegate state.
        /// </summary>
        public GetAIBridgeBalanceCoarsePotDelegate GetAIBridgeBalanceCoarsePot { get; set; }

        /// <summary>
        /// Explicit interface implementation: callers reach this only through IDaqTask, while tests
        /// set the same-named public delegate property. The two members share a name without
        /// clashing because this one is never visible on the class itself.
        /// </summary>
        void IDaqTask.GetAIBridgeBalanceCoarsePot(string channel, out Int32 data)
        {
            // The compiler requires every out parameter to be assigned on all paths, and the
            // null-conditional call below skips the handler when none is attached. Presetting zero
            // covers that path, so an unconfigured test reads 0 instead of failing to compile or
            // throwing.
            data = 0;
            // The `?.` reads the property once and invokes that snapshot, so a test that clears
            // the handler on another thread cannot cause a NullReferenceException between the
            // check and the call. An attached handler must assign data itself, which replaces the
            // preset zero.
            GetAIBridgeBalanceCoarsePot?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIBridgeBalanceCoarsePot function.
        /// </summary>
        public delegate void SetAIBridgeBalanceCoarsePotDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIBridgeBalanceCoarsePot delegate state.
        /// </summary>
        public SetAIBridgeBalanceCoarsePotDelegate SetAIBridgeBalanceCoarsePot { get; set; }

        /// <summary>
        /// A setter with no handler silently drops the value, and no shown getter returns it later.
        /// To make a written value readable again, a test must attach both handlers over shared
        /// state.
        /// </summary>
        void IDaqTask.SetAIBridgeBalanceCoarsePot(string channel, Int32 data)
        {
            // The handler runs on the caller's thread and its exceptions reach the caller
            // directly. A handler that throws can therefore simulate a device error on write.
            SetAIBridgeBalanceCoarsePot?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIBridgeBalanceCoarsePot function.
        /// </summary>
        public delegate void ResetAIBridgeBalanceCoarsePotDelegate(string channel);
        /// <summary>
        /// Get the ResetAIBridgeBalanceCoarsePot delegate state.
        /// </summary>
        public ResetAIBridgeBalanceCoarsePotDelegate ResetAIBridgeBalanceCoarsePot { get; set; }

        /// <summary>
        /// Resetting does not restore any value seen by the getter unless the test's own handlers
        /// share state.
        /// </summary>
        void IDaqTask.ResetAIBridgeBalanceCoarsePot(string channel)
        {
            ResetAIBridgeBalanceCoarsePot?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIBridgeBalanceFinePot function.
        /// </summary>
        public delegate void GetAIBridgeBalanceFinePotDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIBridgeBalanceFinePot delegate state.
        /// </summary>
        public GetAIBridgeBalanceFinePotDelegate GetAIBridgeBalanceFinePot { get; set; }

        void IDaqTask.GetAIBridgeBalanceFinePot(string channel, out Int32 data)
        {
            // The preset zero is the value an unconfigured test observes for the fine pot. Keep it
            // in step with the coarse pot getter so that both default alike.
            data = 0;
            GetAIBridgeBalanceFinePot?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIBridgeBalanceFinePot function.
        /// </summary>
        public delegate void SetAIBridgeBalanceFinePotDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIBridgeBalanceFinePot delegate state.
        /// </summary>
        public SetAIBridgeBalanceFinePotDelegate SetAIBridgeBalanceFinePot { get; set; }

        void IDaqTask.SetAIBridgeBalanceFinePot(string channel, Int32 data)
        {
            SetAIBridgeBalanceFinePot?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIBridgeBalanceFinePot function.
        /// </summary>
        public delegate void ResetAIBridgeBalanceFinePotDelegate(string channel);
        /// <summary>
        /// Get the ResetAIBridgeBalanceFinePot delegate state.
        /// </summary>
        public ResetAIBridgeBalanceFinePotDelegate ResetAIBridgeBalanceFinePot { get; set; }

        void IDaqTask.ResetAIBridgeBalanceFinePot(string channel)
        {
            ResetAIBridgeBalanceFinePot?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAICurrentShuntLoc function.
        /// </summary>
        public delegate void GetAICurrentShuntLocDelegate(string channel, out CurrentShuntResistorLocation1 data);
        /// <summary>
        /// Get the GetAICurrentShuntLoc delegate state.
        /// </summary>
        public GetAICurrentShuntLocDelegate GetAICurrentShuntLoc { get; set; }

        /// <summary>
        /// The preset below is the enum's zero value. It may not match any named member of
        /// CurrentShuntResistorLocation1, so code under test can see an unnamed enum value when no
        /// handler is attached.
        /// </summary>
        void IDaqTask.GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data)
        {
            // Literal 0 converts implicitly to any enum type, which is why this line compiles for
            // an enum out parameter without a cast.
            data = 0;
            GetAICurrentShuntLoc?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAICurrentShuntLoc function.
        /// </summary>
        public delegate void SetAICurrentShuntLocDelegate(string channel, CurrentShuntResistorLocation1 data);
        /// <summary>
        /// Get the SetAICurrentShuntLoc delegate state.
        /// </summary>
        public SetAICurrentShuntLocDelegate SetAICurrentShuntLoc { get; set; }

        void IDaqTask.SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data)
        {
            SetAICurrentShuntLoc?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAICurrentShuntLoc function.
        /// </summary>
        public delegate void ResetAICurrentShuntLocDelegate(string channel);
        /// <summary>
        /// Get the ResetAICurrentShuntLoc delegate state.
        /// </summary>
        public ResetAICurrentShuntLocDelegate ResetAICurrentShuntLoc { get; set; }

        void IDaqTask.ResetAICurrentShuntLoc(string channel)
        {
            ResetAICurrentShuntLoc?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAICurrentShuntResistance function.
        /// </summary>
        public delegate void GetAICurrentShuntResistanceDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAICurrentShuntResistance delegate state.
        /// </summary>
        public GetAICurrentShuntResistanceDelegate GetAICurrentShuntResistance { get; set; }

        /// <summary>
        /// The getter defaults to 0.0 with no handler. A zero shunt resistance may reach code that
        /// divides by it, so tests exercising such paths should attach a handler.
        /// </summary>
        void IDaqTask.GetAICurrentShuntResistance(string channel, out double data)
        {
            data = 0;
            GetAICurrentShuntResistance?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAICurrentShuntResistance function.
        /// </summary>
        public delegate void SetAICurrentShuntResistanceDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAICurrentShuntResistance delegate state.
        /// </summary>
        public SetAICurrentShuntResistanceDelegate SetAICurrentShuntResistance { get; set; }

        void IDaqTask.SetAICurrentShuntResistance(string channel, double data)
        {
            SetAICurrentShuntResistance?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAICurrentShuntResistance function.
        /// </summary>
        public delegate void ResetAICurrentShuntResistanceDelegate(string channel);
        /// <summary>
        /// Get the ResetAICurrentShuntResistance delegate state.
        /// </summary>
        public ResetAICurrentShuntResistanceDelegate ResetAICurrentShuntResistance { get; set; }

        void IDaqTask.ResetAICurrentShuntResistance(string channel)
        {
            ResetAICurrentShuntResistance?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitSense function.
        /// </summary>
        public delegate void GetAIExcitSenseDelegate(string channel, out Sense data);
        /// <summary>
        /// Get the GetAIExcitSense delegate state.
        /// </summary>
        public GetAIExcitSenseDelegate GetAIExcitSense { get; set; }

        /// <summary>
        /// The default is Sense's zero value, whether or not it is a named member.
        /// </summary>
        void IDaqTask.GetAIExcitSense(string channel, out Sense data)
        {
            data = 0;
            GetAIExcitSense?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitSense function.
        /// </summary>
        public delegate void SetAIExcitSenseDelegate(string channel, Sense data);
        /// <summary>
        /// Get the SetAIExcitSense delegate state.
        /// </summary>
        public SetAIExcitSenseDelegate SetAIExcitSense { get; set; }

        void IDaqTask.SetAIExcitSense(string channel, Sense data)
        {
            SetAIExcitSense?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitSense function.
        /// </summary>
        public delegate void ResetAIExcitSenseDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitSense delegate state.
        /// </summary>
        public ResetAIExcitSenseDelegate ResetAIExcitSense { get; set; }

        void IDaqTask.ResetAIExcitSense(string channel)
        {
            ResetAIExcitSense?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitSrc function.
        /// </summary>
        public delegate void GetAIExcitSrcDelegate(string channel, out ExcitationSource data);
        /// <summary>
        /// Get the GetAIExcitSrc delegate state.
        /// </summary>
        public GetAIExcitSrcDelegate GetAIExcitSrc { get; set; }

        /// <summary>
        /// The default is ExcitationSource's zero value when no handler is attached.
        /// </summary>
        void IDaqTask.GetAIExcitSrc(string channel, out ExcitationSource data)
        {
            data = 0;
            GetAIExcitSrc?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitSrc function.
        /// </summary>
        public delegate void SetAIExcitSrcDelegate(string channel, ExcitationSource data);
        /// <summary>
        /// Get the SetAIExcitSrc delegate state.
        /// </summary>
        public SetAIExcitSrcDelegate SetAIExcitSrc { get; set; }

        void IDaqTask.SetAIExcitSrc(string channel, ExcitationSource data)
        {
            SetAIExcitSrc?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitSrc function.
        /// </summary>
        public delegate void ResetAIExcitSrcDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitSrc delegate state.
        /// </summary>
        public ResetAIExcitSrcDelegate ResetAIExcitSrc { get; set; }

        void IDaqTask.ResetAIExcitSrc(string channel)
        {
            ResetAIExcitSrc?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitVal function.
        /// </summary>
        public delegate void GetAIExcitValDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIExcitVal delegate state.
        /// </summary>
        public GetAIExcitValDelegate GetAIExcitVal { get; set; }

        /// <summary>
        /// The excitation value reads 0.0 until a handler supplies one. Set calls do not change
        /// what this returns unless handlers share state.
        /// </summary>
        void IDaqTask.GetAIExcitVal(string channel, out double data)
        {
            data = 0;
            GetAIExcitVal?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitVal function.
        /// </summary>
        public delegate void SetAIExcitValDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIExcitVal delegate state.
        /// </summary>
        public SetAIExcitValDelegate SetAIExcitVal { get; set; }

        void IDaqTask.SetAIExcitVal(string channel, double data)
        {
            SetAIExcitVal?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitVal function.
        /// </summary>
        public delegate void ResetAIExcitValDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitVal delegate state.
        /// </summary>
        public ResetAIExcitValDelegate ResetAIExcitVal { get; set; }

        void IDaqTask.ResetAIExcitVal(string channel)
        {
            ResetAIExcitVal?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitUseForScaling function.
        /// </summary>
        public delegate void GetAIExcitUseForScalingDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIExcitUseForScaling delegate state.
        /// </summary>
        public GetAIExcitUseForScalingDelegate GetAIExcitUseForScaling { get; set; }

        /// <summary>
        /// This flag travels as Int32 rather than bool, and it reads 0 with no handler. Handlers
        /// may write any Int32, so non-zero values other than 1 can reach the caller.
        /// </summary>
        void IDaqTask.GetAIExcitUseForScaling(string channel, out Int32 data)
        {
            data = 0;
            GetAIExcitUseForScaling?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitUseForScaling function.
        /// </summary>
        public delegate void SetAIExcitUseForScalingDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIExcitUseForScaling delegate state.
        /// </summary>
        public SetAIExcitUseForScalingDelegate SetAIExcitUseForScaling { get; set; }

        void IDaqTask.SetAIExcitUseForScaling(string channel, Int32 data)
        {
            SetAIExcitUseForScaling?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitUseForScaling function.
        /// </summary>
        public delegate void ResetAIExcitUseForScalingDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitUseForScaling delegate state.
        /// </summary>
        public ResetAIExcitUseForScalingDelegate ResetAIExcitUseForScaling { get; set; }

        void IDaqTask.ResetAIExcitUseForScaling(string channel)
        {
            ResetAIExcitUseForScaling?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitUseMultiplexed function.
        /// </summary>
        public delegate void GetAIExcitUseMultiplexedDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIExcitUseMultiplexed delegate state.
        /// </summary>
        public GetAIExcitUseMultiplexedDelegate GetAIExcitUseMultiplexed { get; set; }

        /// <summary>
        /// This is an Int32 flag that reads 0 by default. As with the other flags, any non-zero
        /// value a handler writes is passed through unchanged.
        /// </summary>
        void IDaqTask.GetAIExcitUseMultiplexed(string channel, out Int32 data)
        {
            data = 0;
            GetAIExcitUseMultiplexed?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitUseMultiplexed function.
        /// </summary>
        public delegate void SetAIExcitUseMultiplexedDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIExcitUseMultiplexed delegate state.
        /// </summary>
        public SetAIExcitUseMultiplexedDelegate SetAIExcitUseMultiplexed { get; set; }

        void IDaqTask.SetAIExcitUseMultiplexed(string channel, Int32 data)
        {
            SetAIExcitUseMultiplexed?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitUseMultiplexed function.
        /// </summary>
        public delegate void ResetAIExcitUseMultiplexedDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitUseMultiplexed delegate state.
        /// </summary>
        public ResetAIExcitUseMultiplexedDelegate ResetAIExcitUseMultiplexed { get; set; }

        void IDaqTask.ResetAIExcitUseMultiplexed(string channel)
        {
            ResetAIExcitUseMultiplexed?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitActualVal function.
        /// </summary>
        public delegate void GetAIExcitActualValDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIExcitActualVal delegate state.
        /// </summary>
        public GetAIExcitActualValDelegate GetAIExcitActualVal { get; set; }

        /// <summary>
        /// The actual excitation value reads 0.0 by default and is independent of the value the
        /// GetAIExcitVal handler returns.
        /// </summary>
        void IDaqTask.GetAIExcitActualVal(string channel, out double data)
        {
            data = 0;
            GetAIExcitActualVal?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitActualVal function.
        /// </summary>
        public delegate void SetAIExcitActualValDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIExcitActualVal delegate state.
        /// </summary>
        public SetAIExcitActualValDelegate SetAIExcitActualVal { get; set; }

        void IDaqTask.SetAIExcitActualVal(string channel, double data)
        {
            SetAIExcitActualVal?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitActualVal function.
        /// </summary>
        public delegate void ResetAIExcitActualValDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitActualVal delegate state.
        /// </summary>
        public ResetAIExcitActualValDelegate ResetAIExcitActualVal { get; set; }

        void IDaqTask.ResetAIExcitActualVal(string channel)
        {
            ResetAIExcitActualVal?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitDCorAC function.
        /// </summary>
        public delegate void GetAIExcitDCorACDelegate(string channel, out ExcitationDCorAC data);
        /// <summary>
        /// Get the GetAIExcitDCorAC delegate state.
        /// </summary>
        public GetAIExcitDCorACDelegate GetAIExcitDCorAC { get; set; }

        /// <summary>
        /// The default is ExcitationDCorAC's zero value.
        /// </summary>
        void IDaqTask.GetAIExcitDCorAC(string channel, out ExcitationDCorAC data)
        {
            data = 0;
            GetAIExcitDCorAC?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitDCorAC function.
        /// </summary>
        public delegate void SetAIExcitDCorACDelegate(string channel, ExcitationDCorAC data);
        /// <summary>
        /// Get the SetAIExcitDCorAC delegate state.
        /// </summary>
        public SetAIExcitDCorACDelegate SetAIExcitDCorAC { get; set; }

        void IDaqTask.SetAIExcitDCorAC(string channel, ExcitationDCorAC data)
        {
            SetAIExcitDCorAC?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitDCorAC function.
        /// </summary>
        public delegate void ResetAIExcitDCorACDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitDCorAC delegate state.
        /// </summary>
        public ResetAIExcitDCorACDelegate ResetAIExcitDCorAC { get; set; }

        void IDaqTask.ResetAIExcitDCorAC(string channel)
        {
            ResetAIExcitDCorAC?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitVoltageOrCurrent function.
        /// </summary>
        public delegate void GetAIExcitVoltageOrCurrentDelegate(string channel, out ExcitationVoltageOrCurrent data);
        /// <summary>
        /// Get the GetAIExcitVoltageOrCurrent delegate state.
        /// </summary>
        public GetAIExcitVoltageOrCurrentDelegate GetAIExcitVoltageOrCurrent { get; set; }

        /// <summary>
        /// The default is ExcitationVoltageOrCurrent's zero value.
        /// </summary>
        void IDaqTask.GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data)
        {
            data = 0;
            GetAIExcitVoltageOrCurrent?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitVoltageOrCurrent function.
        /// </summary>
        public delegate void SetAIExcitVoltageOrCurrentDelegate(string channel, ExcitationVoltageOrCurrent data);
        /// <summary>
        /// Get the SetAIExcitVoltageOrCurrent delegate state.
        /// </summary>
        public SetAIExcitVoltageOrCurrentDelegate SetAIExcitVoltageOrCurrent { get; set; }

        void IDaqTask.SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data)
        {
            SetAIExcitVoltageOrCurrent?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitVoltageOrCurrent function.
        /// </summary>
        public delegate void ResetAIExcitVoltageOrCurrentDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitVoltageOrCurrent delegate state.
        /// </summary>
        public ResetAIExcitVoltageOrCurrentDelegate ResetAIExcitVoltageOrCurrent { get; set; }

        void IDaqTask.ResetAIExcitVoltageOrCurrent(string channel)
        {
            ResetAIExcitVoltageOrCurrent?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIExcitIdleOutputBehavior function.
        /// </summary>
        public delegate void GetAIExcitIdleOutputBehaviorDelegate(string channel, out ExcitationIdleOutputBehavior data);
        /// <summary>
        /// Get the GetAIExcitIdleOutputBehavior delegate state.
        /// </summary>
        public GetAIExcitIdleOutputBehaviorDelegate GetAIExcitIdleOutputBehavior { get; set; }

        /// <summary>
        /// The default is ExcitationIdleOutputBehavior's zero value.
        /// </summary>
        void IDaqTask.GetAIExcitIdleOutputBehavior(string channel, out ExcitationIdleOutputBehavior data)
        {
            data = 0;
            GetAIExcitIdleOutputBehavior?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIExcitIdleOutputBehavior function.
        /// </summary>
        public delegate void SetAIExcitIdleOutputBehaviorDelegate(string channel, ExcitationIdleOutputBehavior data);
        /// <summary>
        /// Get the SetAIExcitIdleOutputBehavior delegate state.
        /// </summary>
        public SetAIExcitIdleOutputBehaviorDelegate SetAIExcitIdleOutputBehavior { get; set; }

        void IDaqTask.SetAIExcitIdleOutputBehavior(string channel, ExcitationIdleOutputBehavior data)
        {
            SetAIExcitIdleOutputBehavior?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIExcitIdleOutputBehavior function.
        /// </summary>
        public delegate void ResetAIExcitIdleOutputBehaviorDelegate(string channel);
        /// <summary>
        /// Get the ResetAIExcitIdleOutputBehavior delegate state.
        /// </summary>
        public ResetAIExcitIdleOutputBehaviorDelegate ResetAIExcitIdleOutputBehavior { get; set; }

        void IDaqTask.ResetAIExcitIdleOutputBehavior(string channel)
        {
            ResetAIExcitIdleOutputBehavior?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIACExcitFreq function.
        /// </summary>
        public delegate void GetAIACExcitFreqDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIACExcitFreq delegate state.
        /// </summary>
        public GetAIACExcitFreqDelegate GetAIACExcitFreq { get; set; }

        /// <summary>
        /// The frequency reads 0.0 without a handler. Code that takes its reciprocal would get
        /// infinity rather than an exception, because this is double arithmetic.
        /// </summary>
        void IDaqTask.GetAIACExcitFreq(string channel, out double data)
        {
            data = 0;
            GetAIACExcitFreq?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIACExcitFreq function.
        /// </summary>
        public delegate void SetAIACExcitFreqDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIACExcitFreq delegate state.
        /// </summary>
        public SetAIACExcitFreqDelegate SetAIACExcitFreq { get; set; }

        void IDaqTask.SetAIACExcitFreq(string channel, double data)
        {
            SetAIACExcitFreq?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIACExcitFreq function.
        /// </summary>
        public delegate void ResetAIACExcitFreqDelegate(string channel);
        /// <summary>
        /// Get the ResetAIACExcitFreq delegate state.
        /// </summary>
        public ResetAIACExcitFreqDelegate ResetAIACExcitFreq { get; set; }

        void IDaqTask.ResetAIACExcitFreq(string channel)
        {
            ResetAIACExcitFreq?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIACExcitSyncEnable function.
        /// </summary>
        public delegate void GetAIACExcitSyncEnableDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIACExcitSyncEnable delegate state.
        /// </summary>
        public GetAIACExcitSyncEnableDelegate GetAIACExcitSyncEnable { get; set; }

        /// <summary>
        /// This is an Int32 flag that defaults to 0.
        /// </summary>
        void IDaqTask.GetAIACExcitSyncEnable(string channel, out Int32 data)
        {
            data = 0;
            GetAIACExcitSyncEnable?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIACExcitSyncEnable function.
        /// </summary>
        public delegate void SetAIACExcitSyncEnableDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIACExcitSyncEnable delegate state.
        /// </summary>
        public SetAIACExcitSyncEnableDelegate SetAIACExcitSyncEnable { get; set; }

        void IDaqTask.SetAIACExcitSyncEnable(string channel, Int32 data)
        {
            SetAIACExcitSyncEnable?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIACExcitSyncEnable function.
        /// </summary>
        public delegate void ResetAIACExcitSyncEnableDelegate(string channel);
        /// <summary>
        /// Get the ResetAIACExcitSyncEnable delegate state.
        /// </summary>
        public ResetAIACExcitSyncEnableDelegate ResetAIACExcitSyncEnable { get; set; }

        void IDaqTask.ResetAIACExcitSyncEnable(string channel)
        {
            ResetAIACExcitSyncEnable?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIACExcitWireMode function.
        /// </summary>
        public delegate void GetAIACExcitWireModeDelegate(string channel, out ACExcitWireMode data);
        /// <summary>
        /// Get the GetAIACExcitWireMode delegate state.
        /// </summary>
        public GetAIACExcitWireModeDelegate GetAIACExcitWireMode { get; set; }

        /// <summary>
        /// The default is ACExcitWireMode's zero value.
        /// </summary>
        void IDaqTask.GetAIACExcitWireMode(string channel, out ACExcitWireMode data)
        {
            data = 0;
            GetAIACExcitWireMode?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIACExcitWireMode function.
        /// </summary>
        public delegate void SetAIACExcitWireModeDelegate(string channel, ACExcitWireMode data);
        /// <summary>
        /// Get the SetAIACExcitWireMode delegate state.
        /// </summary>
        public SetAIACExcitWireModeDelegate SetAIACExcitWireMode { get; set; }

        void IDaqTask.SetAIACExcitWireMode(string channel, ACExcitWireMode data)
        {
            SetAIACExcitWireMode?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIACExcitWireMode function.
        /// </summary>
        public delegate void ResetAIACExcitWireModeDelegate(string channel);
        /// <summary>
        /// Get the ResetAIACExcitWireMode delegate state.
        /// </summary>
        public ResetAIACExcitWireModeDelegate ResetAIACExcitWireMode { get; set; }

        void IDaqTask.ResetAIACExcitWireMode(string channel)
        {
            ResetAIACExcitWireMode?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAISensorPowerVoltage function.
        /// </summary>
        public delegate void GetAISensorPowerVoltageDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAISensorPowerVoltage delegate state.
        /// </summary>
        public GetAISensorPowerVoltageDelegate GetAISensorPowerVoltage { get; set; }

        /// <summary>
        /// The sensor power voltage reads 0.0 without a handler.
        /// </summary>
        void IDaqTask.GetAISensorPowerVoltage(string channel, out double data)
        {
            data = 0;
            GetAISensorPowerVoltage?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAISensorPowerVoltage function.
        /// </summary>
        public delegate void SetAISensorPowerVoltageDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAISensorPowerVoltage delegate state.
        /// </summary>
        public SetAISensorPowerVoltageDelegate SetAISensorPowerVoltage { get; set; }

        void IDaqTask.SetAISensorPowerVoltage(string channel, double data)
        {
            SetAISensorPowerVoltage?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAISensorPowerVoltage function.
        /// </summary>
        public delegate void ResetAISensorPowerVoltageDelegate(string channel);
        /// <summary>
        /// Get the ResetAISensorPowerVoltage delegate state.
        /// </summary>
        public ResetAISensorPowerVoltageDelegate ResetAISensorPowerVoltage { get; set; }

        void IDaqTask.ResetAISensorPowerVoltage(string channel)
        {
            ResetAISensorPowerVoltage?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAISensorPowerCfg function.
        /// </summary>
        public delegate void GetAISensorPowerCfgDelegate(string channel, out SensorPowerCfg data);
        /// <summary>
        /// Get the GetAISensorPowerCfg delegate state.
        /// </summary>
        public GetAISensorPowerCfgDelegate GetAISensorPowerCfg { get; set; }

        /// <summary>
        /// The default is SensorPowerCfg's zero value.
        /// </summary>
        void IDaqTask.GetAISensorPowerCfg(string channel, out SensorPowerCfg data)
        {
            data = 0;
            GetAISensorPowerCfg?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAISensorPowerCfg function.
        /// </summary>
        public delegate void SetAISensorPowerCfgDelegate(string channel, SensorPowerCfg data);
        /// <summary>
        /// Get the SetAISensorPowerCfg delegate state.
        /// </summary>
        public SetAISensorPowerCfgDelegate SetAISensorPowerCfg { get; set; }

        void IDaqTask.SetAISensorPowerCfg(string channel, SensorPowerCfg data)
        {
            SetAISensorPowerCfg?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAISensorPowerCfg function.
        /// </summary>
        public delegate void ResetAISensorPowerCfgDelegate(string channel);
        /// <summary>
        /// Get the ResetAISensorPowerCfg delegate state.
        /// </summary>
        public ResetAISensorPowerCfgDelegate ResetAISensorPowerCfg { get; set; }

        void IDaqTask.ResetAISensorPowerCfg(string channel)
        {
            ResetAISensorPowerCfg?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAISensorPowerType function.
        /// </summary>
        public delegate void GetAISensorPowerTypeDelegate(string channel, out SensorPowerType data);
        /// <summary>
        /// Get the GetAISensorPowerType delegate state.
        /// </summary>
        public GetAISensorPowerTypeDelegate GetAISensorPowerType { get; set; }

        /// <summary>
        /// The default is SensorPowerType's zero value.
        /// </summary>
        void IDaqTask.GetAISensorPowerType(string channel, out SensorPowerType data)
        {
            data = 0;
            GetAISensorPowerType?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAISensorPowerType function.
        /// </summary>
        public delegate void SetAISensorPowerTypeDelegate(string channel, SensorPowerType data);
        /// <summary>
        /// Get the SetAISensorPowerType delegate state.
        /// </summary>
        public SetAISensorPowerTypeDelegate SetAISensorPowerType { get; set; }

        void IDaqTask.SetAISensorPowerType(string channel, SensorPowerType data)
        {
            SetAISensorPowerType?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAISensorPowerType function.
        /// </summary>
        public delegate void ResetAISensorPowerTypeDelegate(string channel);
        /// <summary>
        /// Get the ResetAISensorPowerType delegate state.
        /// </summary>
        public ResetAISensorPowerTypeDelegate ResetAISensorPowerType { get; set; }

        void IDaqTask.ResetAISensorPowerType(string channel)
        {
            ResetAISensorPowerType?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIOpenThrmcplDetectEnable function.
        /// </summary>
        public delegate void GetAIOpenThrmcplDetectEnableDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAIOpenThrmcplDetectEnable delegate state.
        /// </summary>
        public GetAIOpenThrmcplDetectEnableDelegate GetAIOpenThrmcplDetectEnable { get; set; }

        /// <summary>
        /// This is an Int32 flag that defaults to 0 with no handler.
        /// </summary>
        void IDaqTask.GetAIOpenThrmcplDetectEnable(string channel, out Int32 data)
        {
            data = 0;
            GetAIOpenThrmcplDetectEnable?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIOpenThrmcplDetectEnable function.
        /// </summary>
        public delegate void SetAIOpenThrmcplDetectEnableDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAIOpenThrmcplDetectEnable delegate state.
        /// </summary>
        public SetAIOpenThrmcplDetectEnableDelegate SetAIOpenThrmcplDetectEnable { get; set; }

        void IDaqTask.SetAIOpenThrmcplDetectEnable(string channel, Int32 data)
        {
            SetAIOpenThrmcplDetectEnable?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIOpenThrmcplDetectEnable function.
        /// </summary>
        public delegate void ResetAIOpenThrmcplDetectEnableDelegate(string channel);
        /// <summary>
        /// Get the ResetAIOpenThrmcplDetectEnable delegate state.
        /// </summary>
        public ResetAIOpenThrmcplDetectEnableDelegate ResetAIOpenThrmcplDetectEnable { get; set; }

        void IDaqTask.ResetAIOpenThrmcplDetectEnable(string channel)
        {
            ResetAIOpenThrmcplDetectEnable?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIThrmcplLeadOffsetVoltage function.
        /// </summary>
        public delegate void GetAIThrmcplLeadOffsetVoltageDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIThrmcplLeadOffsetVoltage delegate state.
        /// </summary>
        public GetAIThrmcplLeadOffsetVoltageDelegate GetAIThrmcplLeadOffsetVoltage { get; set; }

        /// <summary>
        /// The lead offset reads 0.0 by default, and a handler may return negative values.
        /// </summary>
        void IDaqTask.GetAIThrmcplLeadOffsetVoltage(string channel, out double data)
        {
            data = 0;
            GetAIThrmcplLeadOffsetVoltage?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIThrmcplLeadOffsetVoltage function.
        /// </summary>
        public delegate void SetAIThrmcplLeadOffsetVoltageDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIThrmcplLeadOffsetVoltage delegate state.
        /// </summary>
        public SetAIThrmcplLeadOffsetVoltageDelegate SetAIThrmcplLeadOffsetVoltage { get; set; }

        void IDaqTask.SetAIThrmcplLeadOffsetVoltage(string channel, double data)
        {
            SetAIThrmcplLeadOffsetVoltage?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIThrmcplLeadOffsetVoltage function.
        /// </summary>
        public delegate void ResetAIThrmcplLeadOffsetVoltageDelegate(string channel);
        /// <summary>
        /// Get the ResetAIThrmcplLeadOffsetVoltage delegate state.
        /// </summary>
        public ResetAIThrmcplLeadOffsetVoltageDelegate ResetAIThrmcplLeadOffsetVoltage { get; set; }

        void IDaqTask.ResetAIThrmcplLeadOffsetVoltage(string channel)
        {
            ResetAIThrmcplLeadOffsetVoltage?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIAtten function.
        /// </summary>
        public delegate void GetAIAttenDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIAtten delegate state.
        /// </summary>
        public GetAIAttenDelegate GetAIAtten { get; set; }

        /// <summary>
        /// The attenuation reads 0.0 without a handler. A ratio of zero makes any scaling that
        /// divides by it produce infinity or NaN in double arithmetic rather than throw.
        /// </summary>
        void IDaqTask.GetAIAtten(string channel, out double data)
        {
            data = 0;
            GetAIAtten?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIAtten function.
        /// </summary>
        public delegate void SetAIAttenDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIAtten delegate state.
        /// </summary>
        public SetAIAttenDelegate SetAIAtten { get; set; }

        void IDaqTask.SetAIAtten(string channel, double data)
        {
            SetAIAtten?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIAtten function.
        /// </summary>
        public delegate void ResetAIAttenDelegate(string channel);
        /// <summary>
        /// Get the ResetAIAtten delegate state.
        /// </summary>
        public ResetAIAttenDelegate ResetAIAtten { get; set; }

        void IDaqTask.ResetAIAtten(string channel)
        {
            ResetAIAtten?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAIProbeAtten function.
        /// </summary>
        public delegate void GetAIProbeAttenDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAIProbeAtten delegate state.
        /// </summary>
        public GetAIProbeAttenDelegate GetAIProbeAtten { get; set; }

        /// <summary>
        /// Probe attenuation also defaults to 0.0, with the same divide-by-zero behaviour under
        /// double arithmetic.
        /// </summary>
        void IDaqTask.GetAIProbeAtten(string channel, out double data)
        {
            data = 0;
            GetAIProbeAtten?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAIProbeAtten function.
        /// </summary>
        public delegate void SetAIProbeAttenDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAIProbeAtten delegate state.
        /// </summary>
        public SetAIProbeAttenDelegate SetAIProbeAtten { get; set; }

        void IDaqTask.SetAIProbeAtten(string channel, double data)
        {
            SetAIProbeAtten?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAIProbeAtten function.
        /// </summary>
        public delegate void ResetAIProbeAttenDelegate(string channel);
        /// <summary>
        /// Get the ResetAIProbeAtten delegate state.
        /// </summary>
        public ResetAIProbeAttenDelegate ResetAIProbeAtten { get; set; }

        void IDaqTask.ResetAIProbeAtten(string channel)
        {
            ResetAIProbeAtten?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassEnable function.
        /// </summary>
        public delegate void GetAILowpassEnableDelegate(string channel, out Int32 data);
        /// <summary>
        /// Get the GetAILowpassEnable delegate state.
        /// </summary>
        public GetAILowpassEnableDelegate GetAILowpassEnable { get; set; }

        /// <summary>
        /// This is an Int32 enable flag that defaults to 0.
        /// </summary>
        void IDaqTask.GetAILowpassEnable(string channel, out Int32 data)
        {
            data = 0;
            GetAILowpassEnable?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassEnable function.
        /// </summary>
        public delegate void SetAILowpassEnableDelegate(string channel, Int32 data);
        /// <summary>
        /// Get the SetAILowpassEnable delegate state.
        /// </summary>
        public SetAILowpassEnableDelegate SetAILowpassEnable { get; set; }

        void IDaqTask.SetAILowpassEnable(string channel, Int32 data)
        {
            SetAILowpassEnable?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassEnable function.
        /// </summary>
        public delegate void ResetAILowpassEnableDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassEnable delegate state.
        /// </summary>
        public ResetAILowpassEnableDelegate ResetAILowpassEnable { get; set; }

        void IDaqTask.ResetAILowpassEnable(string channel)
        {
            ResetAILowpassEnable?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassCutoffFreq function.
        /// </summary>
        public delegate void GetAILowpassCutoffFreqDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAILowpassCutoffFreq delegate state.
        /// </summary>
        public GetAILowpassCutoffFreqDelegate GetAILowpassCutoffFreq { get; set; }

        /// <summary>
        /// The cutoff frequency reads 0.0 without a handler.
        /// </summary>
        void IDaqTask.GetAILowpassCutoffFreq(string channel, out double data)
        {
            data = 0;
            GetAILowpassCutoffFreq?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassCutoffFreq function.
        /// </summary>
        public delegate void SetAILowpassCutoffFreqDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAILowpassCutoffFreq delegate state.
        /// </summary>
        public SetAILowpassCutoffFreqDelegate SetAILowpassCutoffFreq { get; set; }

        void IDaqTask.SetAILowpassCutoffFreq(string channel, double data)
        {
            SetAILowpassCutoffFreq?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassCutoffFreq function.
        /// </summary>
        public delegate void ResetAILowpassCutoffFreqDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassCutoffFreq delegate state.
        /// </summary>
        public ResetAILowpassCutoffFreqDelegate ResetAILowpassCutoffFreq { get; set; }

        void IDaqTask.ResetAILowpassCutoffFreq(string channel)
        {
            ResetAILowpassCutoffFreq?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassSwitchCapClkSrc function.
        /// </summary>
        public delegate void GetAILowpassSwitchCapClkSrcDelegate(string channel, out SourceSelection data);
        /// <summary>
        /// Get the GetAILowpassSwitchCapClkSrc delegate state.
        /// </summary>
        public GetAILowpassSwitchCapClkSrcDelegate GetAILowpassSwitchCapClkSrc { get; set; }

        /// <summary>
        /// The default is SourceSelection's zero value.
        /// </summary>
        void IDaqTask.GetAILowpassSwitchCapClkSrc(string channel, out SourceSelection data)
        {
            data = 0;
            GetAILowpassSwitchCapClkSrc?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassSwitchCapClkSrc function.
        /// </summary>
        public delegate void SetAILowpassSwitchCapClkSrcDelegate(string channel, SourceSelection data);
        /// <summary>
        /// Get the SetAILowpassSwitchCapClkSrc delegate state.
        /// </summary>
        public SetAILowpassSwitchCapClkSrcDelegate SetAILowpassSwitchCapClkSrc { get; set; }

        void IDaqTask.SetAILowpassSwitchCapClkSrc(string channel, SourceSelection data)
        {
            SetAILowpassSwitchCapClkSrc?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassSwitchCapClkSrc function.
        /// </summary>
        public delegate void ResetAILowpassSwitchCapClkSrcDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassSwitchCapClkSrc delegate state.
        /// </summary>
        public ResetAILowpassSwitchCapClkSrcDelegate ResetAILowpassSwitchCapClkSrc { get; set; }

        void IDaqTask.ResetAILowpassSwitchCapClkSrc(string channel)
        {
            ResetAILowpassSwitchCapClkSrc?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassSwitchCapExtClkFreq function.
        /// </summary>
        public delegate void GetAILowpassSwitchCapExtClkFreqDelegate(string channel, out double data);
        /// <summary>
        /// Get the GetAILowpassSwitchCapExtClkFreq delegate state.
        /// </summary>
        public GetAILowpassSwitchCapExtClkFreqDelegate GetAILowpassSwitchCapExtClkFreq { get; set; }

        /// <summary>
        /// The external clock frequency reads 0.0 without a handler.
        /// </summary>
        void IDaqTask.GetAILowpassSwitchCapExtClkFreq(string channel, out double data)
        {
            data = 0;
            GetAILowpassSwitchCapExtClkFreq?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassSwitchCapExtClkFreq function.
        /// </summary>
        public delegate void SetAILowpassSwitchCapExtClkFreqDelegate(string channel, double data);
        /// <summary>
        /// Get the SetAILowpassSwitchCapExtClkFreq delegate state.
        /// </summary>
        public SetAILowpassSwitchCapExtClkFreqDelegate SetAILowpassSwitchCapExtClkFreq { get; set; }

        void IDaqTask.SetAILowpassSwitchCapExtClkFreq(string channel, double data)
        {
            SetAILowpassSwitchCapExtClkFreq?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassSwitchCapExtClkFreq function.
        /// </summary>
        public delegate void ResetAILowpassSwitchCapExtClkFreqDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassSwitchCapExtClkFreq delegate state.
        /// </summary>
        public ResetAILowpassSwitchCapExtClkFreqDelegate ResetAILowpassSwitchCapExtClkFreq { get; set; }

        void IDaqTask.ResetAILowpassSwitchCapExtClkFreq(string channel)
        {
            ResetAILowpassSwitchCapExtClkFreq?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassSwitchCapExtClkDiv function.
        /// </summary>
        public delegate void GetAILowpassSwitchCapExtClkDivDelegate(string channel, out UInt32 data);
        /// <summary>
        /// Get the GetAILowpassSwitchCapExtClkDiv delegate state.
        /// </summary>
        public GetAILowpassSwitchCapExtClkDivDelegate GetAILowpassSwitchCapExtClkDiv { get; set; }

        /// <summary>
        /// This is an unsigned divisor that defaults to 0. Integer division by this value in code
        /// under test throws DivideByZeroException, unlike the double-valued getters.
        /// </summary>
        void IDaqTask.GetAILowpassSwitchCapExtClkDiv(string channel, out UInt32 data)
        {
            // Literal 0 fits UInt32 directly, so no cast is needed here.
            data = 0;
            GetAILowpassSwitchCapExtClkDiv?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassSwitchCapExtClkDiv function.
        /// </summary>
        public delegate void SetAILowpassSwitchCapExtClkDivDelegate(string channel, UInt32 data);
        /// <summary>
        /// Get the SetAILowpassSwitchCapExtClkDiv delegate state.
        /// </summary>
        public SetAILowpassSwitchCapExtClkDivDelegate SetAILowpassSwitchCapExtClkDiv { get; set; }

        /// <summary>
        /// UInt32 cannot carry a negative divisor, so handlers receive only values from 0 to
        /// 4294967295.
        /// </summary>
        void IDaqTask.SetAILowpassSwitchCapExtClkDiv(string channel, UInt32 data)
        {
            SetAILowpassSwitchCapExtClkDiv?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassSwitchCapExtClkDiv function.
        /// </summary>
        public delegate void ResetAILowpassSwitchCapExtClkDivDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassSwitchCapExtClkDiv delegate state.
        /// </summary>
        public ResetAILowpassSwitchCapExtClkDivDelegate ResetAILowpassSwitchCapExtClkDiv { get; set; }

        void IDaqTask.ResetAILowpassSwitchCapExtClkDiv(string channel)
        {
            ResetAILowpassSwitchCapExtClkDiv?.Invoke(channel);
        }
        /// <summary>
        /// Delegate for the GetAILowpassSwitchCapOutClkDiv function.
        /// </summary>
        public delegate void GetAILowpassSwitchCapOutClkDivDelegate(string channel, out UInt32 data);
        /// <summary>
        /// Get the GetAILowpassSwitchCapOutClkDiv delegate state.
        /// </summary>
        public GetAILowpassSwitchCapOutClkDivDelegate GetAILowpassSwitchCapOutClkDiv { get; set; }

        /// <summary>
        /// The output clock divisor is unsigned and defaults to 0. Integer division by it throws,
        /// so tests reaching such code should attach a handler.
        /// </summary>
        void IDaqTask.GetAILowpassSwitchCapOutClkDiv(string channel, out UInt32 data)
        {
            data = 0;
            GetAILowpassSwitchCapOutClkDiv?.Invoke(channel, out data);
        }
        /// <summary>
        /// Delegate for the SetAILowpassSwitchCapOutClkDiv function.
        /// </summary>
        public delegate void SetAILowpassSwitchCapOutClkDivDelegate(string channel, UInt32 data);
        /// <summary>
        /// Get the SetAILowpassSwitchCapOutClkDiv delegate state.
        /// </summary>
        public SetAILowpassSwitchCapOutClkDivDelegate SetAILowpassSwitchCapOutClkDiv { get; set; }

        /// <summary>
        /// This passes the divisor to the handler as-is, zero included, with no range check here.
        /// </summary>
        void IDaqTask.SetAILowpassSwitchCapOutClkDiv(string channel, UInt32 data)
        {
            SetAILowpassSwitchCapOutClkDiv?.Invoke(channel, data);
        }
        /// <summary>
        /// Delegate for the ResetAILowpassSwitchCapOutClkDiv function.
        /// </summary>
        public delegate void ResetAILowpassSwitchCapOutClkDivDelegate(string channel);
        /// <summary>
        /// Get the ResetAILowpassSwitchCapOutClkDiv delegate state.
        /// </summary>
        public ResetAILowpassSwitchCapOutClkDivDelegate ResetAILowpassSwitchCapOutClkDiv { get; set; }
    }
}
