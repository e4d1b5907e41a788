namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Options for the size at which a nine grid definition file is rasterized.
	/// </summary>
	public enum NineGridRasterizationSize
	{
		/// <summary>
		/// Use a rasterization size defined in the <see cref="NineGridDefinitionFile"/>.
		/// </summary>
		FileDefined = 0,
		
		/// <summary>
		/// Rasterizes the nine grid definition file at the small size of 16.
		/// </summary>
		Small = 16,
		
		/// <summary>
		/// Rasterizes the nine grid definition file at the large size of 32.
		/// </summary>
		Large = 32
	}
}
