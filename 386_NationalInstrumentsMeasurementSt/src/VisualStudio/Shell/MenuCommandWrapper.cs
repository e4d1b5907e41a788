/*
 * Concrete menu command adding no behavior; the base constructor validates and stores the service
 * provider.
 */
using System;
using System.ComponentModel.Design;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    internal class MenuCommandWrapper : MenuCommand
    {
        public MenuCommandWrapper(IServiceProvider serviceProvider, CommandID commandId): base(serviceProvider, commandId)
        {

        }
    }
}
