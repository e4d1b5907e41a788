using System;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Written new: marks a method of a table data source that changes the rows or their properties and so raises the
    /// data source's change notifications (part 390's component item data source marks its row builder so). A marker
    /// only; nothing reads it at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, Inherited = true)]
    public sealed class PropertyChangePerformerAttribute : Attribute
    {
    }
}
