/*
 * Reports errors on a process whose associated source file envoy is missing, failed to load, or
 * has no location on disk. The envoy comes from the system model facade, and its referenced file
 * service supplies both the load exception and the storage path.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Detects errors for elements referencing source files that either failed to load
    /// or don't exist on disk.
    /// </summary>
    internal class ReferenceToInvalidSourceFileSourceModelChecker : ErrorDetector
    {
        /// <inheritdoc/>
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            Envoy sourceFileEnvoy = process.FindSystemModelFacade().GetAssociatedEnvoy(process);
            // With no envoy the process gets the not-in-project error and the check ends, since
            // every later step needs the envoy.
            if (sourceFileEnvoy is null)
            {
                reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.SourceFileNotInProject);
            }

            if (sourceFileEnvoy == null)
            {
                return;
            }

            var service = sourceFileEnvoy.GetReferencedFileService();
            // A load failure takes precedence over a missing location, and the exception message
            // is passed as the value of the error message attribute.
            if (service != null && service.LastLoadException != null)
            {
                reporter.SetErrorOnResource(
                    process,
                    SystemDiagramErrorMessage.ErrorLoadingSourceFile,
                    LocalizedStrings.InvalidSourceFileSourceModel_ErrorMessageAttributeName,
                    service.LastLoadException.Message);
            }
            else if (service != null && !service.HasSetLocation() && !sourceFileEnvoy.IsNewAndUnsaved)
            {
                // This branch is skipped for new, unsaved files; the message is the localized
                // prefix followed directly by the storage path.
                string message = LocalizedStrings.FileDoesNotExistError + service.StoragePath;
                reporter.SetErrorOnResource(
                    process,
                    SystemDiagramErrorMessage.ErrorLoadingSourceFile,
                    LocalizedStrings.InvalidSourceFileSourceModel_ErrorMessageAttributeName,
                    message);
            }
        }
    }
}
