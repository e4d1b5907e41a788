using System;

namespace NationalInstruments.TextCode.Editor.Implementation.Idle
{
	/// <summary>
	/// Standard string hashing (FNV-1a).
	/// </summary>
	internal static class HashCode
	{
		/// <summary>
		/// Computes a hash of the given string.
		/// </summary>
		/// <param name="s">to hash.</param>
		/// <returns>a hash of <paramref name="s"/>.</returns>
		internal static uint ComputeStringHash(string s)
		{
			var hashCode = 0u;
			// Null hashes to 0, while an empty string hashes to the starting value, so the two
			// stay distinct.
			if (s != null)
			{
				hashCode = 2166136261u;
				for (int i = 0; i < s.Length; i++)
				{
					hashCode = (s[i] ^ hashCode) * 16777619;
				}
			}
			return hashCode;
		}
	}
}
