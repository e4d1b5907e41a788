using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.Collections.Immutable;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
}
