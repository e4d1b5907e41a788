using Antlr.Runtime.Misc;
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
    /// View model for the floating point type in the terminal adornment.
    /// </summary>
    public class FloatToFixedTypeAdornerViewModel : TerminalViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FloatToFixedTypeAdornerViewModel"/> class.
        /// </summary>
        public FloatToFixedTypeAdornerViewModel(Terminal terminal)
            : base(terminal)
        {
        }

        /// <summary>
        /// Gets the brush of the terminal's data type (the diagram's stock brush for the type, as its wires draw it).
        /// </summary>
        public Brush DataTypeBrush => Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, Terminal.DataType).Brush;
        /// <summary>
        /// Gets the string describing the floating type
        /// </summary>
        public string TerminalTypeAsString
        {
            get
            {
                // Array terminals are described by their element type, so an array of a
                // fixed-point type takes the fixed-point branch below.
                ValriTor terminalDataType = this.Terminal.DataType;
                ValriTor nodeType = ValriTorExtensions.IsArray(terminalDataType)
                    ? terminalDataType.GetElementType()
                    : terminalDataType;
                if (nodeType.IsAnyFixedPoint())
                {
                    return nodeType.AsFormattedString;
                }
                // For non-fixed-point types the shared diagram type assets supply the description;
                // when none are registered the type's own formatted string is used instead.
                var typeAssets = this.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(null, nodeType);
                return typeAssets == null ? nodeType.AsFormattedString : typeAssets.DescribeType(nodeType);
            }
        }

        /// <summary>
        /// Gets the string describing the SNR.
        /// </summary>
        public string TerminalDeviationAsString
        {
            get
            {
                // Each check below yields an empty string rather than partial text, so the adorner
                // shows nothing until profiling has at least two runs and the dual-channel
                // analysis is complete.
                if (!(((Element)this.Terminal).Definition is FunctionDefinition functionDefinition))
                {
                    return string.Empty;
                }
                if (!functionDefinition.IsIncludedInNumericProfiling())
                {
                    return string.Empty;
                }
                if (functionDefinition.Envoy.GetNumericProfilingRunCount() < 2)
                {
                    return string.Empty;
                }
                if (!functionDefinition.Envoy.GetNumericProfilingService().DualChannelAnalysisAfterRun.IsComplete)
                {
                    return string.Empty;
                }
                // When the terminal has no conversion primitive before it, the terminal itself is
                // used for the analysis lookup.
                var terminalBeforeFXPPrimitive = FloatToFixedConverter.GetTheTerminalBeforeToFixedPointPrimitive(this.Terminal) ?? this.Terminal;
                // We are displaying the deviation between floating point and fixed point for a terminal that is the output of a toFXP primitive.
                // So we want to get the non-fixed point terminal that is the original terminal before the conversion.
                var dualChannelAnalysis = terminalBeforeFXPPrimitive.GetDualChannelAnalysisAfterRun();

                // The leading " : " separates the SNR from the type text when the two strings are
                // shown side by side.
                return dualChannelAnalysis == null
                    ? string.Empty
                    : " : " + DualChannelAnalysis.FormatSignalToNoiseRatio(dualChannelAnalysis.SignalToNoiseRatio);
            }
        }

        /// <summary>
        /// Brush for the deviation text: full opacity once deviation data is ready for this
        /// function, otherwise dimmed to 0.4.
        /// </summary>
        public Brush TerminalDeviationBrush
        {
            get
            {
                var hasData = false;
                if (((Element)this.Terminal).Definition is FunctionDefinition functionDefinition && functionDefinition.IsIncludedInNumericProfiling())
                {
                    var floatToFixedManager = FloatToFixedManager.GetFloatToFixedManager(functionDefinition.Envoy);
                    var floatToFixedVI = floatToFixedManager?.GetFloatToFixedVI(((Definition)functionDefinition).Name);
                    if (floatToFixedVI != null)
                    {
                        hasData = floatToFixedVI.DataStatus == NumericProfilingStatus.DeviationReady;
                    }
                }
                // The brush is cloned so that setting its opacity never changes the shared data
                // type brush.
                var brush = DataTypeBrush.Clone();
                brush.Opacity = hasData ? 1 : 0.4;
                return brush;
            }
        }

        /// <summary>
        /// Called from outside when profiling results change, since no model property change
        /// announces new SNR data.
        /// </summary>
        public void UpdateDeviationString()
        {
            this.NotifyPropertyChanged(nameof(TerminalDeviationAsString));
        }

        public void UpdateDeviationColor()
        {
            this.NotifyPropertyChanged(nameof(TerminalDeviationBrush));
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            switch (propertyName)
            {
                // Only a data type change alters the type text; the deviation string and brush are
                // refreshed through the update methods above.
                case nameof(this.Terminal.DataType):
                    this.NotifyPropertyChanged(nameof(TerminalTypeAsString));
                    break;
            }
        }
    }
}
