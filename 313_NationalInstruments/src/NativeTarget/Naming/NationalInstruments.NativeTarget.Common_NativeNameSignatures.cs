using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Naming
{
}
