// Written for the build: the image and geometry enumerations that this assembly and the analysis assembly name
// and no part declares. Only the members the callers use; the values cross the native boundary as int.
namespace NationalInstruments.Vision
{
    /// <summary>The type of the pixels of an image.</summary>
    public enum ImageType
    {
        U8 = 0,
        I16 = 1,
        F32 = 2,
        ComplexF32 = 3,
        Rgb32 = 4,
        Hsl32 = 5,
        Rgb64 = 6,
        U16 = 7,
    }

    /// <summary>The color space of a color value or a color operation.</summary>
    public enum ColorMode
    {
        RGB = 0,
        HSL = 1,
        HSV = 2,
        HSI = 3,
    }

    /// <summary>The unit of a calibrated image.</summary>
    public enum CalibrationUnit
    {
        Undefined = 0,
        Angstrom = 1,
        Micrometer = 2,
        Millimeter = 3,
        Centimeter = 4,
        Meter = 5,
        Kilometer = 6,
        Microinch = 7,
        Inch = 8,
        Foot = 9,
        NauticMile = 10,
        GroundMile = 11,
    }

    /// <summary>How a shape is drawn into an image.</summary>
    public enum DrawingMode
    {
        DrawValue = 0,
        PaintValue = 1,
    }

    /// <summary>The plane of a complex image.</summary>
    public enum ComplexPlane
    {
        Real = 0,
        Imaginary = 1,
        Magnitude = 2,
        Phase = 3,
    }

    /// <summary>How the image is scaled when a calibration corrects it.</summary>
    public enum ScalingMethod
    {
        None = 0,
        ScaleToPreserveArea = 1,
    }

    /// <summary>The orientation of the axes of a coordinate system.</summary>
    public enum AxisOrientation
    {
        Direct = 0,
        Indirect = 1,
        // The orientation that the points themselves give (the default of BuildCoordinateSystem).
        XAxisOrientation = 2,
    }

    /// <summary>The horizontal alignment of text drawn into an image.</summary>
    public enum HorizontalTextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }
}
