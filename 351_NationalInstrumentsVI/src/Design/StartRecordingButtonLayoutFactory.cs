using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The tool bar's record button of a VI document: a split button whose press runs the record command (shown as the
    /// way the data was last recorded) and whose menu holds the ways to record; its data context is the document's
    /// recording view model.
    /// </summary>
    public sealed class StartRecordingButtonLayoutFactory : SplitButtonLayoutFactory
    {
        private readonly DataRecordingProviderViewModel _viewModel;

        /// <summary>
        /// Creates the factory of a document's record button.
        /// </summary>
        /// <param name="viewModel">The document's recording view model.</param>
        public StartRecordingButtonLayoutFactory(DataRecordingProviderViewModel viewModel)
        {
            _viewModel = viewModel;
            CreateLabel = false;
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
