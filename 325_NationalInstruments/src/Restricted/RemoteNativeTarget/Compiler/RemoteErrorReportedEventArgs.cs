/*
 * Wraps an error message reported by the remote target for a top-level executable, passing null
 * for the first and third base arguments. Its culture-aware ToString fills the localized template
 * with the executable's compiled name and the message.
 */
using System.Globalization;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class RemoteErrorReportedEventArgs : ErrorReportedEventArgs
	{
		public RemoteErrorReportedEventArgs(ITopLevelExecutable sourceFunction, string errorMessage)
			: base(null, sourceFunction, null, errorMessage)
		{
		}

	    public override string ToString(CultureInfo cultureInfo)
	    {
            return string.Format(cultureInfo, LocalizedStrings.DefaultExecutionErrorMessageTemplate,
		        SourceFunction.CompiledName, Message);
	    }
	}
}
