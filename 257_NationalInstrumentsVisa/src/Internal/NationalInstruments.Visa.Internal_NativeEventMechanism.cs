/*
 * Defines a short-backed enum naming two native event mechanisms; zero matches neither.
 */
using System.Collections.Generic;

namespace NationalInstruments.Visa.Internal
{
    internal enum NativeEventMechanism : short
    {
        Queue = 1,
        Handler = 2
    }
}
