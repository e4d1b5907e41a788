using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Numeric text box viewer. Its weight of 0.2 is below the 0.5 of the other probe factories.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    internal sealed class NumericIndicatorProbeFactory : IDataViewFactory
    {
        public const string Identifier = "VINumeric";

        [Import]
        public ICompositionHost Host { get; set; }

        string IDataViewFactory.Identifier => Identifier;

        public ImageSource SmallImage => null;

        public ImageSource LargeImage => null;

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            return 0.2;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.NumericViewerName;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Don't add an indicator for unset types.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.Unsupported;
            }

            // Only support numeric types.
            if (!type.IsNumeric())
            {
                return DataViewSupportLevel.Unsupported;
            }

            // If we have a numeric type we want to be tested early as we might be able to support
            // this data eitherway. (e.g. bool, are numeric?!)
            return DataViewSupportLevel.Default;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            var view = new LVControlDataView(Host, info);
            AsyncHelpers.IgnoreAwait(InitializeDataViewAsync(type, view));
            return view;
        }
        private async System.Threading.Tasks.Task InitializeDataViewAsync(ValriTor type, LVControlDataView dataView)
        {
            var scratchVI = ScratchVIHelper.CreateScratchVI(Host);
            // Fixed-point types are kept as they are. Other types are round-tripped through their
            // runtime type, and the control and the view are built for the result.
            var numericKindType = type.IsAnyFixedPoint() ? type : PFTypes.TypeToValriTor(PFTypes.ValriTorToRuntimeType(type));
            var viewElement = await scratchVI.CreateProbeControlAsync(numericKindType);

            if (viewElement is NumericTextBoxModel numericControl)
            {
                // The control's design is set when the probe control is made (CreateProbeControlAsync).
                using (var transaction = scratchVI.TransactionManager.BeginTransaction("Update numeric control settings", TransactionPurpose.ModelToView))
                {
                    if (!numericKindType.IsInteger())
                    {
                        // Non-integers show at most 7 significant digits; for example, 3.14159265
                        // shows as 3.141593.
                        numericControl.ValueFormatter = "G7";
                    }
                    // Control dimensions
                    numericControl.Width = 100;
                    numericControl.Height = 22;

                    transaction.Commit();
                }
            }

            // Uses numericKindType rather than the probed type, so the binding converter sees the
            // same type as the control.
            dataView.CreateView(viewElement, numericKindType);
        }
    }

    /// <summary>
    /// Formats cluster values, sending DigitalSample values through SamplingProbeHelperFormatter
    /// with the cluster's data type.
    /// </summary>
    public class ClusterValueFormatter : RadixValueFormatter
    {

        public ClusterValueFormatter(ValriTor dataType)
        {
            this.DataType = dataType;
        }

        private ValriTor DataType { get; set; }

        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            string valueStr;
            // TData is compared at run time. Any other type goes through the base radix
            // formatting.
            if (typeof(TData) == typeof(DataInfrastructure.DigitalSample))
            {
                var sample = (DataInfrastructure.DigitalSample) (object) value;
                var formatter = new SamplingProbeHelperFormatter();
                valueStr = formatter.FormatCluster(sample, args, DataType);
            }
            else
            {
                valueStr = base.FormatCore(value, args);
            }

            // Break down digital samples that have X and Z states and cannot be converted Boolean as they are invalid
            //       ex: Cluster (Remote Sample: XXXXXXXXXXXXXXXX {Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid, Invalid},
            //                       Local Sample: 0XF00XXX {False, Invalid, Invalid, Invalid, False, False, False, Invalid})

            // Waveform and waveform arrays with attributes are a problem because the value is a cluster that contains a DigitalSample value
            valueStr = valueStr.Replace('Z', 'X').Replace('?','X');
            // The replacement covers the whole formatted string, not only sample digits, so every
            // 'Z' and '?' comes out as 'X'.
            return valueStr;
        }
    }
}
