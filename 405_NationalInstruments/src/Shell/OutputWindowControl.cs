using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Shell;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059 holds the older generation's Silverlight namesake): the
    // view of the output window, which OutputWindowViewModel makes: the messages of the debug host, the text searched
    // for and the find button; a double click leads to the selected message's source.

    /// <summary>
    /// The view of the output window.
    /// </summary>
    public partial class OutputWindowControl : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="OutputWindowControl"/> class.</summary>
        public OutputWindowControl()
        {
            InitializeComponent();
        }

        private OutputWindowViewModel ViewModel => DataContext as OutputWindowViewModel;

        private void FindNextClickHandler(object sender, RoutedEventArgs e)
        {
            if (ViewModel?.CanFindNext() == true)
            {
                ViewModel.FindNext();
            }
        }

        private void MessageDoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            var viewModel = ViewModel;
            if (viewModel != null)
            {
                AsyncHelpers.IgnoreAwait(viewModel.HighlightSelectedMessageAsync(), nameof(MessageDoubleClickHandler));
            }
        }
    }
}
