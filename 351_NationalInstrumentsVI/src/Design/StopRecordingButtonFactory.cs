using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The tool bar's stop button of a VI document's recording (the stop command shows it only while a recording runs);
    /// its data context is the document's recording view model.
    /// </summary>
    public sealed class StopRecordingButtonFactory : ButtonFactory
    {
        private readonly DataRecordingProviderViewModel _viewModel;

        /// <summary>
        /// Creates the factory of a document's stop recording button.
        /// </summary>
        /// <param name="viewModel">The document's recording view model.</param>
        public StopRecordingButtonFactory(DataRecordingProviderViewModel viewModel)
        {
            _viewModel = viewModel;
            ShowToolTip = true;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            PlatformVisual visual = base.CreateVisual();
            ((FrameworkElement)visual.Visual).DataContext = _viewModel;
            return visual;
        }
    }
}
