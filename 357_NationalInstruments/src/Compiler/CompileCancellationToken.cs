using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler;

/// <summary>
/// Exception thrown when a compile has been canceled.
/// </summary>
[Serializable]
public class CompileCanceledException : OperationCanceledException
{
	/// <summary>
	/// Message cannot be globalized, it is meant to help with debugging
	/// and is not localized.
	/// </summary>
	public override string Message => "Compile canceled by normal cancellation token.";

	/// <summary>
	/// Throws this exception.
	/// </summary>
	public static void ThrowIt()
	{
		// Callers can catch OperationCanceledException or this narrower type to tell a compile
		// cancellation apart from other cancellations.
		throw new CompileCanceledException();
	}

	/// <summary>
	/// Creates a new <see cref="CompileCanceledException"/>.
	/// </summary>
	public CompileCanceledException()
	{
	}
}

/// <summary>
/// Tokens used for cancellation compiling. This class cannot be inherited.
/// </summary>
public sealed class CompileCancellationToken : CancellationTokenBase
{
	private static CompileCancellationToken _emptyCancellationToken;

	/// <summary>
	/// Gets a non-cancelable token.
	/// </summary>
	public static CompileCancellationToken NonCancellableToken
	{
		get
		{
			// The shared non-cancellable token is created on first use and then returned on every
			// later call.
			if (_emptyCancellationToken == null)
			{
				_emptyCancellationToken = new CompileCancellationToken();
			}
			return _emptyCancellationToken;
		}
	}

	/// <summary>
	/// Creates a new cancellation source.
	/// </summary>
	/// <returns>A CancellationTokenSource</returns>
	public static CancellationTokenSource<CompileCancellationToken> CreateNewSource()
	{
		// The source has no linked token, so only this source can cancel the tokens it produces.
		return new CancellationTokenSource<CompileCancellationToken>();
	}

	/// <summary>
	/// Creates a new cancellation source linked to the given token.
	/// </summary>
	/// <param name="linkedToken">The linked cancellation token.</param>
	/// <returns>A CancellationTokenSource</returns>
	public static CancellationTokenSource<CompileCancellationToken> CreateNewSource(CompileCancellationToken linkedToken)
	{
		// Cancelling the linked token also cancels tokens from the new source. The new source can
		// still be cancelled on its own without affecting the linked token.
		return new CancellationTokenSource<CompileCancellationToken>(linkedToken);
	}

	/// <summary>
	/// Creates a new cancellation source linked to the given token.
	/// </summary>
	/// <param name="linkedToken">The linked cancellation token.</param>
	/// <param name="scheduledActivityManager">Optional scheduled activity manager.</param>
	/// <returns>A CancellationTokenSource</returns>
	public static CancellationTokenSource<CompileCancellationToken> CreateNewSource(CompileCancellationToken linkedToken, IScheduledActivityManager scheduledActivityManager)
	{
		return new CancellationTokenSource<CompileCancellationToken>(linkedToken, scheduledActivityManager);
	}

	/// <summary>
	/// Creates a new cancellation source linked to the given tokens.
	/// </summary>
	/// <param name="linkedTokens">The linked cancellation tokens.</param>
	/// <returns>A CancellationTokenSource</returns>
	public static CancellationTokenSource<CompileCancellationToken> CreateNewSource(params CompileCancellationToken[] linkedTokens)
	{
		// Cancellation of any one of the linked tokens cancels the new source's tokens.
		return new CancellationTokenSource<CompileCancellationToken>(linkedTokens);
	}
}
