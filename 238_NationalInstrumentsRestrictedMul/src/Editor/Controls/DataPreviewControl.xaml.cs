/*
 * Previews one plot-data object in two graphs at once: a Cartesian graph and a complex
 * constellation graph. Each graph's X-axis label shows the label from its XAML together with the
 * data's Count. Those labels are refreshed whenever the data raises its plot-data-changed
 * notification. Data changes are watched through PropertyChangedEventManager, and the handler is
 * moved whenever new data is set. A tooltip subclass sizes the control according to the data's
 * plot format.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Globalization;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
	/// <summary>
	/// Interaction logic for DataPreviewControl.xaml
	/// </summary>
	public partial class DataPreviewControl : UserControl
	{
        private static readonly string _axisLabelFormat = LocalizedStrings.DataPreviewControl_AxisLabelFormat;
        /// <summary>
        /// Captured once, after InitializeComponent and before any data is set. Each refresh
        /// therefore formats from the XAML label, and the count is not appended to text that
        /// already holds a count.
        /// </summary>
        private object _cartesianGraphXAxisLabel;
        private object _complexConstellationGraphXAxisLabel;
        private IMultipleFormatPlotData _previewData;

        public DataPreviewControl()
        {
            Initialize();
        }

        public DataPreviewControl(IMultipleFormatPlotData previewData)
        {
            Initialize(previewData);
        }

        /// <summary>
        /// The handler on the previous data is removed first, so only the current data triggers
        /// label updates. If the new data is null, the reference is cleared, and the graphs and
        /// labels are left as they were.
        /// </summary>
        public void SetPreviewData(IMultipleFormatPlotData previewData)
        {
            if (_previewData != null)
            {
                PropertyChangedEventManager.RemoveHandler(_previewData, OnPreviewDataChanged, string.Empty);
            }
            _previewData = previewData;
            if (previewData != null)
            {
                CartesianGraphControl.Initialize(previewData);
                ComplexConstellationGraphControl.Initialize(previewData);

                // An empty property name subscribes to every property change; the handler then
                // filters by name.
                PropertyChangedEventManager.AddHandler(previewData, OnPreviewDataChanged, string.Empty);
                UpdateAxisLabels(previewData);
            }
        }

        private void Initialize(IMultipleFormatPlotData previewData = null)
        {
			InitializeComponent();
            _cartesianGraphXAxisLabel = CartesianGraphControl.XAxis.Label;
            _complexConstellationGraphXAxisLabel = ComplexConstellationGraphControl.XAxis.Label;
            SetPreviewData(previewData);
        }
        
        /// <summary>
        /// Ignores any sender that is not plot data and every property other than the
        /// plot-data-changed name. The label update is sent through the control's Dispatcher at
        /// Normal priority, because it touches UI elements.
        /// </summary>
        private void OnPreviewDataChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var previewData = sender as IMultipleFormatPlotData;
            if (previewData != null && e.PropertyName == global::NationalInstruments.Restricted.MultirateDiagram.SourceModel.MultipleFormatPlotData.PlotDataChangedPropertyName)
            {
                GeneralUtilities.InvokeOnOwningThread(Dispatcher, () => UpdateAxisLabels(previewData), DispatcherPriority.Normal);
            }
        }

        private void UpdateAxisLabels(IMultipleFormatPlotData previewData)
        {
            // A new NumberFormatInfo is culture-independent, so the count is formatted the same
            // way whatever the current culture is. The format receives the stored label first and
            // Count second.
            var numberFormatInfo = new NumberFormatInfo();

            CartesianGraphControl.UpdateXAxisLabel(string.Format(numberFormatInfo, _axisLabelFormat, _cartesianGraphXAxisLabel, previewData.Count));
            ComplexConstellationGraphControl.UpdateXAxisLabel(string.Format(numberFormatInfo, _axisLabelFormat, _complexConstellationGraphXAxisLabel, previewData.Count));
        }
    }

    /// <summary>
    /// Tooltip variant of the preview. It must receive non-null data, because the constructor reads
    /// the data's PlotFormat.
    /// </summary>
    public class DataPreviewToolTipControl : DataPreviewControl
    {
        public DataPreviewToolTipControl(IMultipleFormatPlotData previewData) : base(previewData)
        {
            UpdateSize(previewData.PlotFormat);
        }

        /// <summary>
        /// Cartesian data gets a 2:1 area of 280 × 140, and Complex data gets a square of 220 ×
        /// 220. Any other format leaves the size unchanged.
        /// </summary>
        public void UpdateSize(PlotFormat plotFormat)
        {
            switch (plotFormat)
            {
                case PlotFormat.Cartesian:
                    {
                        Width = 280;
                        Height = 140;
                    }
                    break;
                case PlotFormat.Complex:
                    {
                        Width = 220;
                        Height = 220;
                    }
                    break;
            }
        }
    }
}
