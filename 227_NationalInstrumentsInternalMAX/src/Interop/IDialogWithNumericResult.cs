/*
 * Lets a dialog expose an HResult value that may be null.
 */
namespace NationalInstruments.Internal.MAX.Interop
{
    public interface IDialogWithNumericResult
    {
        int? HResult { get; }
    }
}
