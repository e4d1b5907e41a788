namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A built package once a target has deployed it.
	/// </summary>
	public interface IDeployedPackage
	{
		/// <summary>
		/// Gets the runtime entity identity of the deployed package.
		/// </summary>
		IRuntimeEntityIdentity DeployedPackageIdentity { get; }
	}
}
