namespace NationalInstruments.LicenseManagement
{
	/// <summary>
	/// Wraps the ClientInteraction results and converts each public CheckoutRequest with A.A.ad
	/// before asking.
	/// </summary>
	public class CheckoutResults
	{
		private readonly NationalInstruments.LicenseManagement.ClientInteraction.CheckoutResults inner;

		internal CheckoutResults(NationalInstruments.LicenseManagement.ClientInteraction.CheckoutResults results)
		{
			inner = results;
		}

		public CheckoutStatus GetStatus(CheckoutRequest checkoutRequest)
		{
			// The status is converted in both directions: the request going in and the status
			// coming back.
			return A.A.ad(inner.GetStatus(A.A.ad(checkoutRequest)));
		}

		public string GetParentPackageName(CheckoutRequest checkoutRequest)
		{
			return inner.GetParentPackageName(A.A.ad(checkoutRequest));
		}

		public bool IsCheckoutFromServer(CheckoutRequest checkoutRequest)
		{
			return inner.IsCheckoutFromServer(A.A.ad(checkoutRequest));
		}

		public System.Nullable<System.DateTime> WhenDoesSuccessExpire(CheckoutRequest checkoutRequest)
		{
			return inner.WhenDoesSuccessExpire(A.A.ad(checkoutRequest));
		}

		public System.Nullable<System.DateTime> WhenDoesFullDemoExpire(CheckoutRequest checkoutRequest)
		{
			return inner.WhenDoesFullDemoExpire(A.A.ad(checkoutRequest));
		}

		public int GetPotentialDemoDays(CheckoutRequest checkoutRequest)
		{
			return inner.GetPotentialDemoDays(A.A.ad(checkoutRequest));
		}

		public int GetPotentialFullDemoDays(CheckoutRequest checkoutRequest)
		{
			return inner.GetPotentialFullDemoDays(A.A.ad(checkoutRequest));
		}

		public bool CanExtendDemo(CheckoutRequest checkoutRequest)
		{
			return inner.CanExtendDemo(A.A.ad(checkoutRequest));
		}

		/// <summary>
		/// The public name says backup license while the wrapped call is IsSuccessFromLocalBackup;
		/// it forwards the answer unchanged.
		/// </summary>
		public bool IsSuccessFromBackupLicense(CheckoutRequest checkoutRequest)
		{
			return inner.IsSuccessFromLocalBackup(A.A.ad(checkoutRequest));
		}

		public bool IsLocalLicenseExpired(CheckoutRequest checkoutRequest)
		{
			return inner.IsLocalLicenseExpired(A.A.ad(checkoutRequest));
		}

		public bool ClockRollbackOnLocalSystem(CheckoutRequest checkoutRequest)
		{
			return inner.ClockRollbackOnLocalSystem(A.A.ad(checkoutRequest));
		}

		public string GetFailureMessage(CheckoutRequest checkoutRequest)
		{
			return inner.GetFailureMessage(A.A.ad(checkoutRequest));
		}
	}
}
