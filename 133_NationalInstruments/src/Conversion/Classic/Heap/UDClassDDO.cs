/*
 * Gives the class data display object a type mapper that maps its Type as a value class. The data
 * argument and the display type manager go unused.
 */
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// UDClassDDO.
    /// </summary>
    [ClassID(ClassID.UdClassDDO)]
    public class UDClassDDO : BaseReferenceNumber
    {
        /// <inheritdoc />
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // Unlike Typedef, no child mapper is built or registered with the manager here.
            return new ValueClassTypeMapper(Type);
        }
    }
}
