using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows
{
    /// <summary>
    /// Specifies location of <see cref="Rectangle"/> 
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public enum RectangleSide
    {
		/// <summary>
		/// None
		/// </summary>
        None,
		/// <summary>
		/// The RectangleSide is the top.
		/// </summary>
        Top,
		/// <summary>
		/// Left
		/// </summary>
        Left,
		/// <summary>
		/// The RectangleSide is the bottom.
		/// </summary>
        Bottom,
		/// <summary>
		/// Right
		/// </summary>
        Right
    }

    /// <summary>
    /// Specifies the relative position of a point to a rectangle
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")] 
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]  
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")][System.Flags]
    public enum RelativePositionOfPointToRectangle
    {
		/// <summary>
		/// None
		/// </summary>
        None = 0,
		/// <summary>
		/// Left
		/// </summary>
        Left = 0x01,
		/// <summary>
		/// Right
		/// </summary>
        Right = 0x02,
		/// <summary>
		/// Top
		/// </summary>
        Top = 0x04,
		/// <summary>
		/// Bottom
		/// </summary>
        Bottom = 0x08
    }
}
