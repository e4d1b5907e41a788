namespace NationalInstruments.SystemManagement
{
	/// <summary>
	/// A class containing options for a deployment.
	/// </summary>
	public sealed class DeploymentOptions
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeploymentOptions"/> class.
		/// </summary>
		/// <param name="supportsOtherExpertTypes">Indicates that the hardware's deployment allows expert types other than
		/// its own (true for accessories, false for hardware, as SystemManagementServiceBuilder registers them).</param>
		/// <param name="hardwareDetection">Indicates that the hardware detection will be controlled.</param>
		/// <param name="isHardwareAliasReadOnly">Indicates that the hardware alias is read only (DiscoveryUtilities.IsHardwareAliasReadOnly
		/// reads it where the content sets no value of its own).</param>
		/// <remarks>The older copy of this class took the alias flag first (isHardwareReadOnly); the newer callers pass
		/// supportsOtherExpertTypes there and no alias flag.</remarks>
		public DeploymentOptions(bool supportsOtherExpertTypes, HardwareDetection hardwareDetection, bool isHardwareAliasReadOnly = false)
		{
			SupportsOtherExpertTypes = supportsOtherExpertTypes;
			HardwareDetection = hardwareDetection;
			IsHardwareAliasReadOnly = isHardwareAliasReadOnly;
		}

		/// <summary>
		/// Gets a value indicating the hardware alias is read only.
		/// </summary>
		public bool IsHardwareAliasReadOnly { get; }

		/// <summary>
		/// Gets a value indicating whether the deployment allows expert types other than the hardware's own.
		/// </summary>
		public bool SupportsOtherExpertTypes { get; }

		/// <summary>
		/// Gets a value indicating the hardware detection is to be controlled.
		/// </summary>
		public HardwareDetection HardwareDetection { get; }
	}
}
