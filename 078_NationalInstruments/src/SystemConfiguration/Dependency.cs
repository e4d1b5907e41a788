namespace NationalInstruments.SystemConfiguration
{
	/// <summary>
	/// Information about a single dependency between two software components. 
	/// </summary>
	public sealed class Dependency
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Dependency"/> class.
		/// </summary>
		/// <param name="depender">The dependent software component.</param>
		/// <param name="dependee">The software component depended upon. </param>
		public Dependency(SoftwareComponent depender, SoftwareComponent dependee)
		{
			// Both components are stored as given; null is not rejected.
			this.Dependee = dependee;
			this.Depender = depender;
		}

		/// <summary>
		/// The dependent software component.
		/// </summary>
		public SoftwareComponent Depender { get; private set; }

		/// <summary>
		/// The software component depended upon.
		/// </summary>
		public SoftwareComponent Dependee { get; private set; }
	}
}
