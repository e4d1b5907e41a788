using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    /// <summary>
    /// A reference to a type
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "TODO")]
    public struct TypeRef
    {
        /// <summary>
        /// Value type with no validation: a default TypeRef points at offset 0.
        /// </summary>
        private int _offset;

        /// <summary>Offset in the LabVIEW type descriptor heap.</summary>
        public int Offset
        {
            get
            {
                return _offset;
            }
        }

        /// <summary>Construct a TypeRef</summary>
        /// <param name="offset">Offset of the type for this ref</param>
        public TypeRef(int offset)
        {
            _offset = offset;
        }
    }
}
