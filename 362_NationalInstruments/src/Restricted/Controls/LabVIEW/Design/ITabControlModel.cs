using System.Windows.Controls;
using System.Diagnostics.Contracts;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// An interface to handle interactions with a TabControl in design mode.
    /// </summary>
    public interface ITabControlModel
    {
        /// <summary>
        /// Called when the user presses up button.
        /// </summary>
        bool MoveUp(int index);

        /// <summary>
        /// Called when the user presses down button.
        /// </summary>
        bool MoveDown(int index);

        /// <summary>
        /// Called when the user presses the add button.
        /// </summary>
        bool Add(int index);

        /// <summary>
        /// Called when the user wants to add a tab item.
        /// </summary>
        bool Add(int index, LVTabItemModel tabItem);

        /// <summary>
        /// Called when the user presses the remove button.
        /// </summary>
        bool Remove(int index);
    }
}
