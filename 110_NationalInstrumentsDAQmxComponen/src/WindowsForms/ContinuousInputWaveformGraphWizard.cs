/*
 * Sets up a continuous-input wizard that plots into a waveform graph, created through
 * CreateWaveformGraph under the GraphName option. Otherwise it only chooses which plotting method
 * the generated code calls, based on the display control's data type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NationalInstruments.DAQmx.ComponentModel;
using NationalInstruments.MeasurementStudio;




namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousInputWaveformGraphWizard<TControlDataType> : ContinuousInputGraphWizard<TControlDataType>
    {
        public ContinuousInputWaveformGraphWizard(IDesignerWizardContext context) : base(context)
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
                string result = null;

                // double[] maps to PlotY, double[,] to PlotYMultiple, AnalogWaveform<double> to
                // PlotWaveform and an array of those to PlotWaveforms. Any other type throws, so
                // only these four are supported.
                if (DisplayControlDataType == typeof(double[]))
                {
                    result = "PlotY";
                }
                else if (DisplayControlDataType == typeof(double[,]))
                {
                    result = "PlotYMultiple";
                }
                else if (DisplayControlDataType == typeof(AnalogWaveform<double>))
                {
                    result = "PlotWaveform";
                }
                else if (DisplayControlDataType == typeof(AnalogWaveform<double>[]))
                {
                    result = "PlotWaveforms";
                }
                else
                {
                    throw ExceptionBuilder.UnsupportedControlDataType();
                }
                return result;
            }
        }
    }
}
