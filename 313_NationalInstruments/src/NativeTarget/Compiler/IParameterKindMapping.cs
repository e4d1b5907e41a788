using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Collections.Immutable;
using System.Collections.Concurrent;

namespace NationalInstruments.NativeTarget.Compiler
{
}
