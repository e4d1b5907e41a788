/*
 * Type of IDesignerWizard.UpdateDependency; two values, 0 and 1 in order.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal enum DesignerWizardDependency
    {
        FrameworkOnly,
        FrameworkAndMeasurementStudio
    }
}
