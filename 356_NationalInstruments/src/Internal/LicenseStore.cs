/*
 * Holds parsed license records and turns licensing inputs into them. LicenseStore keeps file-based
 * and license-manager licenses in one string-keyed table. LMLicense objects are built either by
 * checking out a feature through MSLicenseManager or by decrypting a base64 string. Both paths
 * pass a comma-separated license string to a private constructor, which extracts a prefix, a
 * component and a version from it.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Cryptography;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal
{
	/// <summary>
	/// Event data that only carries the key of the property that changed.
	/// </summary>
	internal class ExtendedPropertyChangedEventArgs : EventArgs
	{
		private string m_key;

		public ExtendedPropertyChangedEventArgs(string key)
		{
			m_key = key;
		}

		public string Key
		{
			get { return m_key; }
		}
	}

	internal class LicenseStore
	{
		/// <summary>
		/// One table for both FileLicense and LMLicense values, so a key names at most one license
		/// of either kind.
		/// </summary>
		Hashtable m_licenses;

		public LicenseStore()
		{
			m_licenses = new Hashtable();
		}

		/// <summary>
		/// True for any stored entry under the key, whichever license type it holds.
		/// </summary>
		public bool HasLicense(string key)
		{
			return m_licenses.Contains(key); 
		}

		/// <summary>
		/// Adding under an existing key replaces the previous entry, even one of the other license
		/// type.
		/// </summary>
		public void AddLicense(string key, FileLicense license)
		{
			m_licenses[key] = license;
		}

		/// <summary>
		/// Returns null when the key is absent or when the stored entry is an LMLicense.
		/// </summary>
		public FileLicense GetLicense(string key)
		{
			return m_licenses[key] as FileLicense;
		}

		public void AddLMLicense(string key, LMLicense feature)
		{
			m_licenses[key] = feature;
		}

		public LMLicense GetLMLicense(string key)
		{
			// Returns null when the key is absent or when the stored entry is a FileLicense.
			return m_licenses[key] as LMLicense;
		}

	}
	
	internal sealed class LMLicense
	{
		private Version	 m_version;
		private string m_component;
		private string m_prefix;
		private String	m_license;
		private LicenseManagerFeatureInfo m_featureInfo;

		private LMLicense(String license)
		{
			m_component = m_prefix = String.Empty; 					
			m_license = license; 
			m_version = new Version(0, 0, 0, 0);
			String [] splitLicenses = Regex.Split (license, ","); 
			if (splitLicenses.Length != 0)
			{
				// The prefix is everything before the first comma, or the whole string if it has
				// none.
				m_prefix = splitLicenses[0];
				// Takes the first run of non-digits followed by a major.minor number; for example,
				// "Abc8.1,X" gives component "Abc" and version 8.1.
				Match match=Regex.Match(splitLicenses[0], @"(\D+)(\d+\.\d+)");
				if(match.Success) 
				{
					m_version = new Version(match.Groups[2].Value);
					m_component = match.Groups[1].Value;
				}
			}
		}

		private LMLicense(String license, LicenseManagerFeatureInfo featureInfo)
		{
			m_component = m_prefix = String.Empty; 					
			m_license = license; 
			m_version = new Version(0,0,0,0);
			m_featureInfo = featureInfo;
			String [] splitLicenses = Regex.Split (license, ","); 
			if (splitLicenses.Length != 0)
			{
				m_prefix = splitLicenses[0];
				Match match=Regex.Match(splitLicenses[0], @"(\D+)(\d+\.\d+)");
				if(match.Success) 
				{
					m_version = new Version(match.Groups[2].Value);
					m_component = match.Groups[1].Value;
				}
			}
		}

		public LicenseManagerFeatureInfo FeatureInfo
		{
			get {return m_featureInfo; }
			set {m_featureInfo = value; }
		}

		public Version Version 
		{ 
			get { return m_version; } 
		}

		public string License 
		{ 
			get { return m_license; } 
		}
		
		public string Component 
		{ 
			get { return m_component; } 
		}

		public string Prefix 
		{ 
			get { return m_prefix; } 
		}
		
		/// <summary>
		/// Returns null if checkout throws or fails, so callers cannot tell an error from a denied
		/// license.
		/// </summary>
		public static LMLicense GetBase64FromLMManger(MSLicenseManager lmManager, LicenseManagerFeature feature, Version majorMinorAssemblyVersion, bool isDesignTime)
		{
			string license;
			string expirationDateString = string.Empty;
			LicenseManagerFeatureInfo info;
			bool startupCheckedOut = false;

			try
			{
				startupCheckedOut = lmManager.CheckoutStartupFeature(feature, false, false, isDesignTime);
				if(startupCheckedOut)
					info = lmManager.GetFeatureInfo(feature, isDesignTime);
				else 
					return null;
			}
			catch(Exception)
			{
				return null;
			}
			// Only grace-period licenses get an expiration, written in bracketed invariant-culture
			// form so the text does not depend on the current locale.
			if(info.LicenseStatus == IxriDexResultDLL.Status.Grace || info.LicenseStatus == IxriDexResultDLL.Status.GracePeriod)
				expirationDateString = "[" + info.Expiration.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "]";
			// The type, feature and version come first so that the constructor's pattern can read
			// the component and version from the segment before the first comma.
			license = info.LicenseType.ToString() + feature.ToString() + majorMinorAssemblyVersion.ToString() + expirationDateString + ",NationalInstruments,MeasurementStudio";
			return new LMLicense(license, info);

		}

		public static LMLicense GetBase64FromEncryptedString(string encryptedString)
		{
			string license;
			try
			{
				license = LicenserHelper.DecryptBase64(encryptedString);
			}
			catch (Exception ex)
			{
				// An InvalidOperationException inside the decryption error is reported as a FIPS
				// compliance failure. Any other error is rethrown with its original stack.
				if ((ex.InnerException != null) && (ex.InnerException is System.InvalidOperationException))
				{
					throw ExceptionBuilder.FipsCompliance(ex.InnerException);
				}
				else
				{
					throw;
				}
			}
			// Asterisks are removed from both ends before the text is parsed.
			license = license.Trim(new char[] {'*'});
			return new LMLicense(license); 
		}
	}
}
