using NationalInstruments.Design;
using NationalInstruments.Composition;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using System.Windows.Controls.Primitives;
using MultiPlotCursor = NationalInstruments.Controls.MultiPlotCursor;
using NationalInstruments.Controls.Shell;
using System.Windows.Data;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
/// <summary>
/// TestPanel for the Pulse Measurement and Transition Measurement primitives
/// </summary>
    public partial class PulseTimeAndTransitionMeasurementsTestPanel : Border
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PulseTimeAndTransitionMeasurementsTestPanel(ICompositionHost host)
        {
            // InitializeComponent must run first, because the view model and the drag-drop helper
            // below use named controls such as _widePreview.
            InitializeComponent();
            // The view model holds a reference to this panel and also acts as its
            // ITestPanelProvider, which PanelProvider reads back.
            DataContext = new PulseTimeAndTransitionMeasurementsTestPanelViewModel(this, host);
            // Signals dropped onto the panel are shown on the wide graph.
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _widePreview;
        }
        
        /// <summary>
        /// The test panel provider of this TestPanel
        /// </summary>
        public ITestPanelProvider PanelProvider { get { return DataContext as ITestPanelProvider; } }

        private PulseTimeAndTransitionMeasurementsTestPanelViewModel ViewModel
        {
            // This is a direct cast, so it throws if DataContext has been replaced with a
            // different type.
            get { return (PulseTimeAndTransitionMeasurementsTestPanelViewModel)DataContext; }
        }

        private ITestPanelDiagramPreviewProvider PreviewProvider
        {
            // This can be null, so every tracking handler checks it before making a call.
            get { return ViewModel.PreviewProvider; }
        }

        #region Track modification of polarity
        /// <summary>
        /// Tracking runs from the moment the drop-down opens until it closes, so a selection made
        /// while it is open is recorded as one change to the "polarity" terminal.
        /// </summary>
        private void PulsePolarityDropDownOpened(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("polarity");
            }
        }

        private void PulsePolarityDropDownClosed(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("polarity");
            }
        }

        /// <summary>
        /// The edge combo box reports changes under the same "polarity" terminal name as the pulse
        /// combo box.
        /// </summary>
        private void EdgePolarityDropDownOpened(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("polarity");
            }
        }

        private void EdgePolarityDropDownClosed(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("polarity");
            }
        }
        #endregion

        #region Track modification of number of pulses/edges (commit on mouse release)
        /// <summary>
        /// The change is tracked from the start of the drag to the release, so the diagram is
        /// updated once when the mouse is released rather than at every step of the drag.
        /// </summary>
        private void PulseNumberDragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("pulse number");
            }
        }

        private void PulseNumberDragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("pulse number");
            }
        }

        private void EdgeNumberDragStarted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.BeginTrackingTerminalModification("edge number");
            }
        }

        private void EdgeNumberDragCompleted(object sender, EventArgs e)
        {
            if (PreviewProvider != null)
            {
                PreviewProvider.EndTrackingTerminalModification("edge number");
            }
        }
        #endregion

        /// <summary>
        /// The items are rebuilt every time the list opens, and Refresh is needed because the combo
        /// box does not pick up the new items by itself.
        /// </summary>
        private void OnSignalInputDropDownOpened(object sender, System.EventArgs e)
        {
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }
    }

    /// <summary>
    /// Converter that makes the visibility control the property as Visible if 0, and Hidden otherwise
    /// </summary>
    public class VisibleIfZeroVisibilityControl : IValueConverter
    {
        /// <summary>
        /// This function takes a provided value and converts it to the appropriate property value
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; any other type, or null, makes this cast throw.
            return ((int)value == 0) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Converting back is not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
    
    /// <summary>
    /// Converter that converts UInt32 to Double
    /// </summary>
    public class PulseUInt32ToDoubleConverter : IValueConverter
    {
        /// <summary>
        /// This function takes a provided value and converts it to the appropriate property value
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value converts to 0.0.
            return System.Convert.ToDouble(value, culture);
        }
        
        /// <summary>
        /// This function takes a provided value and converts it back to the appropriate property value
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values that are fractional are rounded, and values that are negative or too large
            // for UInt32 throw OverflowException.
            return System.Convert.ToUInt32(value, culture);
        }
    }

    /// <summary>
    /// Converter that makes the visibility control the property as Hidden if 0, and Visible otherwise
    /// </summary>
    public class HiddenIfZeroVisibilityControl : IValueConverter
    {
        /// <summary>
        /// This function takes a provided value and converts it to the appropriate property value
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // As with the converter above, the value must be a boxed int.
            return ((int)value == 0) ? Visibility.Hidden : Visibility.Visible;
        }
        
        /// <summary>
        /// Converting back is not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
