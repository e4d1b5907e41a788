using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Immutable;

namespace NationalInstruments.NativeTarget
{
}
