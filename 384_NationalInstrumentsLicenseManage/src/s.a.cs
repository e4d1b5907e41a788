/*
 * Records one policy answer from a server: the server name, an optional policy version, an
 * optional integer or string result, and a status. It is an immutable value whose Equals compares
 * all five fields and treats a missing number as different from any number. Its hash mixes the
 * same fields with XOR.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct VlaPolicyResult
	{
		private string serverName;

		private int? serverPolicyVersion;

		private int? resultInt;

		private string resultString;

		private VlaPolicyStatus status;

		public string ServerName
		{
			get
			{
				return serverName;
			}
			private set
			{
				serverName = value;
			}
		}

		public int? ServerPolicyVersion
		{
			get
			{
				return serverPolicyVersion;
			}
			private set
			{
				serverPolicyVersion = value;
			}
		}

		public int? ResultInt
		{
			get
			{
				return resultInt;
			}
			private set
			{
				resultInt = value;
			}
		}

		public string ResultString
		{
			get
			{
				return resultString;
			}
			private set
			{
				resultString = value;
			}
		}

		public VlaPolicyStatus Status
		{
			get
			{
				return status;
			}
			private set
			{
				status = value;
			}
		}

		public VlaPolicyResult(string serverName, int? serverPolicyVersion, int? resultInt, string resultString, VlaPolicyStatus status)
		{
			this = default(VlaPolicyResult);
			ServerName = serverName;
			ServerPolicyVersion = serverPolicyVersion;
			ResultInt = resultInt;
			ResultString = resultString;
			Status = status;
		}

		public static bool operator ==(VlaPolicyResult lhs, VlaPolicyResult rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(VlaPolicyResult lhs, VlaPolicyResult rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is VlaPolicyResult)
			{
				VlaPolicyResult other = (VlaPolicyResult)obj;
				if (ServerName == other.ServerName)
				{
					int? left = ServerPolicyVersion;
					int? right = other.ServerPolicyVersion;
					// Comparing GetValueOrDefault alone would make null equal to 0, so HasValue
					// must also agree. For null against 0, 0 == 0 holds but HasValue differs, so
					// the result is false. Two nulls compare equal.
					if ((left.GetValueOrDefault() == right.GetValueOrDefault()) ? (left.HasValue == right.HasValue) : false)
					{
						// The same two locals are reused for ResultInt with their roles swapped.
						// The test is symmetric, so the swap does not change the outcome.
						right = ResultInt;
						left = other.ResultInt;
						if (((right.GetValueOrDefault() == left.GetValueOrDefault()) ? (right.HasValue == left.HasValue) : false) && ResultString == other.ResultString)
						{
							return Status == other.Status;
						}
					}
				}
				return false;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int hash = Status.GetHashCode();
			if (ServerName != null)
			{
				hash ^= ServerName.GetHashCode();
			}
			if (ServerPolicyVersion.HasValue)
			{
				// An int's hash is its own value, so a ServerPolicyVersion of 3 and a ResultInt of
				// 3 cancel out and hash as if both were null.
				hash ^= ServerPolicyVersion.GetHashCode();
			}
			if (ResultInt.HasValue)
			{
				hash ^= ResultInt.GetHashCode();
			}
			if (ResultString != null)
			{
				hash ^= ResultString.GetHashCode();
			}
			return hash;
		}
	}
}
