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
		/// <param name="isHardwareReadOnly">Indicates that the hardware will be read only.</param>
		/// <param name="hardwareDetection">Indicates that the hardware detection will be controlled.</param>
		public DeploymentOptions(bool isHardwareReadOnly, HardwareDetection hardwareDetection)
		{
			// The first parameter sets the alias read-only flag.
			IsHardwareAliasReadOnly = isHardwareReadOnly;
			HardwareDetection = hardwareDetection;
		}

		/// <summary>
		/// Gets a value indicating the hardware alias is read only.
		/// </summary>
		public bool IsHardwareAliasReadOnly { get; }

		/// <summary>
		/// Gets a value indicating the hardware detection is to be controlled.
		/// </summary>
		public HardwareDetection HardwareDetection { get; }
	}
}
