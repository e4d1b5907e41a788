/*
 * Shows a DockedConstantRollover for a docked constant's view model as adorner content over the
 * adorned visual; the constructor passes a new rollover to ContentAdorner and subscribes to
 * Loaded.
 */
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    [SuppressMessage("Design", "CA1716:Identifiers should not match keywords")]
    public class DockedConstantAdorner : ContentAdorner
    {
        public DockedConstantAdorner(PlatformVisual adornedElement, DockedConstantViewModel viewModel) : base(adornedElement, new DockedConstantRollover(viewModel))
        {
            var item = viewModel.ConnectedNodeTerminal;
            Loaded += OnLoaded;
        }

        #region helpers 

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
