using System;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.Matlab.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab
{
	/// <summary>
	/// Represents a Matlab category on a palette.
	/// </summary>
	public class MatlabProjectBasedPaletteCategory : MatlabPaletteCategory
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MatlabProjectBasedPaletteCategory"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="image">The image.</param>
		/// <param name="uniqueId">The unique id for this element.</param>
		/// <param name="paletteIdentifier">The palette identifier (i.e. Block Diagram Functions).</param>
		/// <param name="weight">The weight.</param>
		/// <param name="envoy">The envoy.</param>
		public MatlabProjectBasedPaletteCategory(String name, String image, String uniqueId, String paletteIdentifier, double weight, Envoy envoy) : 
            base(name, image, uniqueId, paletteIdentifier, weight, envoy)
		{
            // Loads the envoy during construction so the category already holds the script's items
            // when it is returned to the palette.
            LoadEnvoyAndPopulatePalette();
        }
    }
}
