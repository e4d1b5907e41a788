/*
 * Popup content that shows the changed properties of a root element and of the document, built
 * from a composition host and a close action. The close action is given both to the embedded file
 * property pane and to this control's own close button. When the control is loaded, each property
 * result of the root element's OneSideObjectViewModel gets a new data viewer view model built from
 * the host, highlighting is turned off for those properties, and the root view model is told that
 * data-viewer switching support may have changed.
 */
using System;
using System.Windows;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for RootElementAndDocumentPropertyPopupControl.xaml
    /// </summary>
    public partial class RootElementAndDocumentPropertyPopupControl
    {
        private readonly ICompositionHost _host;
        private readonly Action _closeAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="RootElementAndDocumentPropertyPopupControl" /> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="closeAction">The close action.</param>
        public RootElementAndDocumentPropertyPopupControl(ICompositionHost host, Action closeAction)
        {
            InitializeComponent();
            _host = host;
            // The pane is a named element created by InitializeComponent, so this assignment must
            // come after that call.
            FilePropertyChangePane.CloseAction = closeAction;
            _closeAction = closeAction;
            Loaded += RootElementAndDocumentPropertyPopupControl_Loaded;
        }

        private void RootElementAndDocumentPropertyPopupControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The work waits for Loaded because callers set DataContext after construction, as the
            // object initializer in PropertyAndRootElementResultButton does, so the constructor
            // would see no data context.
            UpdatePropertyViewers();
        }

        private void UpdatePropertyViewers()
        {
            if (DataContext is CombinePropertyAndRootElementResultViewModel combinePropertyAndRootElementResultViewModel)
            {
                if (combinePropertyAndRootElementResultViewModel.RootElementResultViewModel is OneSideObjectViewModel rootElementViewModel)
                {
                    foreach (var elementViewModel in rootElementViewModel.PropertyResults)
                    {
                        // Each load replaces any existing data viewer view model with a new one
                        // built from the host and the root view model.
                        elementViewModel.PropertyDataViewerViewModel = new PropertyDataViewerViewModel(elementViewModel, _host, rootElementViewModel);
                        // Highlighting is disabled for every listed property and for the root
                        // element's properties as a whole.
                        elementViewModel.CanBeHighlighted = false;
                    }
                    rootElementViewModel.NotifySupportSwitchPropertyDataViewerChanged();
                    rootElementViewModel.CanPropertyBeHighlighted = false;
                }
            }
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            DelegateHelpers.InvokeIfNotNull(_closeAction);
        }
    }
}
