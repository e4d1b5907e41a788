using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Powers of two; HiddenAndNotInFilter is 9 and OutOfScope is 96.
    /// </summary>
    [Flags]
    public enum PropertyItemOptions
    {
        None = 0,
        Hidden = 1,
        Advanced = 2,
        Internal = 4,
        NotInFilter = 8,
        Placeholder = 16,
        GetterOutOfScope = 32,
        SetterOutOfScope = 64,
        // Named by 362's control reference property node filters: hidden because the target the code is compiled for
        // does not offer the property (set with Hidden).
        CompileTime = 128,
        HiddenAndNotInFilter = Hidden | NotInFilter,
        OutOfScope = GetterOutOfScope | SetterOutOfScope,
        // Named by 351's property node filters: an item shown in the node's right rail, one with no diagram terminal, one only
        // informational; an item that can't be read has its getter out of scope.
        InRightRail = 256,
        NoDiagram = 512,
        Informational = 1024,
        NotReadable = GetterOutOfScope,
        // Named by 133's event data node converter (a property the newer version no longer offers): the next free bit, number not in the tree
        InvalidProperty = 2048,
    }
}
