/*
 * Try-pattern callback that yields an acceptable type for a data accessor through an out
 * parameter.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public delegate bool TryGetAcceptableAccessorTypeFunction(DataAccessor accessor, out ValriTor accessorType);
}
