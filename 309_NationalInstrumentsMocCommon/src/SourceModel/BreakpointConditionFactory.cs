using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Create a breakpoint condition based on the provided <see cref="Breakpoint"/> and return it
    /// </summary>
    public abstract class BreakpointConditionFactory
    {
        /// <summary>Creates a <see cref="BreakpointCondition"/> based on the provided <paramref name="breakpoint"/></summary>
        protected abstract BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint);

        /// <returns><c>true</c> if this factory supports the specified <paramref name="dataType"/></returns>
        protected abstract bool SupportsDataType(ValriTor dataType);

        /// <summary>
        /// Can this factory can create a <see cref="BreakpointCondition"/> for the provided <see cref="Breakpoint"/>
        /// </summary>
        /// <param name="breakpoint">The <see cref="Breakpoint"/> to check if this factory can create a
        /// breakpoint condition for.</param>
        /// <returns><c>true</c> if a <see cref="BreakpointCondition"/> can be created; otherwise <c>false</c>.</returns>
        public virtual bool CanCreateBreakpointCondition(Breakpoint breakpoint)
        {
            // Only wire breakpoints get conditions; any other element yields false.
            return breakpoint.Element is Wire wire && SupportsDataType(wire.DataType);
        }

        /// <summary>
        /// Returns the new <see cref="BreakpointCondition"/> associated with the breakpoint
        /// </summary>
        /// <param name="breakpoint"> New condition will belong to</param>
        /// <returns> new breakpoint condition based on the inputs of the breakpoint or <c>null</c> if the breakpoint does not support the inputs datatype</returns>
        public BreakpointCondition CreateBreakpointCondition(Breakpoint breakpoint)
        {
            // Returns null instead of throwing when the data type is unsupported.
            return CanCreateBreakpointCondition(breakpoint) ? CreateBreakpointConditionCore(breakpoint) : null;
        }
    }
}
