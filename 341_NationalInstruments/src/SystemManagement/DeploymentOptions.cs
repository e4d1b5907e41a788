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
		/// <remarks>The older copy of this class named the first flag isHardwareReadOnly (IsHardwareAliasReadOnly), which
		/// nothing reads; the newer callers name it supportsOtherExpertTypes.</remarks>
		public DeploymentOptions(bool supportsOtherExpertTypes, HardwareDetection hardwareDetection)
		{
			SupportsOtherExpertTypes = supportsOtherExpertTypes;
			HardwareDetection = hardwareDetection;
		}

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
