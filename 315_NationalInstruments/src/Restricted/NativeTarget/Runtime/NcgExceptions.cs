/*
 * Holds the message to report after an exception from native code is caught, warning that runtime
 * state may be corrupt.
 */
namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	public static class NcgExceptions
	{
		public static readonly string ExceptionAcrossBoundariesErrorMessage = "An exception was caught originating from native code. The stack may not have unwound correctly so the runtime may be in a corrupt state. Save your work and restart.";
	}
}
