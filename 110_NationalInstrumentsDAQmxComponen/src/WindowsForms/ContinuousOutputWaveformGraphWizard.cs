/*
 * Design-time wizard for a continuous output whose data is an array of Double analog waveforms
 * shown on a waveform graph. ContinuousOutputGraphWizard provides the graph name and the rest of
 * the setup. This class supplies only the graph control, the data declaration and PlotWaveforms as
 * the member that receives the data.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design.WindowsForms
{
    internal class ContinuousOutputWaveformGraphWizard : 
        ContinuousOutputGraphWizard<AnalogWaveform<Double>[]>
    {
        #region Public Constructors

        public ContinuousOutputWaveformGraphWizard(IDesignerWizardContext context)
            : base(context)
        {
            ParameterCheck.NoValidation(context, "context");
        }

        #endregion

        #region Protected Methods

        protected override Control CreateGraphControl(DesignerWizardUpdateContext context)
        {
            ParameterCheck.NoValidation(context, "context");

            // GraphName comes from the base wizard, so the created graph and the generated code
            // refer to the same component.
            return CreateWaveformGraph(context, GraphName);
        }

        protected override void WriteGeneratedDataDeclaration(CodeWriter writer,
            String variableName)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            ParameterCheck.ValidateNotEmpty(variableName, "variableName");

            // Declares the waveform array sized from the component's NumberOfChannelsToWrite
            // member.
            writer.WriteVariableDeclarationArray1D(
                ComponentDataType,
                variableName,
                ComponentName,
                "NumberOfChannelsToWrite");
        }

        #endregion

        #region Protected Properties

        protected override String DataDisplayMember
        {
            // method name
            get { return "PlotWaveforms"; }
        }

        #endregion

    }
}
