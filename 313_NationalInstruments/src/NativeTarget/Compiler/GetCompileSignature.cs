/*
 * Delegate that asynchronously produces the native compile signature for a named definition and
 * its ValriTor.
 */
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal delegate Task<NativeCompileSignature> GetCompileSignature(CompilableDefinitionName name, ValriTor signature);
}
