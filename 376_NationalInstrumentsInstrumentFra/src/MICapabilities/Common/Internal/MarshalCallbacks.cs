/*
 * Declares two internal callback delegate types that take error status values.
 */
using System;


namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal delegate bool NIerr_ReallocJson(ref NIError_Status s, UInt32 size);
    internal delegate void OnError(NIErrStatus status);
}
