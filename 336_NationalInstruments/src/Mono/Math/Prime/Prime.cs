/*
 * Confidence levels and a delegate signature for testing whether a BigInteger is prime.
 */
namespace Mono.Math.Prime{
    public enum ConfidenceFactor
	{
		ExtraLow,
		Low,
		Medium,
		High,
		ExtraHigh,
		Provable,
	}

	public delegate bool PrimalityTest(BigInteger bi, ConfidenceFactor confidence);
}
