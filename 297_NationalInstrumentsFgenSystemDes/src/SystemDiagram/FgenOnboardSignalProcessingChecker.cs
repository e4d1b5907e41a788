/*
 * Warns on a process that onboard signal processing is not supported when the host OS is Linux
 * real-time; on any other OS it reports nothing.
 */
using NationalInstruments.Fgen.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
    internal class FgenOnboardSignalProcessingChecker : ErrorDetector
    {
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            if (Core.OSInformation.OSType == Core.OSType.LinuxRealTime)
            {
                // The direct cast requires the process to also be system-model content, or it
                // throws.
                reporter.SetWarningOnResource((ISystemModelContent)process, FgenWarningAndErrorMessageProvider.OnboardSignalProcessingNotSupported);
            }
        }
    }
}
