using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.Internal;
using System.Security.Cryptography;
using System.Security;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The Measurement Studio licensing class.
	/// </summary>
	[CLSCompliant(false)]  //There are unsigned types in this class.
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class MSLicenseManager : IDisposable
	{

		#region Private members

		private uint m_client;
		private uint m_result;
		private uint m_results;
		private int m_majorVersion;
		private int m_minorVersion;
		private int m_maintVersion;
		private bool m_debugAllowedParameter;
		private bool m_disposed;
		private bool m_allowLicenseServerCheckoutOnly;
		private int m_unlicensedDialogDuration	 = 60; //In minutes
		private int m_guestAccountDialogDuration = 60; //In minutes

		/// <summary>
		/// This path is relative to the per-user, per-assembly isolated store. Each day's cache
		/// sits in its own subfolder named after m_createDate.
		/// </summary>
		private string LICENSECACHEPATH = "LicenseCache" + System.IO.Path.DirectorySeparatorChar;
		private string m_defaultSerializationFileName;
		private string m_licenseFileLocation;
		private string m_createDate;
		private string m_machineName;
		private IsolatedStorageFile m_storageFile;
		private CLManager m_clManager;

		private const string defaultCustomerID = "MStudio_ADE_{0}";

		private LicenseManagerFeatureInfoDictionary m_featureInfo; //Tracks the license status of all features

		[SecurityCritical]
		private DallaZo.StartupDialogEvaluationInformationCallbackFn m_moreInfoCallback = new DallaZo.StartupDialogEvaluationInformationCallbackFn(MoreInfoCallback);

		#endregion

		#region Constructors/Destructor

		[SecurityCritical]
		static MSLicenseManager()
		{
			NationalInstruments.Internal.SlcpHelper.SendSlcpData();
		}

		/// <summary>
		/// Initializes a new instance of the &lt;see cref="LicenseManager"/&gt; class.
		/// </summary>
		/// <param name="majorVersion">The Major version of MStudio to look for</param>
		/// <param name="minorVersion">The Minor version of MStudio to look for</param>
		/// <param name="maintVersion">The Maintenance version of MStudio to look for</param>
		/// <param name="debugAllowed">Set to true if the debug license is accepted</param>
		[SecuritySafeCritical]
        public MSLicenseManager(int majorVersion, int minorVersion, int maintVersion, bool debugAllowed)
		{
			m_majorVersion = majorVersion;
			m_minorVersion = minorVersion;
			m_maintVersion = maintVersion;
			m_debugAllowedParameter = debugAllowed;
			int status = 0;
			int result = 0;

			try
			{
				// If this fails, m_storageFile stays null. Serialization, deserialization and
				// cleanup then all return early, so license state is held only in memory for the
				// life of this object.
				m_storageFile = IsolatedStorageFile.GetUserStoreForAssembly();
			}
			catch (Exception e)
			{
				LogUnhandledException(e, "Failed to create licensing IsolatedStorage. Check your .NET security settings.");
			}

			//Initialize m_createDate to today
			m_createDate = DateTime.Today.ToString("MMddyyyy", CultureInfo.InvariantCulture);

			//Get the path to the license serialization directory
			m_licenseFileLocation = GetDirectoryPath(LICENSECACHEPATH + m_createDate);
				
			//Get serialization file name
			m_defaultSerializationFileName = "__ms" + m_createDate + ".tmp";

			//Get name of computer to make sure the serialized license is valid
			m_machineName = SystemInformation.ComputerName;

			try
			{
				//Initialize featureInfo dictionary
				m_featureInfo = new LicenseManagerFeatureInfoDictionary();

				status = DallaZo.CIxriDexClient_Create(true, true, true, false, 0, out m_client);
				IXRIDEXErrorChecker.CheckStatusAndThrow(status);
				result = DallaZo.CIxriDexResult_Create(0, out m_result);
				IXRIDEXErrorChecker.CheckStatusAndThrow(result);

				InitializeFeatureInfo();
			}
			catch
			{
				// Every failure here, including a failure inside InitializeFeatureInfo, surfaces
				// as the same exception, and the original exception is discarded.
				throw ExceptionBuilder.IXRIDEXClientNotCreated();
			}
			finally
			{
				// status and result start at 0, so these closes run only when a Create call
				// actually returned a nonzero code. The finally block still runs when the catch
				// rethrows.
				if (result != 0) {
					//Closes the result pointer if creation of the result failed.
					DallaZo.CIxriDexResult_Close(out m_result,0);

				}
				if (status != 0) {
					//Closes the client pointer if creation of the client failed.
					DallaZo.CIxriDexClient_Close(out m_client,0);
				}
			}
		}

		/// <summary>
		/// Finalizes an instance of the &lt;see cref="LicenseManager"/&gt; class.
		/// </summary>
		~MSLicenseManager()
		{
			Dispose(false);
		}

		#endregion

		#region Public members

		/// <summary>
		/// Property to determine if the class is disposed
		/// </summary>
		public bool Disposed
		{
			get
			{
				return m_disposed;
			}
		}

		/// <summary>
		/// Disposes of resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes of resources.
		/// </summary>
		/// <param name="disposing">True if called from Dispose rather than destructor</param>
		[SecuritySafeCritical]
        public void Dispose(bool disposing)
		{
			// m_disposed is set before any handle is released, so a second Dispose or the
			// finalizer after Dispose does nothing.
			if (Disposed)
				return;

			m_disposed = true;
			// The managed storage object is touched only on an explicit Dispose. The native client
			// and result handles are released on both the Dispose and the finalizer paths.
			if (disposing && (m_storageFile != null))
			{
				//Closes the storage file if the call to dispose originated from the MSLicenseManager
				m_storageFile.Dispose();
				m_storageFile.Close();
				m_storageFile = null;
			}
			if (m_result!=0) {
				DallaZo.CIxriDexResult_Close(out m_result,0);
			}
			if (m_results!=0) {
				DallaZo.CIxriDexResults_Close(out m_results,0);
			}
			if (m_client!=0) {
				DallaZo.CIxriDexClient_Close(out m_client,0);
			}
		}

		/// <summary>
		/// Checks to see if the Disposed property of the object is true and throws an exception when it is.
		/// </summary>
		private void CheckIfDisposed()
		{
			if (Disposed)
				throw ExceptionBuilderBase.ObjectDisposed(this);
		}

		[SecuritySafeCritical]
        private static void MoreInfoCallback(uint context, IntPtr buffer, int bufferSize, int actualSize)
		{
			// The API will call this method if the user selects "Help Me Choose" in the 
			// Evaluation or Unlicensed Dialog.  This will launch the context sensitive 
			// topic "MoreInfoActivation".
			try 
			{
				// The help topic is opened through the help protocol. If no help viewer handles
				// it, the exception is swallowed and nothing is shown.
				string url = string.Format(CultureInfo.InvariantCulture, "ms-xhelp:///?method=f1&query={0}&product=vs&productversion=100&locale=en-us", "MoreInfoActivation");
				System.Diagnostics.Process.Start(url);
			}
			catch {}    // Don't launch if there is no help collection to display
		}

		/// <summary>
		/// Validates that the parameter is an enum defined in the LicenseManagerFeature enumeration.
		/// </summary>
		/// <param name="feature"></param>
		public void ValidateLicenseManagerFeature(LicenseManagerFeature feature)
		{
			// This lists the only five features accepted. Any other value cast to
			// LicenseManagerFeature is rejected before it can be used as a dictionary key.
			switch (feature)
			{
				case LicenseManagerFeature.Enterprise:
				case LicenseManagerFeature.Professional:
				case LicenseManagerFeature.Standard:
				case LicenseManagerFeature.Compile:
				case LicenseManagerFeature.Debug:
					break;
				default :
					throw ExceptionBuilder.InvalidLicenseFeature("feature");
			}
		}

		/// <summary>
		/// Gets the license type for a Measurement Studio feature.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		/// <returns>A LicenseType value for the specified Measurement Studio product.</returns>
		public LicenseType GetLicenseType(LicenseManagerFeature feature)
		{
			CheckIfDisposed();
			return GetFeatureLicenseType(feature, true);
		}

		private LicenseType GetFeatureLicenseType(LicenseManagerFeature feature, bool checkIfAlreadyActivated)
		{
			ValidateLicenseManagerFeature(feature);

			DateTime unSetDateTime = DateTime.MinValue;

			// Once a tier is activated, its status answers every query, whatever feature was
			// requested.
			if (checkIfAlreadyActivated && m_featureInfo.IsActivated)
				feature = m_featureInfo.ActivatedLicense;

			switch (m_featureInfo.FeatureInfo[feature].LicenseStatus)
			{
				case IxriDexResultDLL.Status.IXRIDEX_SUCCESS:
					// A successful license with a real expiration date is treated as a beta
					// release. DateTime.MinValue means no expiration was reported, which gives a
					// full release.
					if (m_featureInfo.FeatureInfo[feature].Expiration != unSetDateTime)
						return LicenseType.BetaRelease;
					else
						return LicenseType.Release;
				case IxriDexResultDLL.Status.IXRIDEX_SUCCESS_BNR_EXPIRED:
				case IxriDexResultDLL.Status.IXRIDEX_SUCCESS_BNR_EXHAUSTED:  
					return LicenseType.Eval;
				default:
					return LicenseType.Invalid;
			}
		}

		/// <summary>
		/// Gets the license expiration for a Measurement Studio feature or product.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		/// <returns>The date and time (in local time) that the license for the specified product expires.</returns>
		public DateTime GetExpiration(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			// A checkout is attempted first so that the expiration reflects the current state and
			// not a stale cached value.
			CheckoutFeature(feature);
			return m_featureInfo.FeatureInfo[feature].Expiration;
		}

		/// <summary>
		/// Determines whether a license is available for a Measurement Studio feature.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		/// <returns>True if a license is available for the Measurement Studio product; otherwise, false.</returns>
		public bool HasFeature(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			// GetStatus performs a checkout, so this query can contact the licensing service and
			// change the cached state.
			return GetStatus(feature) != IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
		}

		/// <summary>
		/// Gets the license status of a Measurement Studio feature.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		/// <returns>The license status (see IxriDexResultDLL.Status enum for details) of a particular Measurement Studio product.</returns>
		public IxriDexResultDLL.Status GetStatus(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			CheckoutFeature(feature);
			return m_featureInfo.FeatureInfo[feature].LicenseStatus;
		}

		/// <summary>
		/// Gets license information for a Measurement Studio feature.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		/// <param name="isDesignTime">A flag stating whether this method was called at design-time or run-time.</param>
		/// <returns>A LicenseManagerFeatureInfo object containing information about the license installed for a Measurement Studio product.</returns>
		public LicenseManagerFeatureInfo GetFeatureInfo(LicenseManagerFeature feature, bool isDesignTime)
		{			
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			// The fallbacks are tried in this order: the activated tier, the requested feature,
			// Compile (run time only), Debug (only when the constructor allowed it), and finally
			// the requested feature's own record.
			if (m_featureInfo.IsActivated)
				return m_featureInfo.FeatureInfo[m_featureInfo.ActivatedLicense];
			
			if (HasFeature(feature))
				return m_featureInfo.FeatureInfo[feature];

			if (!isDesignTime && HasFeature(LicenseManagerFeature.Compile))
				return m_featureInfo.FeatureInfo[LicenseManagerFeature.Compile];
			
			if (m_debugAllowedParameter && HasFeature(LicenseManagerFeature.Debug))
				return m_featureInfo.FeatureInfo[LicenseManagerFeature.Debug];
			
			return m_featureInfo.FeatureInfo[feature];
		}

		/// <summary>
		/// Checks in a Measurement Studio feature to return it to the pool of licenses available to be checked out.
		/// </summary>
		/// <param name="feature">A Measurement Studio product.</param>
		[SecuritySafeCritical]
		public void CheckinFeature(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkin(m_client, m_featureInfo.FeatureInfo[feature].FeatureName, m_majorVersion, m_minorVersion, m_maintVersion, 0));
			// Resetting the status to IXRIDEX_NOT_SUPPORTED and the versions to 0 lets the next
			// CheckoutFeature call qualify for a fresh checkout.
			m_featureInfo.FeatureInfo[feature].LicenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
			m_featureInfo.FeatureInfo[feature].MajorVersion = 0;
			m_featureInfo.FeatureInfo[feature].MinorVersion = 0;
			m_featureInfo.FeatureInfo[feature].MaintVersion = 0;
			if ((m_featureInfo.IsActivated) && (m_featureInfo.ActivatedLicense == feature))
				m_featureInfo.IsActivated = false;
			SerializeLicenseManagerFeatureInfo();
		}

		/// <summary>
		/// Checks in all Measurement Studio features in all versions of the product to return it to the pool of licenses available to be checked out.
		/// </summary>
		[SecuritySafeCritical]
		public void CheckinAll()
		{
			CheckIfDisposed();

			// The cached state is reloaded first so that server checkout information saved by
			// another instance today is taken into account.
			DeserializeAndRestoreLicenseManagerFeatureInfo();
			
			// This loop relies on the feature values being contiguous from Enterprise through
			// Debug.
			for (int i = (int)LicenseManagerFeature.Enterprise; i <= (int)LicenseManagerFeature.Debug; i++)
			{
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkin(m_client, m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].FeatureName, m_majorVersion, m_minorVersion, m_maintVersion, 0));
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].LicenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MajorVersion = 0;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MinorVersion = 0;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MaintVersion = 0;
			}
			m_featureInfo.IsActivated = false;
			
			//To deal with the VS IDE process, the following checking should be invoked if and only if 
			// when only the "devenv* process is running and the license is check out from the license server; 
			//otherwise, the VLM license can not be checked into the right pool, thus it will cause the problems later for users.
			if (m_featureInfo.IsCheckoutFromServer)
			{
				Process[] sProceessDebugAll = Process.GetProcessesByName("devenv");
				Process[] sProcessStudioBack = Process.GetProcessesByName("NationalInstruments.MStudioCLM");

				// The service checkin runs only when exactly one devenv process exists and at
				// least one of the named service processes is running.
				if (sProceessDebugAll.Length == 1 && sProcessStudioBack.Length != 0)
				{
					if (m_clManager == null)
						m_clManager = new CLManagerClass();
					m_clManager.DoAllLicenseCheckin(m_majorVersion, m_minorVersion, m_maintVersion);
				}
			}

			SerializeLicenseManagerFeatureInfo();
		}

		/// <summary>
		/// Explicitly checks in the licenses as the customers with VLM licenses requested, 
		/// and it is used for the customer who wants to do it by themselves.
		/// </summary>
		[SecuritySafeCritical]
		public void CheckInVLMLicenses()
		{
			CheckIfDisposed();
			DeserializeAndRestoreLicenseManagerFeatureInfo();
			for (int i = (int)LicenseManagerFeature.Enterprise; i <= (int)LicenseManagerFeature.Debug; i++)
			{
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkin(m_client, m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].FeatureName, m_majorVersion, m_minorVersion, m_maintVersion, 0));
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].LicenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MajorVersion = 0;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MinorVersion = 0;
				m_featureInfo.FeatureInfo[(LicenseManagerFeature)i].MaintVersion = 0;
			}
			m_featureInfo.IsActivated = false;

			Process[] sProcessStudioBack = Process.GetProcessesByName("NationalInstruments.MStudioCLM");

			// Unlike CheckinAll, this checks in service-held licenses whenever the service process
			// is running, whether or not the license came from a server.
			if (sProcessStudioBack.Length != 0)
			{
				if (m_clManager == null)
					m_clManager = new CLManagerClass();
				m_clManager.DoAllLicenseCheckin(m_majorVersion, m_minorVersion, m_maintVersion);
			}

            SerializeLicenseManagerFeatureInfo();
		}

		/// <summary>
		/// Determines whether the current license was checked out from a license server.
		/// </summary>
		/// <returns>Returns true if the current license is a VLM license</returns>
		public bool IsLicenseFromVLM()
		{
			CheckIfDisposed();
			DeserializeAndRestoreLicenseManagerFeatureInfo();
			return m_featureInfo.IsCheckoutFromServer;
		}

		private bool LicenseIsInBetaNetwork(LicenseManagerFeature feature)
		{
			return( m_featureInfo.FeatureInfo[feature].LicenseStatus == IxriDexResultDLL.Status.IXRIDEX_SUCCESS_BNR_EXPIRED ||
				    m_featureInfo.FeatureInfo[feature].LicenseStatus == IxriDexResultDLL.Status.IXRIDEX_SUCCESS_BNR_EXHAUSTED );
		}

		private bool LicenseIsPerpetual(LicenseManagerFeature feature)
		{
			return m_featureInfo.FeatureInfo[feature].LicenseStatus == IxriDexResultDLL.Status.IXRIDEX_SUCCESS;
		}

		private bool LicenseIsSameAsOrNewerThanAPI(LicenseManagerFeature feature)  
		{
			int featureMajorVersion = m_featureInfo.FeatureInfo[feature].MajorVersion;
			int featureMinorVersion = m_featureInfo.FeatureInfo[feature].MinorVersion;
			int featureMaintVersion = m_featureInfo.FeatureInfo[feature].MaintVersion;

			// The feature's version is compared field by field. The method returns false when the
			// two versions are equal or when any single field of the feature is greater; otherwise
			// it returns true. For example, a record reset to 0.0.0 by a checkin, compared with an
			// API version of 9.1.0, returns true.
			if( (featureMajorVersion == m_majorVersion && featureMinorVersion == m_minorVersion && featureMaintVersion == m_maintVersion)
			    || featureMajorVersion > m_majorVersion
			    || featureMinorVersion > m_minorVersion
			    || featureMaintVersion > m_maintVersion)
				return false;

			return true;
		}

		private bool LicenseIsNotCheckedOut(LicenseManagerFeature feature)
		{
			return m_featureInfo.FeatureInfo[feature].LicenseStatus == IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;		
		}

		[SecuritySafeCritical]
		private bool GuestAccountIsBlocked()
		{
			// Once an account has been found not blocked, the check is skipped for the rest of the
			// day, because IsAllowedAccount is cached in the serialized state.
			if (m_featureInfo.IsAllowedAccount)
				return false; //On the allowed account we don't need to check any of this

			bool guestIsBlocked = false;
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_IsBlockedGuest(0,ref guestIsBlocked));

			if (guestIsBlocked)
			{
				if (m_featureInfo.SuppressGuestAccountDialog)
				{
					//if forced to let the dialog know, then only do so every so many minutes
					if ((DateTime.Now - m_featureInfo.GuestAccountDialogLastDisplayTime).TotalMinutes > m_guestAccountDialogDuration)
					{
						IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_IsBlockedGuest2(true, 0, ref guestIsBlocked));
						m_featureInfo.GuestAccountDialogLastDisplayTime = DateTime.Now;
					}
				}
				else
				{ //if this is the first time for the guest account let them know.
					IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_IsBlockedGuest2(true, 0, ref guestIsBlocked));
					m_featureInfo.SuppressGuestAccountDialog = true;
					m_featureInfo.GuestAccountDialogLastDisplayTime = DateTime.Now;
				}

				// The blocked result is saved so that later calls on the same day keep the
				// suppression flags and timestamps.
				m_featureInfo.IsAllowedAccount = false;
				SerializeLicenseManagerFeatureInfo(); 
				return true;
			}
			else
			{
				m_featureInfo.IsAllowedAccount = true;
				SerializeLicenseManagerFeatureInfo(); 
				return false;
			}
		}

		/// <summary>
		/// Presents a dialog to the user to activate a license
		/// they have installed on their machine.
		/// </summary>
		/// <param name="feature">The feature family to activate.</param>
		/// <returns>The status of the operation.</returns>
		[SecuritySafeCritical]
		public DallaZo.ActivateStatus ActivateFamily(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			DallaZo.ActivateStatus status;
			// The customer ID is defaultCustomerID with the highest license version string
			// inserted.
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_ActivateFamily(m_client, string.Format(CultureInfo.InvariantCulture, defaultCustomerID,LicenserHelper.GetHighestLicenseVersionString()), 0, out status));
			// After a successful or unchanged activation, the feature is checked in and out again
			// so the cached status picks up the new license.
			if (status == DallaZo.ActivateStatus.UNCHANGED || status == DallaZo.ActivateStatus.CHANGED)
			{
				// CheckinFeature also clears IsActivated when this feature was the activated one.
				CheckinFeature(feature);
				CheckoutFeature(feature);
			}

			return status;
		}

		private void ShowUnlicensedDialog(LicenseManagerFeature feature, bool showExitButton)
		{
			//Check to see if we already notified the user that they are not
			//licensed, and when the duration has passed since we did notify.
			//If the duration has not passed, don't notify.

			//If the duration has passed	or the user has not yet been notified,
			//then notify them that they are not licensed, and initiate the a timer

			ValidateLicenseManagerFeature(feature);

			if (m_featureInfo.SuppressUnlicensedDialog)
			{
				// This uses the same 60-minute throttle as the startup dialog and shares
				// UnlicensedDialogLastDisplayTime with it.
				if ((DateTime.Now - m_featureInfo.UnlicensedDialogLastDisplayTime).TotalMinutes > m_unlicensedDialogDuration)
				{
					MessageBox.Show("This functionality requires Measurement Studio " + feature.ToString() + " or higher.  If you have this license, please activate it using NI License Manager.", "Measurement Studio");
					m_featureInfo.UnlicensedDialogLastDisplayTime = DateTime.Now;
				}
			}
			else
			{
				MessageBox.Show("This functionality requires Measurement Studio " + feature.ToString() + " or higher.  If you have this license, please activate it using NI License Manager.", "Measurement Studio");
				m_featureInfo.UnlicensedDialogLastDisplayTime = DateTime.Now;
				m_featureInfo.SuppressUnlicensedDialog = true;
			}
		}

		/// <summary>
		/// Presents a dialog to the user about licensing.  The dialog is design 
		/// depending on the context, but can show the user an unlicensed message, an evaluation message, 
		/// or an format message.  
		/// </summary>
		/// <param name="feature">The feature that is being requested for validation.</param>
		/// <param name="showExitButton">True if the 'Exit Application' button should be shown on the dialog.  This has no effect on evaluation dialogs.</param>
		[SecuritySafeCritical]
		public void ShowStartupDialog(LicenseManagerFeature feature, bool showExitButton)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			DeserializeAndRestoreLicenseManagerFeatureInfo();
			if (GuestAccountIsBlocked())
				return; //Guest account is blocked so don't bother.

			DallaZo info;

			// The batch dialog is called with a count of 1, so every array here must hold exactly
			// one element.
			string[] featureNames = new string[1] {m_featureInfo.FeatureInfo[feature].FeatureName};
			int[] majorVersions = new int[1] {m_majorVersion};
			int[] minorVersions = new int[1] {m_minorVersion};
			int[] maintVersions = new int[1] {m_maintVersion};
			IxriDexTypeDLL.ActivationType[] activationTypes = new IxriDexTypeDLL.ActivationType[1] {IxriDexTypeDLL.ActivationType.IXRIDEX_MAJORANDMINOR};
			string[] customerIDs = new string[1] {string.Format(CultureInfo.InvariantCulture, defaultCustomerID,LicenserHelper.GetHighestLicenseVersionString())};
			int startupDialogCount  = 1;

			// The batch dialog is used when nothing is activated yet or when this feature holds a
			// perpetual license. Otherwise the plain message box is used.
			if (m_featureInfo.IsActivated == false || LicenseIsPerpetual(feature)) 
			{
				if (m_featureInfo.SuppressUnlicensedDialog)
				{ //if forced to let the dialog know, then only do so every so many minutes
					if ((DateTime.Now - m_featureInfo.UnlicensedDialogLastDisplayTime).TotalMinutes > m_unlicensedDialogDuration)
					{
						// The same version arrays are passed for all three version ranges of the
						// call.
						IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_BatchStartupDialog(m_client, out info, featureNames, majorVersions, minorVersions, maintVersions, activationTypes, customerIDs, majorVersions, minorVersions, maintVersions, majorVersions, minorVersions, maintVersions, startupDialogCount, "Measurement Studio", "", m_moreInfoCallback, showExitButton, false, 0, out m_results));
						//check for results
						GetFeatureStateOnBatchCheckout(feature, startupDialogCount, featureNames);
						m_featureInfo.UnlicensedDialogLastDisplayTime = DateTime.Now;
					}
				}
				else
				{ //if this is the first time for the user let them know.
					IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_BatchStartupDialog(m_client, out info, featureNames, majorVersions, minorVersions, maintVersions, activationTypes, customerIDs, majorVersions, minorVersions, maintVersions, majorVersions, minorVersions, maintVersions, startupDialogCount, "Measurement Studio", "", m_moreInfoCallback, showExitButton, false, 0, out m_results));
					//check for results
					GetFeatureStateOnBatchCheckout(feature, startupDialogCount, featureNames);
					m_featureInfo.UnlicensedDialogLastDisplayTime = DateTime.Now;
				}
			}
			else
				ShowUnlicensedDialog(feature, showExitButton);

			// The state is saved even when no dialog was shown, so the timestamps persist across
			// instances on the same day.
			SerializeLicenseManagerFeatureInfo();
		}

		[SecuritySafeCritical]
		private void CheckoutFeature(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);

			// A checkout is made when the feature is not yet checked out and either nothing is
			// activated or the activated tier's value is at least this feature's value. A checkout
			// is also made when the version comparison returns true.
			if( ((m_featureInfo.IsActivated == false || (int)m_featureInfo.ActivatedLicense >= (int)feature) && LicenseIsNotCheckedOut(feature)) ||
				LicenseIsSameAsOrNewerThanAPI(feature) )
			{
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkout(m_client, m_featureInfo.FeatureInfo[feature].FeatureName, m_majorVersion, m_minorVersion, m_maintVersion, true, true, 0, out m_result));
				SetFeatureState(feature);
				return;
			}
			// When no checkout is made, a license from a server may still need refreshing through
			// the service.
			if (m_featureInfo.IsCheckoutFromServer && m_allowLicenseServerCheckoutOnly)
				CheckoutFromLicenseServerOnly(feature, true);
		}

		/// <summary>
		/// Checksout multiple startup features in a single license transaction and displays results.
		/// </summary>
		/// <param name="feature">The feature that is being requested for validation.</param>
		/// <param name="showExitButton">True if the 'Exit Application' button should be shown on the dialog.  This has no effect on evaluation dialogs.</param>
		/// <param name="isDesignTime">A flag stating whether this method was called at design-time or run-time.</param>
		/// <returns>Returns true if a valid Measurement Studio license is available; otherwise, false.</returns>
		public bool IntegrationLicenseCheck(LicenseManagerFeature feature, bool suppressStartupDialog, bool showExitButton, bool isDesignTime)
		{
			ValidateLicenseManagerFeature(feature);
			CheckIfDisposed();
			DeserializeAndRestoreLicenseManagerFeatureInfo();
			bool valid = HasFeature(feature);
			// When a tier is activated, only a request for that exact tier is reported as
			// licensed.
			if(m_featureInfo.IsActivated==true && m_featureInfo.ActivatedLicense != feature)
			{
				return false;
			}
			if(m_featureInfo.IsActivated==true && m_featureInfo.ActivatedLicense == feature)
			{
				return true;
			}
			if(CheckForValidUnlicensed(feature) && suppressStartupDialog)
			{
				return false;
			}

			return valid;
		}

		/// <summary>
		/// Checksout a Measurement Studio feature and displays a dialog (if suppressStartupDialog is false) as needed.
		/// </summary>
		/// <param name="startupFeature">The feature that is being requested for validation.</param>
		/// <param name="suppressStartupDialog">True if the startup dialog should be forcibly suppressed under all conditions, false to allow the dialog to show as needed.</param>
		/// <param name="showExitButton">True if the 'Exit Application' button should be shown on the dialog.  This has no effect on evaluation dialogs.</param>
		/// <param name="isDesignTime">A flag stating whether this method was called at design-time or run-time.</param>
		/// <returns>Returns true if a valid Measurement Studio license is available; otherwise, false.</returns>
		public bool CheckoutStartupFeature(LicenseManagerFeature startupFeature, bool suppressStartupDialog, bool showExitButton, bool isDesignTime)
		{
			return CheckoutStartupFeature(startupFeature, suppressStartupDialog, showExitButton, isDesignTime, true);
		}

		/// <summary>
		/// Checksout a Measurement Studio feature and displays a dialog (if suppressStartupDialog is false) as needed.  This
		/// also allows the ability to checkout in "serial" mode.
		/// </summary>
		/// <param name="startupFeature">The feature that is being requested for validation.</param>
		/// <param name="suppressStartupDialog">True if the startup dialog should be forcibly suppressed under all conditions, false to allow the dialog to show as needed.</param>
		/// <param name="showExitButton">True if the 'Exit Application' button should be shown on the dialog.  This has no effect on evaluation dialogs.</param>
		/// <param name="isDesignTime">A flag stating whether this method was called at design-time or run-time.</param>
		/// <param name="isConcurrentEnabled">A flag stating whether concurrent licensing enabled.</param>
		/// <returns>Returns true if a valid Measurement Studio license is available; otherwise, false.</returns>
		[SecuritySafeCritical]
		public bool CheckoutStartupFeature(LicenseManagerFeature startupFeature, bool suppressStartupDialog, bool showExitButton, bool isDesignTime, bool isConcurrentEnabled)
		{
			ValidateLicenseManagerFeature(startupFeature);
			CheckIfDisposed();

			//Reload Local Licenses
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_ReloadLocalLicenses(m_client, 0));

			DeserializeAndRestoreLicenseManagerFeatureInfo();

			// This flag persists on the instance and affects later CheckoutFeature and
			// SetFeatureState calls.
			m_allowLicenseServerCheckoutOnly = isConcurrentEnabled;

			if (!suppressStartupDialog && GuestAccountIsBlocked())
				return false; //Guest account is blocked so don't bother.

			// A beta status is reset so that HasFeature re-checks the license instead of trusting
			// the cached state.
			if (LicenseIsInBetaNetwork(startupFeature))
				m_featureInfo.FeatureInfo[startupFeature].LicenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED; //Default for activation problem with betas

			if (HasFeature(startupFeature))
			{
				if (LicenseIsPerpetual(startupFeature) || m_featureInfo.SuppressEvaluationDialog || suppressStartupDialog)
				{
					return true;
				}
				else if (LicenseIsInBetaNetwork(startupFeature) && isDesignTime)
				{//(if not in designer, design-time code is removed, so they won't see dialogs at runtime)
					ShowStartupDialog(startupFeature, showExitButton);

					// The evaluation dialog is suppressed only if the dialog left a usable
					// license.
					if (m_featureInfo.FeatureInfo[startupFeature].LicenseStatus != IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED)
					{
						m_featureInfo.SuppressEvaluationDialog = true; //Don't show it again this session.
						SerializeLicenseManagerFeatureInfo(); 
					}
				}
				else if (LicenseIsInBetaNetwork(startupFeature) && !isDesignTime)
					Console.WriteLine("This is an evaluation license.  The evaluation period expires on: " + m_featureInfo.FeatureInfo[startupFeature].Expiration);

				return m_featureInfo.FeatureInfo[startupFeature].LicenseStatus != IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;


			}
			else if (!isDesignTime && HasFeature(LicenseManagerFeature.Compile))
			{
				if (m_featureInfo.IsActivated == false)
				{//To avoid an extra checkin in some cases
					// Marking Compile as activated makes later GetFeatureInfo and GetLicenseType
					// calls return it without another checkout and checkin.
					m_featureInfo.ActivatedLicense = LicenseManagerFeature.Compile;
					m_featureInfo.IsActivated = true;
				}
				return true;
			}
			else if (m_debugAllowedParameter && HasFeature(LicenseManagerFeature.Debug))
			{
				if (m_featureInfo.IsActivated == false)
				{//To avoid an extra checkin in some cases
					m_featureInfo.ActivatedLicense = LicenseManagerFeature.Debug;
					m_featureInfo.IsActivated = true;
				}
				return true;
			}
			else if (isDesignTime && !suppressStartupDialog) //Is a truly unlicensed user, and not in a suppression scenario
			{//show unlicensed dialog
				ShowStartupDialog(startupFeature, showExitButton);
				// Suppression is recorded only on the first showing. After that, the time-based
				// throttle in ShowStartupDialog governs how often the dialog appears.
				if (m_featureInfo.SuppressUnlicensedDialog == false)
				{
					if (LicenseIsInBetaNetwork(startupFeature))
						m_featureInfo.SuppressEvaluationDialog = true;
					else
						m_featureInfo.SuppressUnlicensedDialog = true;
					SerializeLicenseManagerFeatureInfo(); 
				}

				return m_featureInfo.FeatureInfo[startupFeature].LicenseStatus != IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
			}
			else
			{
				return false;
			}
		}

		[SecuritySafeCritical]
		private void GetFeatureStateOnBatchCheckout(LicenseManagerFeature feature, int numOfFeatures, string[] featureNames)
		{
			for(int index=0; index<numOfFeatures; index++)
			{
				// Each result overwrites m_result, and SetFeatureState reads from m_result, so the
				// two calls must stay in this order.
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResults_GetResult(m_results, featureNames[index], 0, out m_result));
				SetFeatureState(feature);
			}
		}

		[SecuritySafeCritical]
		private void SetFeatureState(LicenseManagerFeature feature)
		{
			ValidateLicenseManagerFeature(feature);

			UIntPtr requiredStringBufferSize = (UIntPtr) 0;
			StringBuilder buffer = new StringBuilder(250);
			IxriDexResultDLL.Status licenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;

			//Get the state of the license for the given feature.
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_GetStatus(m_result, 0, out licenseStatus));
			m_featureInfo.FeatureInfo[feature].LicenseStatus = licenseStatus;

			// If another tier is already activated, a beta license for this feature is returned at
			// once and the rest of the result is skipped.
			if ((LicenseIsInBetaNetwork(feature) == true) && m_featureInfo.IsActivated)
			{
				CheckinFeature(feature);
				return; //No need to get the rest of the results, we have an activated license
			}

			//Logic to figure out if the feature should be the activated license
			if ((LicenseIsInBetaNetwork(feature) == true) || ((feature == LicenseManagerFeature.Enterprise) && m_featureInfo.IsActivated == false))
			{
				// CheckForValidUnlicensed can switch the feature to a perpetual lower tier, so the
				// fields below may be written to that tier instead of the original one.
				if (CheckForValidUnlicensed(feature))
				{
					feature = m_featureInfo.ActivatedLicense; //A valid license was found, so use the activated feature
				}
			}

			DateTime successDate = DateTime.MinValue;
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_TimeWhenSuccessExpires(m_result, 0, out successDate));
			// DateTime.MinValue marks "no expiration" and is stored as is, because converting it
			// to local time could shift it off that sentinel.
			if (successDate.Equals(DateTime.MinValue))
			{
				m_featureInfo.FeatureInfo[feature].Expiration = successDate;
			}
			else
			{
				// Licensing sends time in UTC, so we convert
				// to local time here.
				m_featureInfo.FeatureInfo[feature].Expiration = successDate.ToLocalTime();
			}

			// The buffer capacity of 250 characters is passed as the size, so a package name is
			// read into at most that many characters.
			IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_GetPackage(m_result, buffer, (UIntPtr) buffer.Capacity, 0, ref requiredStringBufferSize));
			m_featureInfo.FeatureInfo[feature].Package = buffer.ToString();

			// The false argument makes the type reflect this feature itself rather than the
			// activated tier.
			m_featureInfo.FeatureInfo[feature].LicenseType = GetFeatureLicenseType(feature, false);

			if (LicenseIsInBetaNetwork(feature) || LicenseIsPerpetual(feature))
			{
				if (LicenseIsSameAsOrNewerThanAPI(feature))
				{
					m_featureInfo.FeatureInfo[feature].MajorVersion = m_majorVersion;
					m_featureInfo.FeatureInfo[feature].MinorVersion = m_minorVersion;
					m_featureInfo.FeatureInfo[feature].MaintVersion = m_maintVersion;
				}

				bool isCheckoutFromServer = false;
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_IsCheckoutFromServer(m_result,0,ref isCheckoutFromServer));
				m_featureInfo.IsCheckoutFromServer = isCheckoutFromServer;

				// A server-backed license is also registered through the service when concurrent
				// checkout is enabled.
				if (isCheckoutFromServer && m_allowLicenseServerCheckoutOnly)
					CheckoutFromLicenseServerOnly(feature, false);
			}

			// A perpetual license covers all lower tiers, so those tiers are checked in and marked
			// as covered.
			if (LicenseIsPerpetual(feature))
				DisableOtherFeatures(feature);

			// A feature left unlicensed is not saved, so an empty result does not overwrite the
			// day's cache.
			if (m_featureInfo.FeatureInfo[feature].LicenseStatus != IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED)
				SerializeLicenseManagerFeatureInfo();
		}

		/// <summary>
		/// This method is used for the concurrent license checkout.
		/// </summary>
		/// <returns>Returns true if the license was checked out from a license server; otherwise, false.</returns>
		public bool IsCheckoutFromServer()
		{
			return m_featureInfo.IsCheckoutFromServer;
		}

		[SecuritySafeCritical]
		private void CheckoutFromLicenseServerOnly(LicenseManagerFeature feature, bool checkinLocalLicense)
		{
			// This is a no-op unless concurrent checkout was enabled by the last
			// CheckoutStartupFeature call.
			if (m_allowLicenseServerCheckoutOnly == false)
				return;

			if (m_clManager == null)
				m_clManager = new CLManagerClass();
			string featureName = m_featureInfo.FeatureInfo[feature].FeatureName;

			int num = m_clManager.GetNumberOfCheckouts(featureName,m_majorVersion,m_minorVersion,m_maintVersion);
			//If the num of checkout in Studio service is zero, so DoLicenseCheckout again
			if ((0 == num) && (!CheckVLMForInvalidProduct(feature)))
			{
				IxriDexResultDLL.Status licenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;

				int serialStatus = 0;
				if (checkinLocalLicense)
				{
					//Add MD/ADE checkout and checkin to get a local
					//license from server
					uint tmpResult;
					// With checkinLocalLicense set, a local checkout is made first so the service
					// checkout can depend on it. That local checkout is checked in again
					// afterwards.
					IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkout(m_client, featureName, m_majorVersion, m_minorVersion, m_maintVersion, true, true, 0, out tmpResult));
					IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_GetStatus(tmpResult, 0, out licenseStatus));
					if (licenseStatus == IxriDexResultDLL.Status.IXRIDEX_SUCCESS)
						//Checkin other products/versions that are restored
						//	from Bnr.dll.
						CheckinLostLocalLicenses(feature);
					serialStatus = m_clManager.DoLicenseCheckout(featureName,m_majorVersion,m_minorVersion,m_maintVersion,true,true);
					//Remove the local dependency licenses for the checkout from
					//	VLM.
					IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkin(m_client, featureName, m_majorVersion, m_minorVersion, m_maintVersion, 0));
				}
				else
				{
					//Checkin other products/versions that are restored
					//	from Bnr.dll.
					CheckinLostLocalLicenses(feature);
					serialStatus = m_clManager.DoLicenseCheckout(featureName ,m_majorVersion,m_minorVersion,m_maintVersion, true, true);
				}
				// The service returns a plain integer, which is mapped onto the status enum. A
				// value not in the enum still converts.
				licenseStatus = (IxriDexResultDLL.Status)Enum.ToObject( typeof( IxriDexResultDLL.Status ), serialStatus );
				// If the server checkout failed after the local round trip, the cached feature
				// record is reset as well.
				if( ( licenseStatus == IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED ) && checkinLocalLicense ) 
				{
					CheckinFeature(feature);
				}
			}
			else
				//update the last used time of the checked out licenses
				m_clManager.UpdateLastCheckoutTime();
		}

		private bool CheckVLMForInvalidProduct(LicenseManagerFeature productFeature)
		{
			// This walks from the feature just above productFeature down to value 0, which is
			// Enterprise. A checkout of any higher tier held by the service counts as a conflict.
			for (LicenseManagerFeature feature = productFeature-1; (int)feature >= 0; feature--)
			{
				int num = m_clManager.GetNumberOfCheckouts(m_featureInfo.FeatureInfo[feature].FeatureName,m_majorVersion,m_minorVersion,m_maintVersion);
				if (num > 0)
					return true;
			}
			return false;
		}

		[SecuritySafeCritical]
		private bool CheckForValidUnlicensed(LicenseManagerFeature firstFeatureChecked) 
		{
			//Make sure a valid lesser product is activated
			if (firstFeatureChecked == LicenseManagerFeature.Enterprise && LicenseIsPerpetual(firstFeatureChecked)) 
			{
				m_featureInfo.ActivatedLicense = firstFeatureChecked;
				m_featureInfo.IsActivated = true;
				return true;
			} 
			
			if (LicenseIsInBetaNetwork(firstFeatureChecked) ||
				(firstFeatureChecked == LicenseManagerFeature.Enterprise && m_featureInfo.IsActivated == false)) {
				// This walks down the tiers from the one just below the checked feature to Debug.
				// The first perpetual license found, or the first successful new checkout, becomes
				// the activated tier.
				for(LicenseManagerFeature feature = firstFeatureChecked + 1; (int)feature <= (int)LicenseManagerFeature.Debug; feature++)
				{
					if (LicenseIsPerpetual(feature)) 
					{
						m_featureInfo.ActivatedLicense = feature;
						m_featureInfo.IsActivated = true;
						CheckinFeature(firstFeatureChecked);
						return true;
					} 
					else if (LicenseIsNotCheckedOut(feature)) 
					{
						uint tmpResult;
						IxriDexResultDLL.Status licenseStatus = IxriDexResultDLL.Status.IXRIDEX_NOT_SUPPORTED;
						IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkout(m_client, m_featureInfo.FeatureInfo[feature].FeatureName, m_majorVersion, m_minorVersion, m_maintVersion, true, true, 0, out tmpResult));
						IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexResult_GetStatus(tmpResult, 0, out licenseStatus));
						if (licenseStatus == IxriDexResultDLL.Status.IXRIDEX_SUCCESS) 
						{
							m_featureInfo.FeatureInfo[feature].LicenseStatus = licenseStatus;
							// The new checkout's result handle replaces m_result, so later reads
							// of the result refer to this tier.
							m_result = tmpResult;
							m_featureInfo.ActivatedLicense = feature;
							m_featureInfo.IsActivated = true;
							DisableOtherFeatures(feature);
							CheckinFeature(firstFeatureChecked);
							return true;
						}
					}
				}
			}

			// Reaching this point clears any earlier activation, even one made by a previous call.
			m_featureInfo.IsActivated = false;
			return false;
		}

		[SecuritySafeCritical]
		private void DisableOtherFeatures(LicenseManagerFeature activatedFeature) 
		{
			// Only tiers down to Standard are covered. Compile and Debug keep their own state.
			for (LicenseManagerFeature feature = activatedFeature + 1; (int)feature <= (int)LicenseManagerFeature.Standard ; feature++)
			{
				string featureName = m_featureInfo.FeatureInfo[feature].FeatureName;
				IXRIDEXErrorChecker.CheckStatusAndThrow(DallaZo.CIxriDexClient_Checkin(m_client, featureName, m_majorVersion, m_minorVersion, m_maintVersion, 0));
				// The lower tiers copy the activating tier's status, expiration and type, so
				// queries on them report it as their own.
				m_featureInfo.FeatureInfo[feature].LicenseStatus = m_featureInfo.FeatureInfo[activatedFeature].LicenseStatus;
				m_featureInfo.FeatureInfo[feature].Expiration = m_featureInfo.FeatureInfo[activatedFeature].Expiration;
				m_featureInfo.FeatureInfo[feature].LicenseType = m_featureInfo.FeatureInfo[activatedFeature].LicenseType;
				if (LicenseIsSameAsOrNewerThanAPI(feature)) 
				{
					m_featureInfo.FeatureInfo[feature].MajorVersion = m_featureInfo.FeatureInfo[activatedFeature].MajorVersion;
					m_featureInfo.FeatureInfo[feature].MinorVersion = m_featureInfo.FeatureInfo[activatedFeature].MinorVersion;
					m_featureInfo.FeatureInfo[feature].MaintVersion = m_featureInfo.FeatureInfo[activatedFeature].MaintVersion;
				}
			}

			return;
		}

		private void CheckinLostLocalLicenses(LicenseManagerFeature activatedFeature)
		{
			for (LicenseManagerFeature feature = activatedFeature+1; (int)feature <= (int)LicenseManagerFeature.Debug; feature++)
			{
				string featureName = m_featureInfo.FeatureInfo[feature].FeatureName;
				int num = m_clManager.GetNumberOfCheckouts(featureName,m_majorVersion,m_minorVersion,m_maintVersion);
				// Each checkout the service holds is checked in separately, because one checkin
				// releases one checkout.
				for (int i=0; i<num; i++) 
				{
					m_clManager.DoLicenseCheckin(featureName,m_majorVersion,m_minorVersion,m_maintVersion);
				}
			}
		}

		private void InitializeFeatureInfo() 
		{
			// Use char array initialization to encode our SLM.Client product strings.
			// These compile to a new string() constructor that takes the array of chars.
			
			// Enterprise
			char[] temp = new char[100];
			temp[ 0] = 'M';
			temp[ 1] = 'S';
			temp[ 2] = 't';
			temp[ 3] = 'u';
			temp[ 4] = 'd';
			temp[ 5] = 'i';
			temp[ 6] = 'o';
			temp[ 7] = '_';
			temp[ 8] = 'E';
			temp[ 9] = 'n';
			temp[10] = 't';
			temp[11] = '\0';
			m_featureInfo.FeatureInfo[LicenseManagerFeature.Enterprise].FeatureName = new string(temp);

			// Professional
			temp[ 0] = 'M';
			temp[ 1] = 'S';
			temp[ 2] = 't';
			temp[ 3] = 'u';
			temp[ 4] = 'd';
			temp[ 5] = 'i';
			temp[ 6] = 'o';
			temp[ 7] = '_';
			temp[ 8] = 'P';
			temp[ 9] = 'r';
			temp[10] = 'o';
			temp[11] = '\0';
			m_featureInfo.FeatureInfo[LicenseManagerFeature.Professional].FeatureName = new string(temp);

			// Standard
			temp[ 0] = 'M';
			temp[ 1] = 'S';
			temp[ 2] = 't';
			temp[ 3] = 'u';
			temp[ 4] = 'd';
			temp[ 5] = 'i';
			temp[ 6] = 'o';
			temp[ 7] = '_';
			temp[ 8] = 'S';
			temp[ 9] = 't';
			temp[10] = 'd';
			temp[11] = '\0';
			m_featureInfo.FeatureInfo[LicenseManagerFeature.Standard].FeatureName = new string(temp);

			// Compile
			temp[ 0] = 'M';
			temp[ 1] = 'S';
			temp[ 2] = 't';
			temp[ 3] = 'u';
			temp[ 4] = 'd';
			temp[ 5] = 'i';
			temp[ 6] = 'o';
			temp[ 7] = '_';
			temp[ 8] = 'C';
			temp[ 9] = 'm';
			temp[10] = 'p';
			temp[11] = 'l';
			temp[12] = '\0';
			m_featureInfo.FeatureInfo[LicenseManagerFeature.Compile].FeatureName = new string(temp);

			// Debug
			temp[ 0] = 'M';
			temp[ 1] = 'S';
			temp[ 2] = 't';
			temp[ 3] = 'u';
			temp[ 4] = 'd';
			temp[ 5] = 'i';
			temp[ 6] = 'o';
			temp[ 7] = '_';
			temp[ 8] = 'D';
			temp[ 9] = 'B';
			temp[10] = 'G';
			temp[11] = '\0';
			m_featureInfo.FeatureInfo[LicenseManagerFeature.Debug].FeatureName = new string(temp);
		}

		/// <summary>
		/// Checks to see if the path ends with a separator and adds one if it doesn't
		/// </summary>
		/// <param name="path">The path to parse</param>
		/// <returns>The path guaranteed to end in a separator string</returns>
		private static string GetDirectoryPath(string path)
		{
			string separator;
			char last;
			last = System.IO.Path.DirectorySeparatorChar;
			separator = last.ToString();
			
			// A null or empty path is returned unchanged.
			if ((path == null) || (path.Length == 0) || path.EndsWith(separator))
				return path;
			else
				return path + separator;
		}

		/// <summary>
		/// Deletes the License Manager serialization files that are out of date 
		/// (not in the current directory).
		/// </summary>
		public void DeleteSerializedFiles()
		{
			//If the directory was not able to be opened, no delete needs to occur.
			if (m_storageFile == null)
				return;

			try
			{
				//Delete the files (they contain info from past date)
				string[] directories = m_storageFile.GetDirectoryNames(LICENSECACHEPATH + "*");

				foreach (string directory in directories)
				{
					//If the directory isn't the current date and time stamp (don't want to zap the current serialization!)
					if (directory != m_createDate)
					{
						//Delete the files in the directory for the current version of MS and subsequent versions.
						string [] deleteFiles = m_storageFile.GetFileNames(LICENSECACHEPATH + GetDirectoryPath(directory) + "__ms*.tmp");
						foreach (string deleteFile in deleteFiles)
							m_storageFile.DeleteFile(LICENSECACHEPATH + GetDirectoryPath(directory) + deleteFile);
						//Delete the directory
						m_storageFile.DeleteDirectory(LICENSECACHEPATH + directory);
					}
				}
			}
			catch 
			{ /*If we're not able to delete the file, ignore the failure silently.  This could happen because file ops may not be supported
			   on Network drives, VMWare drives, or remote desktop shares. */
			}
		}

		/// <summary>
		/// Saves the System.Collections.Generic.Dictionary serialization of the FeatureInfoCollection object.  
		/// </summary>
		private void SerializeLicenseManagerFeatureInfo()
		{
			//If the directory was not able to be opened, no serialization is possible.
			if (m_storageFile == null)
				return;

			// Older days are cleaned up on every save, before today's file is written.
			DeleteSerializedFiles();
			try
			{
				m_storageFile.CreateDirectory(m_licenseFileLocation);
			}
			catch (Exception e) 
			{
				LogUnhandledException(e, "Failed to create IsolatedStorage directory. Check your .NET security settings.");
				return;  //not able to create directory so just return.
			}

			//Serialize the FeatureInfoCollection object
			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				SymmetricAlgorithm encryptAlgo = CryptoFactory.Default;
				
				// FileMode.Create replaces the previous file for today in full.
				using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream(m_licenseFileLocation + m_defaultSerializationFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, m_storageFile))
				using( CryptoStream cryptoStream = new CryptoStream(isoStream, encryptAlgo.CreateEncryptor(), CryptoStreamMode.Write) )
					formatter.Serialize(cryptoStream, m_featureInfo);
			}
			catch (Exception e) 
			{
				LogUnhandledException(e, "License serialization failed. Check your .NET security settings.");
			}
		}

		/// <summary>
		/// Restores the System.Collections.Generic.Dictionary serialization of the FeatureInfoCollection object.  
		/// </summary>
		private void DeserializeAndRestoreLicenseManagerFeatureInfo()
		{
			//If the directory was not able to be opened, no deserialization is possible.
			if (m_storageFile == null)
				return;

			try
			{
				//Get the files in the directory (if there are none, no deserialization is possible).
				string [] fileNames = m_storageFile.GetFileNames(m_licenseFileLocation + m_defaultSerializationFileName);
				if (fileNames.Length != 0)
				{
					BinaryFormatter formatter = new BinaryFormatter();
					SymmetricAlgorithm encryptAlgo = CryptoFactory.Default;
					using (IsolatedStorageFileStream isoStream = new IsolatedStorageFileStream( m_licenseFileLocation + m_defaultSerializationFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, m_storageFile))
					using (CryptoStream cryptoStream = new CryptoStream(isoStream, encryptAlgo.CreateDecryptor(), CryptoStreamMode.Read) )
					{
						LicenseManagerFeatureInfoDictionary temp = formatter.Deserialize(cryptoStream) as LicenseManagerFeatureInfoDictionary;
						// A cache from another day or another machine is ignored, and the
						// in-memory state is kept.
						if (temp != null && temp.CreateDate == DateTime.Today && temp.MachineName == m_machineName)
							m_featureInfo = temp;
					}
				}
			}
			catch (DirectoryNotFoundException e)
			{
				// A missing folder is logged as Information and is not treated as an error.
				LogUnhandledException(e, "License deserialization failed because the serialization directory does not exist.", EventLogEntryType.Information);
			}
			catch(Exception e)
			{
				LogUnhandledException(e, "License deserialization failed. Check your .NET security settings.");
			}
		}

		private static string LogUnhandledExceptionEntryText(Exception e, string adviceMsg, EventLogEntryType entryType)
		{
			string exceptionName = (e == null) ? string.Empty : e.GetType().Name;
			string message = (e == null) ? string.Empty : e.Message;
			const string defaultAdvice = "Contact National Instruments for more information.";
			// Information entries keep the caller's advice alone and fall back to the default only
			// when it is null. Other entries append the default advice.
			adviceMsg = (entryType == EventLogEntryType.Information) ? adviceMsg ?? defaultAdvice : (adviceMsg == null ? defaultAdvice : adviceMsg + " " + defaultAdvice);

			return String.Format(CultureInfo.InvariantCulture, "Error Message: {0} \nException: {1} \nInformation: {2}", message, exceptionName, adviceMsg);
		}

        private static void LogUnhandledException(Exception e, string adviceMsg)
		{
			LogUnhandledException(e, adviceMsg, EventLogEntryType.Error);
		}

        private static void LogUnhandledException(Exception e, string adviceMsg, EventLogEntryType entryType)
		{
			//Write to the event log.
			string source      = "Measurement Studio";
			string log         = "Application";
			string exName      = e.GetType().Name;
			string exMessage   = e.Message;

			try
			{
				// Creating an event source needs administrative rights. A failure here, like any
				// logging failure, is swallowed.
				if (!EventLog.SourceExists(source)) 
				{
					// An event log source should not be created and immediately used.
					EventLog.CreateEventSource(source, log);
				}
				using (EventLog eventLog = new EventLog())
				{
					eventLog.Source = source;
					eventLog.WriteEntry(LogUnhandledExceptionEntryText(e, adviceMsg, entryType), entryType);
				}
			}
			catch
			{
				//Most likely don't have permissions to do this on this machine.
			}
		}
		#endregion

	}
}
