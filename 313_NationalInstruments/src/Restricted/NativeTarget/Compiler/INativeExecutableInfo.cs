/*
 * Least identity of a native executable: its compilable definition name and its object kind.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    public interface INativeExecutableInfo
    {
        CompilableDefinitionName Name { get; }
        ObjectTypeInExecutionSystem ObjType { get; }
    }
}
