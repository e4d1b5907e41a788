using System;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Type System
    /// </summary>
    public class TypeSystem
    {
    }
}
