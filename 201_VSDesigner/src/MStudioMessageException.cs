/*
 * Passes its message to MStudioException, which supplies the default details text.
 */
using NationalInstruments.VSDesigner.ErrorHandling;

internal class MStudioMessageException : MStudioException
{
	public MStudioMessageException(string message) : base(message)
	{
	}
}
