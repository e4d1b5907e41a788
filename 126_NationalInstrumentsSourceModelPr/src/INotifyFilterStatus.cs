using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Tells a <see cref="PropertyGrid"/> this item supports a filter.
    /// </summary>
    public interface INotifyFilterStatus
    {
        /// <summary>
        /// The raised if the item matches a certain filter.
        /// </summary>
        event EventHandler StatusChanged;
    }
}
