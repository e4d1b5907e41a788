namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Represents the empty deployment artifact.
	/// </summary>
	public class EmptyDeployedPackage : IDeployedPackage
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="packageIdentity"> Runtime entity identity of this package </param>
		public EmptyDeployedPackage(IRuntimeEntityIdentity packageIdentity)
		{
			// The identity is stored as given; this package carries nothing else.
			DeployedPackageIdentity = packageIdentity;
		}

		/// <summary>
		/// Gets the runtime entity identity of this package.
		/// </summary>
		public IRuntimeEntityIdentity DeployedPackageIdentity { get; }
	}
}
