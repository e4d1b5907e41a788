/*
 * Before a model swap, a process whose internals resolve to itself is renamed to its discovered
 * hardware alias, without refactoring references. Other processes are left unchanged, and null is
 * returned, so no state is handed on.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin
{
    internal class DaqModuleModelSwapCustomizationService : ModelSwapCustomizationService
    {
        public override object PreModelSwap(IProcess originalProcess)
        {
            if (originalProcess.GetInternalsIfDefined() == originalProcess)
            {
                new AliasNameSetter(originalProcess)
                    .RenameWithoutRefactor(originalProcess.GetValue(DiscoverySymbols.HardwareAlias));
            }

            return null;
        }
    }
}
