/*
 * Supplies a finite-input wizard that plots into a waveform graph for several data types.
 * CreateGraphControl delegates creation to CreateWaveformGraph under GraphName. DataDisplayMember
 * picks which graph method generated code calls, based on DisplayControlDataType.
 */
using NationalInstruments.DAQmx;
using NationalInstruments.MeasurementStudio;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class FiniteInputWaveformGraphWizard<TControlDataType> : FiniteInputGraphWizard<TControlDataType>
    {
        public FiniteInputWaveformGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            return CreateWaveformGraph(context, GraphName);
        }

        protected override string DataDisplayMember
        {
            get
            {
                string memberName = null;

                // Picks the plot method by exact type match; for example, double[,] gives
                // PlotYMultiple and AnalogWaveform<double>[] gives PlotWaveforms. Any other type
                // throws each time this member is read, not when the wizard is constructed.
                if (DisplayControlDataType == typeof(double[]))
                {
                    memberName = "PlotY";
                }
                else if (DisplayControlDataType == typeof(double[,]))
                {
                    memberName = "PlotYMultiple";
                }
                else if (DisplayControlDataType == typeof(AnalogWaveform<double>))
                {
                    memberName = "PlotWaveform";
                }
                else if (DisplayControlDataType == typeof(AnalogWaveform<double>[]))
                {
                    memberName = "PlotWaveforms";
                }
                else
                {
                    throw ExceptionBuilder.UnsupportedControlDataType();
                }

                return memberName;
            }
        }
    }
}
