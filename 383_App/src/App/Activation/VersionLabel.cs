/*
 * Wraps a version with optional custom text. The display text is the custom text when it is
 * non-empty, and otherwise the version numbers put through one of two resource formats, chosen by
 * whether Tiny is non-zero.
 */
using NationalInstruments.LicenseManagement.Engine;
using po;

namespace App.Activation
{
	internal class VersionLabel
	{
		private LicensingVersion version;

		private readonly string customText;

		public VersionLabel(LicensingVersion version, string customText = null)
		{
			SetVersion(version);
			this.customText = customText;
		}

		public LicensingVersion GetVersion() => version;

		private void SetVersion(LicensingVersion value)
		{
			version = value;
		}

		public string FormatText()
		{
			if (string.IsNullOrEmpty(customText))
			{
				return StringUtils.FormatInternal((GetVersion().Tiny != 0) ? ResourceStrings.DC() : ResourceStrings.cC(), GetVersion().Major, GetVersion().Minor, GetVersion().Tiny);
			}
			return customText;
		}

		public string GetCustomText() => customText;

		/// <summary>
		/// A null label converts to a null string rather than throwing.
		/// </summary>
		public static implicit operator string(VersionLabel label) => label?.FormatText();

		public override string ToString() => FormatText();
	}
}
