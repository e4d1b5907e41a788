using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Class of constants to identify how a built component is used. Use these values for the <see cref="DfirRoot.RuntimeType"/>
    /// of a built component.
    /// </summary>
    public static class DfirModelTypes
    {
        /// <summary>
        /// Built component with <see cref="ComponentEntryPointBehavior"/>
        /// </summary>
        public static readonly DfirRootRuntimeType BuiltGComponentEntryPointType = new DfirRootRuntimeType("NationalInstruments.MocCommon.Components.Compiler.BuiltGComponentEntryPointType");
    }
}
