using System.Collections.ObjectModel;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Collection of items of type <see cref="BaseType"/>.
    /// </summary>
    public class TypeList : Collection<BaseType>
    {
    }
}
