/*
 * Names what a license checkout asks for: a request name, version, request type and client id. The
 * three public constructors fill in defaults and chain to one private constructor, which is the
 * only place the fields are set. A missing type becomes RequestType.Component, and a missing
 * client id becomes an empty string.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct CheckoutRequest
	{
		private string requestName;

		private Version version;

		private RequestType requestType;

		private string clientId;

		public string RequestName
		{
			get
			{
				return requestName;
			}
			private set
			{
				requestName = value;
			}
		}

		public Version Version
		{
			get
			{
				return version;
			}
			private set
			{
				version = value;
			}
		}

		public RequestType RequestType
		{
			get
			{
				return requestType;
			}
			private set
			{
				requestType = value;
			}
		}

		public string ClientId
		{
			get
			{
				return clientId;
			}
			private set
			{
				clientId = value;
			}
		}

		public CheckoutRequest(string requestName, Version version)
			: this(requestName, version, NationalInstruments.LicenseManagement.RequestType.Component, (string)null)
		{
		}

		public CheckoutRequest(string requestName, Version version, RequestType requestType)
			: this(requestName, version, requestType, (string)null)
		{
		}

		/// <summary>
		/// A null literal for the third argument resolves to this overload because an enum cannot
		/// take null. As a result, ("a", v, null) and ("a", v) produce equal requests.
		/// </summary>
		public CheckoutRequest(string requestName, Version version, string clientId)
			: this(requestName, version, NationalInstruments.LicenseManagement.RequestType.Component, clientId)
		{
		}

		private CheckoutRequest(string requestName, Version version, RequestType requestType, string clientId)
		{
			this = default(CheckoutRequest);
			RequestName = requestName;
			this.Version = version;
			this.RequestType = requestType;
			// Turning null into empty means constructed requests never hold a null ClientId. Only
			// default(CheckoutRequest) does, and it is not equal to a request built with a null
			// client id.
			ClientId = clientId ?? string.Empty;
		}

		public static bool operator ==(CheckoutRequest lhs, CheckoutRequest rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(CheckoutRequest lhs, CheckoutRequest rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is CheckoutRequest)
			{
				CheckoutRequest other = (CheckoutRequest)obj;
				return RequestName == other.RequestName && this.Version == other.Version && this.RequestType == other.RequestType && ClientId == other.ClientId;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// RequestName and ClientId are checked for null because default(CheckoutRequest)
			// bypasses the constructors and leaves both null.
			int hash = this.Version.GetHashCode() ^ this.RequestType.GetHashCode();
			if (RequestName != null)
			{
				hash ^= RequestName.GetHashCode();
			}
			if (ClientId != null)
			{
				hash ^= ClientId.GetHashCode();
			}
			return hash;
		}
	}
}
