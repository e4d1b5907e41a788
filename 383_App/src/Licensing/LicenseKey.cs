/*
 * Represents a license key as a kind plus a value string, parses keys from whitespace-separated
 * text, and keeps a static cache of installed product keys. The static constructor fills the cache
 * and picks the current key before first use. IsCached refreshes the cache only for Extended keys,
 * at most every two seconds. Equality ignores case in the value but needs the same kind instance,
 * and GetHashCode matches that rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.LicenseManagement.Engine;
using po;

namespace Licensing
{
	internal class LicenseKey
	{
		/// <summary>
		/// Each kind has a prefix used when printing, a regex built from prefix and suffix whose
		/// named group yields the value, and a byte code. Kinds exist only as these six static
		/// fields, so comparing them by reference is enough.
		/// </summary>
		internal sealed class KeyKind
		{
			public static readonly KeyKind Base = new KeyKind(ResourceStrings.Hf(), string.Empty, (byte)0);

			public static readonly KeyKind Primary = new KeyKind(ResourceStrings.HG(), string.Empty, (byte)1);

			public static readonly KeyKind Numbered = new KeyKind(ResourceStrings.Hg(), ResourceStrings.HH(), (byte)4);

			public static readonly KeyKind Extended = new KeyKind(ResourceStrings.Hh(), ResourceStrings.HI(), (byte)7);

			public static readonly KeyKind Secondary = new KeyKind(string.Empty, ResourceStrings.Hi(), (byte)2);

			public static readonly KeyKind Alternate = new KeyKind(ResourceStrings.HJ(), ResourceStrings.Hj(), (byte)6);

			private readonly string prefix;

			private readonly Regex pattern;

			private readonly byte code;

			private KeyKind(string prefix, string suffix, byte code)
			{
				this.prefix = prefix;
				pattern = new Regex(StringUtils.FormatInternal(ResourceStrings.He(), prefix, suffix));
				this.code = code;
			}

			public static implicit operator string(KeyKind kind) => kind.prefix;

			public static implicit operator byte(KeyKind kind) => kind.GetCode();

			public bool TryMatch(string text, out string value)
			{
				Match match = pattern.Match(text);
				if (match.Success)
				{
					value = match.Groups[ResourceStrings.HF()].Value;
					return true;
				}
				value = null;
				return false;
			}

			public override string ToString() => prefix;

			public byte GetCode()
			{
				return code;
			}
		}

		private static readonly TimeSpan RefreshInterval;
		private static DateTime lastRefresh;
		private static HashSet<LicenseKey> installedKeys;
		private static LicenseKey current;

		private readonly KeyKind kind;

		private readonly string value;

		static LicenseKey()
		{
			RefreshInterval = new TimeSpan(0, 0, 2);
			Refresh();
		}

		public LicenseKey(KeyKind kind, string value)
		{
			if (kind == null)
			{
				throw new ArgumentNullException(ResourceStrings.DG());
			}
			this.kind = kind;
			this.value = value;
		}

		public static LicenseKey GetCurrent() => current;

		private static void SetCurrent(LicenseKey key)
		{
			current = key;
		}

		public KeyKind GetKind() => kind;

		public string GetValue() => value;

		public static bool operator ==(LicenseKey left, LicenseKey right)
		{
			if ((object)left == right)
			{
				return true;
			}
			if ((object)left == null)
			{
				return false;
			}
			return left.Equals(right);
		}

		public static bool operator !=(LicenseKey left, LicenseKey right) => !(left == right);

		public static IEnumerable<LicenseKey> ParseKeys(string text, bool includeUnrecognized = false)
		{
			// Split() with no arguments splits on each whitespace character, so adjacent spaces
			// produce empty words.
			string[] array = text.Split();
			foreach (string word in array)
			{
				string primaryValue;
				// Kinds are tried in a fixed order and the first match wins, so a word that
				// several patterns accept takes the earliest kind here.
				if (KeyKind.Primary.TryMatch(word, out primaryValue))
				{
					yield return new LicenseKey(KeyKind.Primary, primaryValue);
					continue;
				}
				string secondaryValue;
				if (KeyKind.Secondary.TryMatch(word, out secondaryValue))
				{
					yield return new LicenseKey(KeyKind.Secondary, secondaryValue);
					continue;
				}
				string numberedValue;
				if (KeyKind.Numbered.TryMatch(word, out numberedValue))
				{
					// Numbered values are left-padded with zeros to eight characters, so "123"
					// becomes "00000123" and equals a key written with the padding.
					yield return new LicenseKey(KeyKind.Numbered, numberedValue.PadLeft(8, '0'));
					continue;
				}
				string alternateValue;
				if (KeyKind.Alternate.TryMatch(word, out alternateValue))
				{
					yield return new LicenseKey(KeyKind.Alternate, alternateValue);
					continue;
				}
				string baseValue;
				if (KeyKind.Base.TryMatch(word, out baseValue))
				{
					yield return new LicenseKey(KeyKind.Base, baseValue);
					continue;
				}
				string extendedValue;
				if (KeyKind.Extended.TryMatch(word, out extendedValue))
				{
					yield return new LicenseKey(KeyKind.Extended, extendedValue);
					continue;
				}
				// A word that no kind matches is asserted to be blank, and it yields null only
				// when includeUnrecognized is set.
				Logger.AssertTrue(string.IsNullOrWhiteSpace(word), ResourceStrings.HK(), word);
				if (includeUnrecognized)
				{
					yield return null;
				}
			}
		}

		public static bool IsCached(LicenseKey key)
		{
			// Other kinds never refresh here. An Extended key refreshes only when
			// ActivationCodeValidator.B holds for lastRefresh plus the interval.
			if (key != null && (object)key.GetKind() == KeyKind.Extended && ActivationCodeValidator.B(lastRefresh.Add(RefreshInterval)))
			{
				Refresh();
			}
			return installedKeys.Contains(key);
		}

		public static IEnumerable<LicenseKey> FilterByKind(KeyKind kind) => installedKeys.Where((LicenseKey key) => (object)key.GetKind() == kind);

		public override bool Equals(object obj)
		{
			if (obj is LicenseKey)
			{
				LicenseKey other = obj as LicenseKey;
				if ((object)GetKind() == (object)other.GetKind())
				{
					return StringComparer.OrdinalIgnoreCase.Equals(GetValue(), other.GetValue());
				}
				return false;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// A null value adds nothing to the hash, and the case-insensitive hash keeps keys that
			// are equal under Equals hashing alike, which the installed-key HashSet relies on.
			int hash = GetKind().GetHashCode();
			if (GetValue() != null)
			{
				hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(GetValue());
			}
			return hash;
		}

		public override string ToString() => (string)GetKind() + GetValue();

		internal static void Refresh()
		{
			// Replaces the whole installed set, then picks as current the highest key under
			// LicenseKeyComparer, where eligible Secondary keys rank above eligible Numbered ones.
			// If no key is eligible, current becomes null and the list is passed to an assertion
			// message.
			List<LicenseKey> list = NativeLicensing.ListInstalledProducts().ToList();
			installedKeys = new HashSet<LicenseKey>(list);
			SetCurrent(list.Where(LicenseKeyComparer.IsEligibleKey).OrderByDescending((LicenseKey key) => key, LicenseKeyComparer.Default).FirstOrDefault());
			lastRefresh = DateTime.UtcNow;
			if (GetCurrent() != null)
			{
				Logger.A(Logger.Category.SystemInformation, ResourceStrings.Dg(), GetCurrent());
			}
			else
			{
				Logger.AssertMessage(ResourceStrings.DH(), list);
			}
		}
	}
}
