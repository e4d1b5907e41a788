/*
 * Resolves one process-wide license from the configured edition, then derives the edition name,
 * whether use is licensed, and which error and detail texts to show. The license is built on the
 * first read of License and cached in a static field, and Edition caches its name the same way, so
 * later changes to Config.Edition are not picked up. Beta licenses get their own messages and a
 * date-window check; every other license kind counts as licensed.
 */
using System;

namespace NationalInstruments.VSDesigner
{
	[CLSCompliant(false)]
	public class LicenseManager
	{
		private static License license;

		private static string edition;

		private LicenseManager()
		{
		}

		// Name of the edition that the current license grants.
		public static string Edition
		{
			get
			{
				// Computed once; after the first read the name stays fixed even if the license
				// field changes.
				if (edition == null)
				{
					if (License is StandardLicense)
					{
						edition = StringDecoder.Decode("\t.;4>;(>");
					}
					else if (License is ProfessionalLicense)
					{
						edition = StringDecoder.Decode("\n(5<?))354;6");
					}
					else if (License is EnterpriseLicense)
					{
						edition = StringDecoder.Decode("\u001F4.?(*(3)?");
					}
					else if (License is BetaLicense)
					{
						edition = StringDecoder.Decode("\u0018?.;");
					}
					else
					{
						edition = StringDecoder.Decode("\u001F,;6/;.354");
					}
				}
				return edition;
			}
		}

		// License picked from the configured edition, evaluation if none matches.
		public static License License
		{
			get
			{
				if (license != null)
				{
					return license;
				}

				// A null or unrecognised edition value falls to the default branch.
				switch (Config.Edition)
				{
					case "edition.standard":
						license = new StandardLicense();
						break;
					case "edition.professional":
						license = new ProfessionalLicense();
						break;
					case "edition.enterprise":
						license = new EnterpriseLicense();
						break;
					default:
						license = new EvaluationLicense();
						break;
				}
				return license;
			}
		}

		// A beta license is only valid between its begin and end dates.
		public static bool Licensed
		{
			get
			{
				if (License == null)
				{
					return false;
				}
				if (License is BetaLicense)
				{
					BetaLicense beta = License as BetaLicense;
					DateTime now = DateTime.Now;
					// Both bounds are inclusive, so a time exactly equal to BeginDate or EndDate
					// still counts as licensed.
					if (now > beta.EndDate || now < beta.BeginDate)
					{
						return false;
					}
				}
				return true;
			}
		}

		public static string ErrorMessage
		{
			get
			{
				if (License is BetaLicense)
				{
					return Resources2.RootKeys.EleventhGroupKeys.Text01;
				}
				return Resources2.RootKeys.EleventhGroupKeys.Text03;
			}
		}

		public static string DetailMessage
		{
			get
			{
				if (License is BetaLicense)
				{
					return Resources2.RootKeys.EleventhGroupKeys.Text02;
				}
				return Resources2.RootKeys.EleventhGroupKeys.Text04;
			}
		}
	}
}
