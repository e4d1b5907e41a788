using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Marks a property symbol field that is reached only by reflection or by name (the HTML flexible layout models'
    /// symbols), so that it is kept and not taken for unused. Nothing reads it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SymbolReferenceAttribute : Attribute
    {
    }
}
