/*
 * Flags a process whose source file cannot be used. It reports an error when no envoy is
 * associated with the process. Otherwise it reports an error carrying the exception message when
 * the envoy's referenced file service has recorded a load exception.
 */
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class ReferenceToInvalidSourceFileSourceModelChecker : ErrorDetector
	{
		/// <inheritdoc/>
		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			var envoy = process.FindSystemModelFacade().GetAssociatedEnvoy(process);
			if (envoy is null)
			{
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.SourceFileNotInProject);
				return;
			}

			var sourceFileService = envoy.GetReferencedFileService();
			// Because of the null-conditional, an envoy without a referenced file service reports
			// nothing.
			if (sourceFileService?.LastLoadException != null)
			{
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.ErrorLoadingSourceFile, 
					LocalizedStrings.InvalidSourceFileSourceModel_ErrorMessageAttributeName,
					sourceFileService.LastLoadException.Message);
			}
		}
	}
}
