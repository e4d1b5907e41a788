using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
	/// <summary>Provides common extension methods for <see cref="HardwareMatchStates"/>.</summary>
	[StableApi]
	public static class HardwareMatchStateExtensions
	{
		/// <summary>Determines if the <paramref name="state"/> value includes any partial or exact matches.</summary>
		/// <param name="state">The hardware match state.</param>
		/// <returns><see langword="true"/> if the value is <see cref="HardwareMatchStates.PartiallyOrExactlyMatched"/>;
		/// otherwise, <see langword="false"/>.</returns>
		public static bool IsMatchedAny(this HardwareMatchStates state)
		{
            // True if either the partial or the exact flag is set, so a value holding only one of
            // them still counts.
            return (state & HardwareMatchStates.PartiallyOrExactlyMatched) != default;
		}

		/// <summary>Determines if the <paramref name="state"/> value includes exact matches.</summary>
		/// <param name="state">The hardware match state.</param>
		/// <returns><see langword="true"/> if the value is or includes <see cref="HardwareMatchStates.ExactlyMatched"/>;
		/// otherwise, <see langword="false"/>.</returns>
		public static bool IsExactlyMatched(this HardwareMatchStates state)
		{
            // Compares against the full flag so every bit of ExactlyMatched must be present, not
            // just any one.
            return (state & HardwareMatchStates.ExactlyMatched) == HardwareMatchStates.ExactlyMatched;
		}

		/// <summary>Determines if the <paramref name="state"/> value includes partial matches.</summary>
		/// <param name="state">The hardware match state.</param>
		/// <returns><see langword="true"/> if the value is or includes <see cref="HardwareMatchStates.PartiallyMatched"/>;
		/// otherwise, <see langword="false"/>.</returns>
		public static bool IsPartiallyMatched(this HardwareMatchStates state)
		{
            // As with the exact check, all bits of PartiallyMatched must be set for a true result.
            return (state & HardwareMatchStates.PartiallyMatched) == HardwareMatchStates.PartiallyMatched;
		}
	}
}
