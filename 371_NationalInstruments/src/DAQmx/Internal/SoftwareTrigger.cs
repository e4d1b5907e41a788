/*
 * Lists the triggers software can send, as integer codes. Part of the list shares its codes with
 * Signal.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a software trigger.
    /// </summary>
    internal enum SoftwareTrigger
    {
        AdvanceTrigger = 12488,
        PauseTrigger = 12489,
        ReferenceTrigger = 12490,
        StartTrigger = 12491,
        /// <summary>
        /// ArmReferenceTrigger is 12496 and ScriptTrigger is 12497, while Signal.ScriptTrigger is
        /// 12499.
        /// </summary>
        ArmReferenceTrigger = 12496,
        ScriptTrigger = 12497,
        StopTrigger = 14834,
        /// <summary>
        /// The software-level variants use 14651 and 14653 to 14657. The script variant, 14651,
        /// sits below the rest.
        /// </summary>
        SoftwareLevelTriggerAdvanceTrigger = 14653,
        SoftwareLevelTriggerPauseTrigger = 14654,
        SoftwareLevelTriggerReferenceTrigger = 14655,
        SoftwareLevelTriggerStartTrigger = 14656,
        SoftwareLevelTriggerArmReferenceTrigger = 14657,
        SoftwareLevelTriggerScriptTrigger = 14651
    }
}
