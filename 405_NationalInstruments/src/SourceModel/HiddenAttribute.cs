using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): marks an element class that is not shown to the user (309's
    // DataDisplayFormat). Nothing in the tree reads it yet.

    /// <summary>
    /// Marks an element class as hidden from the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class HiddenAttribute : Attribute
    {
    }
}
