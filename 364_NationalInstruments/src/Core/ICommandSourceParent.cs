using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A command visual that holds child command visuals (a menu or a submenu).
    /// </summary>
    public interface ICommandSourceParent : ICommandSourceEx
    {
        /// <summary>
        /// The label the parent shows.
        /// </summary>
        string Label { get; }

        IEnumerable<ICommandSourceEx> Items { get; }

        void AddItem(ICommandSourceEx item);

        void InsertItem(ICommandSourceEx item, int insertIndex);

        void RemoveItem(ICommandSourceEx item);
    }
}
