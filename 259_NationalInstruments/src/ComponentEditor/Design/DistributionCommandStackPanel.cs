/*
 * Deselects everything in the edit control of a DistributionGroupViewModel data context whenever a
 * mouse button goes down over this panel, using the tunnelling preview event that reaches it
 * before its children.
 */
using NationalInstruments.Shell;
using System.Windows.Input;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class DistributionCommandStackPanel : CommandStackPanel
    {
        public DistributionCommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider) : base(location, commandContentProvider)
        {
            PreviewMouseDown += OnPreviewMouseDown;
        }

        internal void OnPreviewMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            (DataContext as DistributionGroupViewModel)?.EditControl?.DeselectAll();
        }
    }
}
