/*
 * Wraps a single IntPtr in its own struct type, keeping it apart from other pointer values.
 */
using System;

namespace NationalInstruments.Core
{
    internal struct HModule
    {
        internal IntPtr Value;
    }
}
