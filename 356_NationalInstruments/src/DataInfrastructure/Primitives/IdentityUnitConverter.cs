/*
 * Implements a unit converter whose source and target are the same unit. Both directions always
 * succeed and return the input value unchanged.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>Converts between two equivalent units: every value is passed through unchanged.</summary>
    [Serializable]
    public sealed class IdentityUnitConverter<TData> : IUnitConverter<TData>
    {
        private readonly Unit _unit;

        public IdentityUnitConverter(Unit unit)
        {
            // The unit is checked for null before it is stored for both From and To.
            unit.GuardParam(nameof(unit)).NotNull();
            _unit = unit;
        }

        public Unit From => _unit;

        public Unit To => _unit;

        public bool CanConvert => true;

        public bool CanConvertBack => true;

        public bool TryConvert(TData value, out TData result)
        {
            // No unit arithmetic takes place; the input is simply copied to the output.
            result = value;
            return true;
        }

        public bool TryConvertBack(TData value, out TData result)
        {
            result = value;
            return true;
        }

        public override string ToString()
        {
            // The text shows the short name of the data type and the unit, formatted with the
            // current culture.
            return "IdentityUnitConverter<{0}>: Unit={1}".FormatWithCurrentCulture(typeof(TData).Name, _unit);
        }
    }
}
