/*
 * Validates a requested process name by delegating to the first hardware alias service the process
 * provides, and passes that service's error message back through the out parameter.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin.Internal
{
    internal class DaqHardwareAliasValidationService : IValidateNameService
    {
        public bool ValidateName(string requestedNewName, IProcess process, out string errorMessage)
        {
            return process.QueryService<HardwareAliasService>().FirstOrDefault().ValidateHardwareAlias(requestedNewName, process, out errorMessage);
        }
    }
}
