using NationalInstruments.Compiler;

namespace NationalInstruments.Compiler;

/// <summary>
/// Class for extending <see cref="T:NationalInstruments.Compiler.CompileCancellationToken"/>
/// </summary>
public static class CompileCancellationExtensions
{
	/// <summary>
	/// Throws an OperationCanceledException if this token has had cancellation requested.
	/// This method will also ignore null reference.
	/// </summary>
	public static void ThrowIfCanceledAndNotNull(
		this CancellationTokenBase token)
	{
		// A null token counts as not cancelled, so callers can pass an optional token without
		// checking it first. Cancellation always surfaces as CompileCanceledException.
		if (token != null && token.IsCancellationRequested)
		{
			CompileCanceledException.ThrowIt();
		}
	}
}
