using System;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Specifies the render modes supported by an object (expressed as bit flags).
	/// </summary>
	[Flags]
	public enum SupportedRenderModes
	{
		/// <summary>No render modes.</summary>
		None = 0,

		/// <summary>The vector render mode.</summary>
		Vector = 1,

		/// <summary>The raster render mode.</summary>
		Raster = 2,

		/// <summary>The vector and raster render modes.</summary>
		VectorAndRaster = Vector | Raster,

		/// <summary>The hardware render mode.</summary>
		Hardware = 4,

		/// <summary>All render modes.</summary>
		All = Vector | Raster | Hardware,
	}
}
