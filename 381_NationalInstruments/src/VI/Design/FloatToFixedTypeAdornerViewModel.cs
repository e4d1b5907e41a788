/*
 * Exposes three bindable values for a terminal's adorner during float-to-fixed conversion: a type
 * description, a signal-to-noise suffix, and a brush that stays dimmed until deviation data is
 * ready. Each getter recomputes its value from the terminal and the profiling services on every
 * read, and nothing is cached. Bindings refresh when UpdateDeviationString or UpdateDeviationColor
 * raises a notification. ModelPropertyChanged refreshes only the type text, and only when the
 * model reports a DataType change.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the type adorner shown on terminals during float to fixed point conversion.
    /// </summary>
    public class FloatToFixedTypeAdornerViewModel : TerminalViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">The terminal being adorned</param>
        public FloatToFixedTypeAdornerViewModel(Terminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// The description of the terminal's data type (element type for arrays).
        /// </summary>
        public string TerminalTypeAsString
        {
            get
            {
                ValriTor dataType = Terminal.DataType;
                // Arrays are described by their element type, so an array of doubles shows the
                // same text as a single double.
                ValriTor elementType = dataType.IsArray() ? dataType.GetElementType() : dataType;
                // Fixed-point types skip the type-asset lookup and use their own formatted string
                // directly.
                if (elementType.IsAnyFixedPoint())
                {
                    return elementType.AsFormattedString;
                }

                // No view model is passed. When no assets exist for the type, the plain formatted
                // string is returned instead.
                ITypeAssetProvider typeAssets = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets((IViewModel)null, elementType);
                if (typeAssets == null)
                {
                    return elementType.AsFormattedString;
                }
                return typeAssets.DescribeType(elementType);
            }
        }

        /// <summary>
        /// The signal to noise ratio of the terminal once profiling results are available.
        /// </summary>
        public string TerminalDeviationAsString
        {
            get
            {
                // Each guard below returns an empty string, so no ratio appears until the analysis
                // has finished.
                var definition = Terminal.Definition as FunctionDefinition;
                if (definition == null)
                {
                    return string.Empty;
                }
                if (!definition.IsIncludedInNumericProfiling())
                {
                    return string.Empty;
                }
                // At least two profiling runs are required, so after one run the string is still
                // empty.
                if (definition.Envoy.GetNumericProfilingRunCount() < 2)
                {
                    return string.Empty;
                }
                if (!definition.Envoy.GetNumericProfilingService().DualChannelAnalysisAfterRun.IsComplete)
                {
                    return string.Empty;
                }

                // When a to-fixed-point primitive sits behind this terminal, the analysis is read
                // from the terminal before it. Otherwise it is read from this terminal.
                Terminal terminal = FloatToFixedConverter.GetTheTerminalBeforeToFixedPointPrimitive(Terminal) ?? Terminal;
                DualChannelAnalysis analysis = terminal.GetDualChannelAnalysisAfterRun();
                if (analysis == null)
                {
                    return string.Empty;
                }
                // The ratio is prefixed with a " : " separator.
                return " : " + DualChannelAnalysis.FormatSignalToNoiseRatio(analysis.SignalToNoiseRatio);
            }
        }

        /// <summary>
        /// The data type brush, dimmed until the deviation data is ready.
        /// </summary>
        public Brush TerminalDeviationBrush
        {
            get
            {
                // This stays false unless the definition, the manager and the float-to-fixed VI
                // are all found and the status is DeviationReady.
                bool deviationReady = false;
                var definition = Terminal.Definition as FunctionDefinition;
                if (definition != null && definition.IsIncludedInNumericProfiling())
                {
                    FloatToFixedManager manager = FloatToFixedManager.GetFloatToFixedManager(definition.Envoy);
                    if (manager != null)
                    {
                        FloatToFixedVI floatToFixedVI = manager.GetFloatToFixedVI(definition.Name);
                        if (floatToFixedVI != null)
                        {
                            deviationReady = floatToFixedVI.DataStatus == NumericProfilingStatus.DeviationReady;
                        }
                    }
                }

                // The brush is cloned so that changing its opacity leaves the shared DataTypeBrush
                // untouched. Full opacity means the data is ready, and 0.4 means it is not.
                Brush brush = DataTypeBrush.Clone();
                brush.Opacity = deviationReady ? 1.0 : 0.4;
                return brush;
            }
        }

        /// <summary>
        /// Raises a change notification for the deviation string.
        /// </summary>
        public void UpdateDeviationString()
        {
            // The getters compute their values on demand, so raising this notification is what
            // makes bindings read the new value.
            NotifyPropertyChanged("TerminalDeviationAsString");
        }

        /// <summary>
        /// Raises a change notification for the deviation brush.
        /// </summary>
        public void UpdateDeviationColor()
        {
            NotifyPropertyChanged("TerminalDeviationBrush");
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Only a DataType change refreshes the type text here. The deviation values depend on
            // the two Update methods.
            if (propertyName == "DataType")
            {
                NotifyPropertyChanged("TerminalTypeAsString");
            }
        }
    }
}
