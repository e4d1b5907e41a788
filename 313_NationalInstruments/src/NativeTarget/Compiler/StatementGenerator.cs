using System.Collections.Immutable;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.TextCode;
using NationalInstruments.Restricted.NativeTarget.EventTracing;

namespace NationalInstruments.NativeTarget.Compiler
{
}
