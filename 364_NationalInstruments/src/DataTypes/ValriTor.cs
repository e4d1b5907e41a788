using System;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    public partial struct ValriTor
    {
        internal ValriTor(TypeTableEntry typeTableEntry)
        {
            TypeTableEntry = typeTableEntry;
        }

        internal TypeTableEntry TypeTableEntry { get; }

        public static readonly ValriTor Unset = default(ValriTor);
    }
}
