/*
 * Extension helpers for group visuals: one reads the DataContext as a group view model, yielding
 * null otherwise; the other rejects visuals bound to the disconnected placeholder.
 */
using System.Windows;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    internal static class GroupsPanelExtensions
    {
        public static SctGroupViewModel GetGroupViewModel(this FrameworkElement groupVisual)
        {
            return groupVisual.DataContext as SctGroupViewModel;
        }

        public static bool IsNotDisconnected(this FrameworkElement groupVisual)
        {
            var dataContext = groupVisual.DataContext;
            // WPF assigns this placeholder to containers whose item has been removed.
            return dataContext != System.Windows.Data.BindingOperations.DisconnectedSource;
        }
    }
}
