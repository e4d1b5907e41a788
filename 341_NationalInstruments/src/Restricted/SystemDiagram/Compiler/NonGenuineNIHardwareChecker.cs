/*
 * Flags a process as an error when its HardwareNotGenuine discovery symbol checks true, attaching
 * the NonGenuineNIHardware message with that process as the resource.
 */
#region Using Directives

using JetBrains.Annotations;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;

#endregion

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
	internal class NonGenuineNIHardwareChecker : ErrorDetector
	{
		#region Protected Functions

		protected override void CheckCore(IProcess process, IErrorReporter reporter)
		{
			// Any other value of the symbol leaves the reporter untouched.
			if (process.CheckValueIsTrue(DiscoverySymbols.HardwareNotGenuine))
			{
				reporter.SetErrorOnResource(process, SystemDiagramErrorMessage.NonGenuineNIHardware);
			}
		}

		#endregion
	}
}
