using NationalInstruments.NativeTarget.Compiler.Transforms;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
}
