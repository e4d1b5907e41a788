/*
 * Gives a wizard its DaqComponent and DesignerHost, and serves services as an IServiceProvider.
 */
using System;
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal interface IDesignerWizardContext : IServiceProvider
    {
        DaqComponent Component
        {
            get;
        }

        DesignerHost Host
        {
            get;
        }
    }
}
