using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Unmanaged data interface type. A stub used in place of a control/indicator that has
    /// been removed from the diagram or is otherwise missing. The interface contains
    /// only the type information of the object. This is updated at compile time into
    /// another type.
    /// </summary>
    public class ArrayInterfaceType : ArrayType
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ArrayInterfaceType()
        {
        }
    }
}
#pragma warning restore 618
