using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The configuration of whether or not a breakpoint is activated (enabled) and whether or not execution (if activated) will pause once the breakpoint has been hit.
    /// </summary>
    public interface IBreakpointConfiguration
    {
        /// <summary>
        /// Is this a deactivated bp?
        /// </summary>
        bool IsSetToDisabled();

        /// <summary>
        /// Is this set to pause always when hit.  If not Disabled or PauseOnCondition then it is this by default.
        /// </summary>
        bool IsSetToAlwaysPause();

        /// <summary>
        /// Is this set to pause only when the expression evaluates to true?
        /// </summary>
        bool IsSetToPauseOnCondition();
    }
}
