using System.Windows.Controls;

using NationalInstruments.Controls.Dock;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// A layout behavior associated with a tool window type.
    /// </summary>
    public interface IToolWindowTypeLayoutBehavior
    {
        /// <summary>
        /// Gets <see cref="DockingRules"/> to handle specific cases that occur when the tool window type is
        /// asked to be docked on a specific location specified by <see cref="DockSituation"/> onto
        /// a specified dock.
        /// </summary>
        /// <param name="dockSituation">The asked dockSituation.</param>
        /// <param name="dock">The dock whose window is dragged over.</param>
        /// <param name="toolWindowTypeInfo">The type info of the tool window.</param>
        /// <returns>The <see cref="DockingRules"/> to apply.</returns>
        DockingRules GetCustomDockingRules(DockSituation dockSituation, Dock dock, IToolWindowTypeInfo toolWindowTypeInfo);
    }
}
