using NationalInstruments.Dfir;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Runtime types of DFIR models used by components.
    /// </summary>
    public static class DfirModelTypes
    {
        /// <summary>
        /// Runtime type of the entry point of a built G component.
        /// </summary>
        public static readonly DfirRootRuntimeType BuiltGComponentEntryPointType = new DfirRootRuntimeType("NationalInstruments.ComponentEditor.GComponentUser.Compiler.BuiltGComponentEntryPointType");
    }
}
