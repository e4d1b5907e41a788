/*
 * Chooses whether an address is output as a string or as UInt32.
 */
using System;

namespace NationalInstruments.Restricted.DataComms.VI.CommonModel
{
    internal enum AddressOutputType
    {
        String = 0,
        UInt32 = 1
    }
}
