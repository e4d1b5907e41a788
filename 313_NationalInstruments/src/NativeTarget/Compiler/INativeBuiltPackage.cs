using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Native Artifact needed to create the Descriptor for Native Executables
    /// </summary>
    public interface INativeBuiltPackage : IBuiltPackage
    {
        /// <summary>
        /// Major compiler type where the executable was built.
        /// </summary>
        uint CompilerVersion { get; }

        /// <summary>
        /// Type of object (vi, polyvi, lvlibp, etc)
        /// </summary>
        ObjectTypeInExecutionSystem ObjType { get; }

        /// <summary>
        /// The executable's bytes, as they are sent to a target.
        /// </summary>
        byte[] GetBinary();
    }
}
