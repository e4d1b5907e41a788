/*
 * Grid that flips a system hardware diagram between expanded and collapsed when the user
 * left-clicks its child element named "_expander". The click acts only when the DataContext is a
 * SystemHardwareDiagramViewModel. The toggle runs inside a user-purpose transaction, so it is
 * recorded as one change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using Point = System.Windows.Point;


namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    public class Expander : Grid
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            (FindName("_expander") as FrameworkElement).MouseLeftButtonDown += SystemHardwareDiagramCanvas_MouseLeftButtonDown;

        }
        private void SystemHardwareDiagramCanvas_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (DataContext is SystemHardwareDiagramViewModel shdViewModel)
            {
                // BeginTransactionIfNecessary can return null, which the null-conditional Commit
                // allows for; the Expanded toggle happens either way.
                using (IActiveTransaction transaction =
                    shdViewModel.TransactionManager.BeginTransactionIfNecessary("Expand / collapse diagram", TransactionPurpose.User))
                {
                    shdViewModel.Expanded = !shdViewModel.Expanded;
                    transaction?.Commit();
                }
            }
        }
    }
}
