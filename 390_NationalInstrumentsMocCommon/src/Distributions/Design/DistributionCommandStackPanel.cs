/*
 * Command stack panel that clears the selection in its DistributionGroupViewModel's edit control
 * whenever a mouse button is pressed inside it.
 */
using System.Windows.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionCommandStackPanel : CommandStackPanel
    {
        public DistributionCommandStackPanel(string location, IVisualLayoutCommandContentProvider commandContentProvider) : base(location, commandContentProvider)
        {
            PreviewMouseDown += OnPreviewMouseDown;
        }

        /// <summary>
        /// Runs on the preview (tunneling) event, so it runs before child controls handle the
        /// press; another data context type does nothing.
        /// </summary>
        internal void OnPreviewMouseDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            (DataContext as DistributionGroupViewModel)?.EditControl?.DeselectAll();
        }
    }
}
