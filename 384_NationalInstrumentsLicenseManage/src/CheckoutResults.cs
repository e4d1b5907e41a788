/*
 * Exposes the outcome of a license checkout to public callers by holding an internal
 * ClientInteraction.CheckoutResults and forwarding each query to it. Each query method takes a
 * public CheckoutRequest, converts it and returns the internal answer unchanged. GetStatus is the
 * one exception: it also maps the internal status with ToCheckoutStatus. No state is kept here
 * beyond the wrapped object.
 */
namespace NationalInstruments.LicenseManagement
{
	/// <summary>
	/// Wraps the ClientInteraction results and converts each public CheckoutRequest with ToInternalCheckoutRequest
	/// before asking.
	/// </summary>
	public class CheckoutResults
	{
		/// <summary>
		/// Set once by the constructor and read by every query. The constructor is internal, so
		/// instances are created only from inside this assembly.
		/// </summary>
		private readonly NationalInstruments.LicenseManagement.ClientInteraction.CheckoutResults inner;

		internal CheckoutResults(NationalInstruments.LicenseManagement.ClientInteraction.CheckoutResults results)
		{
			inner = results;
		}

		public CheckoutStatus GetStatus(CheckoutRequest checkoutRequest)
		{
			// The internal status is translated to the public CheckoutStatus, so the internal
			// status type does not reach callers.
			return inner.GetStatus(checkoutRequest.ToInternalCheckoutRequest()).ToCheckoutStatus();
		}

		public string GetParentPackageName(CheckoutRequest checkoutRequest)
		{
			return inner.GetParentPackageName(checkoutRequest.ToInternalCheckoutRequest());
		}

		public bool IsCheckoutFromServer(CheckoutRequest checkoutRequest)
		{
			return inner.IsCheckoutFromServer(checkoutRequest.ToInternalCheckoutRequest());
		}

		public System.Nullable<System.DateTime> WhenDoesSuccessExpire(CheckoutRequest checkoutRequest)
		{
			return inner.WhenDoesSuccessExpire(checkoutRequest.ToInternalCheckoutRequest());
		}

		public System.Nullable<System.DateTime> WhenDoesFullDemoExpire(CheckoutRequest checkoutRequest)
		{
			return inner.WhenDoesFullDemoExpire(checkoutRequest.ToInternalCheckoutRequest());
		}

		public int GetPotentialDemoDays(CheckoutRequest checkoutRequest)
		{
			return inner.GetPotentialDemoDays(checkoutRequest.ToInternalCheckoutRequest());
		}

		public int GetPotentialFullDemoDays(CheckoutRequest checkoutRequest)
		{
			return inner.GetPotentialFullDemoDays(checkoutRequest.ToInternalCheckoutRequest());
		}

		public bool CanExtendDemo(CheckoutRequest checkoutRequest)
		{
			return inner.CanExtendDemo(checkoutRequest.ToInternalCheckoutRequest());
		}

		/// <summary>
		/// The public name says backup license, but the forwarded call is IsSuccessFromLocalBackup.
		/// Its answer is passed through as is.
		/// </summary>
		public bool IsSuccessFromBackupLicense(CheckoutRequest checkoutRequest)
		{
			return inner.IsSuccessFromLocalBackup(checkoutRequest.ToInternalCheckoutRequest());
		}

		public bool IsLocalLicenseExpired(CheckoutRequest checkoutRequest)
		{
			return inner.IsLocalLicenseExpired(checkoutRequest.ToInternalCheckoutRequest());
		}

		public bool ClockRollbackOnLocalSystem(CheckoutRequest checkoutRequest)
		{
			return inner.ClockRollbackOnLocalSystem(checkoutRequest.ToInternalCheckoutRequest());
		}

		public string GetFailureMessage(CheckoutRequest checkoutRequest)
		{
			return inner.GetFailureMessage(checkoutRequest.ToInternalCheckoutRequest());
		}
	}
}
