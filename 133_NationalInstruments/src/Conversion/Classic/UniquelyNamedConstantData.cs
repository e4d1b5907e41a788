/*
 * Name source that always reports the name ConstantData and is equal only to this very instance,
 * compared by reference.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic
{
    public class UniquelyNamedConstantData : INameSource
    {
        public string Name { get { return "ConstantData"; } }

        public bool Equals(INameSource other)
        {
            return other == this;
        }
    }
}
