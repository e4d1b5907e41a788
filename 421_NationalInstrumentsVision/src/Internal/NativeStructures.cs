// Written for the build: the native structures of the image library that this assembly and the analysis
// assembly exchange with it, and the conversion contracts that the Utilities helpers work through. The tree
// gives no native layout: each structure holds the fields of the managed type it converts, in their order.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Vision.Internal
{
    /// <summary>A native structure that is filled from a managed object.</summary>
    internal interface IConvertFromExternal<TExternal>
    {
        /// <summary>
        /// Fills this structure's fields from the managed object.
        /// Utilities.ConvertCollectionToArray calls it on array elements in place
        /// (result[i].ConvertFromExternal), which works because the elements are structs stored in
        /// the array.
        /// </summary>
        void ConvertFromExternal(TExternal external);
    }

    /// <summary>A native structure that is turned into a managed object.</summary>
    internal interface IConvertToExternal<TExternal>
    {
        /// <summary>
        /// Builds a new managed object from this structure's fields.
        /// </summary>
        TExternal ConvertToExternal();
    }

    /// <summary>A native structure that is turned into a managed object with the help of the call's input.</summary>
    internal interface IConvertToExternal<TExternal, TContext>
    {
        /// <summary>
        /// Like the one-argument form, but it also receives the input of the native call, for
        /// fields that cannot be rebuilt from the structure alone.
        /// </summary>
        TExternal ConvertToExternal(TContext context);
    }

    /// <summary>The status that some native calls return: 0 for a failure, whose code the library keeps.</summary>
    internal enum Errors
    {
        /// <summary>
        /// Failure is 0 so that Utilities.ThrowError(Errors) can cast to int and reuse the zero
        /// check, which then reads the error the library has pending.
        /// </summary>
        Failure = 0,
        Success = 1,
    }

    /// <summary>The kind of shape that a native drawing call draws.</summary>
    internal enum CVI_ShapeMode
    {
        Rectangle = 0,
        Oval = 1,
    }

    /// <summary>The kind of a native contour.</summary>
    internal enum CVI_ContourType
    {
        Point = 0,
        Line = 1,
        Rectangle = 2,
        Oval = 3,
        Closed = 4,
        Annulus = 5,
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_Point : IConvertFromExternal<PointContour>, IConvertToExternal<PointContour>
    {
        public int x;
        public int y;

        // Coordinates are truncated to integers.
        public void ConvertFromExternal(PointContour external)
        {
            // The casts truncate toward zero: X = 2.7 gives 2, and X = -2.7 gives -2. A coordinate
            // outside the int range gives an unspecified result in an unchecked context.
            x = (int)external.X;
            y = (int)external.Y;
        }

        public PointContour ConvertToExternal()
        {
            // The ints widen back to coordinates, so a round trip drops the fraction: (2.7, -2.7)
            // comes back as (2, -2).
            return new PointContour(x, y);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_PointFloat : IConvertFromExternal<PointContour>, IConvertToExternal<PointContour>
    {
        public float x;
        public float y;

        public void ConvertFromExternal(PointContour external)
        {
            // Narrowing to float rounds to the nearest float, so 0.1 is stored as about
            // 0.100000001490116.
            x = (float)external.X;
            y = (float)external.Y;
        }

        public PointContour ConvertToExternal()
        {
            return new PointContour(x, y);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_PointDouble : IConvertFromExternal<PointContour>, IConvertToExternal<PointContour>
    {
        public double x;
        public double y;

        public void ConvertFromExternal(PointContour external)
        {
            // The coordinates are copied as doubles, so a round trip through this structure keeps
            // them exactly.
            x = external.X;
            y = external.Y;
        }

        public PointContour ConvertToExternal()
        {
            return new PointContour(x, y);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_LineFloat : IConvertFromExternal<LineContour>, IConvertToExternal<LineContour>
    {
        public CVI_PointFloat start;
        public CVI_PointFloat end;

        public void ConvertFromExternal(LineContour external)
        {
            // Both ends go through CVI_PointFloat, so a line keeps only float precision.
            start.ConvertFromExternal(external.Start);
            end.ConvertFromExternal(external.End);
        }

        public LineContour ConvertToExternal()
        {
            return new LineContour(start.ConvertToExternal(), end.ConvertToExternal());
        }
    }

    /// <summary>An upright rectangle in integer pixels.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_Rectangle : IConvertFromExternal<RectangleContour>, IConvertToExternal<RectangleContour>
    {
        /// <summary>
        /// The field order (top, left, height, width) differs from the RectangleContour
        /// constructor's (left, top, width, height), and the return below reorders them. For Left
        /// 10, Top 20, Width 30, Height 40, the fields become top 20, left 10, height 40, width 30,
        /// and the return builds new RectangleContour(10, 20, 30, 40).
        /// </summary>
        public int top;
        public int left;
        public int height;
        public int width;

        public void ConvertFromExternal(RectangleContour external)
        {
            top = (int)external.Top;
            left = (int)external.Left;
            height = (int)external.Height;
            width = (int)external.Width;
        }

        public RectangleContour ConvertToExternal()
        {
            return new RectangleContour(left, top, width, height);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_Annulus : IConvertFromExternal<AnnulusContour>, IConvertToExternal<AnnulusContour>
    {
        /// <summary>
        /// Only the center and the two radii are integers and get truncated. The angles stay
        /// double.
        /// </summary>
        public CVI_Point center;
        public int innerRadius;
        public int outerRadius;
        public double startAngle;
        public double endAngle;

        public void ConvertFromExternal(AnnulusContour external)
        {
            center.ConvertFromExternal(external.Center);
            // Radii are truncated, so an inner radius of 5.9 becomes 5.
            innerRadius = (int)external.InnerRadius;
            outerRadius = (int)external.OuterRadius;
            startAngle = external.StartAngle;
            endAngle = external.EndAngle;
        }

        public AnnulusContour ConvertToExternal()
        {
            return new AnnulusContour(center.ConvertToExternal(), innerRadius, outerRadius, startAngle, endAngle);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_Range : IConvertFromExternal<Range>, IConvertToExternal<Range>
    {
        /// <summary>
        /// Bounds are truncated toward zero, so a range of 0.5 to 9.9 becomes 0 to 9.
        /// </summary>
        public int minValue;
        public int maxValue;

        public void ConvertFromExternal(Range external)
        {
            minValue = (int)external.Minimum;
            maxValue = (int)external.Maximum;
        }

        public Range ConvertToExternal()
        {
            return new Range(minValue, maxValue);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_RangeFloat : IConvertFromExternal<Range>, IConvertToExternal<Range>
    {
        /// <summary>
        /// Bounds are narrowed to float, so they keep about seven significant digits.
        /// </summary>
        public float minValue;
        public float maxValue;

        public void ConvertFromExternal(Range external)
        {
            minValue = (float)external.Minimum;
            maxValue = (float)external.Maximum;
        }

        public Range ConvertToExternal()
        {
            return new Range(minValue, maxValue);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_RangeDouble : IConvertFromExternal<Range>, IConvertToExternal<Range>
    {
        public double minValue;
        public double maxValue;

        public void ConvertFromExternal(Range external)
        {
            minValue = external.Minimum;
            maxValue = external.Maximum;
        }

        public Range ConvertToExternal()
        {
            return new Range(minValue, maxValue);
        }
    }

    /// <summary>Three color components of a color space.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_Color2
    {
        public double first;
        public double second;
        public double third;
    }

    /// <summary>A pixel of any image type: the members overlay one another.</summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct CVI_PixValue : IConvertFromExternal<PixelValue>
    {
        /// <summary>
        /// Every member except imaginary starts at offset 0, so writing one overwrites the others.
        /// The structure is 8 bytes: the float at offset 4 plus its 4 bytes.
        /// </summary>
        [FieldOffset(0)] public float grayscale;
        [FieldOffset(0)] public uint rgb;
        [FieldOffset(0)] public uint hsl;
        [FieldOffset(0)] public float real;
        [FieldOffset(4)] public float imaginary;

        public void ConvertFromExternal(PixelValue external)
        {
            // The pixel type decides which overlay member is written. Only that member holds a
            // meaningful value afterwards.
            switch (external.Type)
            {
                case ImageType.Rgb32:
                    rgb = external.Rgb32.Packed;
                    break;
                case ImageType.Hsl32:
                    // Alpha goes into bits 24–31, hue into 16–23, saturation into 8–15 and
                    // luminance into 0–7. Each of the last three is cast to byte, which keeps its
                    // low 8 bits. For alpha 0, hue 10, saturation 20 and luminance 30, the packed
                    // value is 0x000A141E.
                    hsl = ((uint)external.Hsl32.Alpha << 24) | ((uint)(byte)external.Hsl32.Hue << 16)
                        | ((uint)(byte)external.Hsl32.Saturation << 8) | (byte)external.Hsl32.Luminance;
                    break;
                case ImageType.ComplexF32:
                    real = external.Complex.Real;
                    imaginary = external.Complex.Imaginary;
                    break;
                default:
                    // Every other type, including U8, I16, F32, U16 and Rgb64, writes the
                    // grayscale float at offset 0 and leaves imaginary untouched.
                    grayscale = external.Grayscale;
                    break;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_CoordinateSystem : IConvertFromExternal<CoordinateSystem>, IConvertToExternal<CoordinateSystem>
    {
        /// <summary>
        /// The origin is stored with float precision and the angle is narrowed to float. The enum
        /// field marshals as its underlying int.
        /// </summary>
        public CVI_PointFloat origin;
        public float angle;
        public AxisOrientation axisOrientation;

        public void ConvertFromExternal(CoordinateSystem external)
        {
            origin.ConvertFromExternal(external.Origin);
            // The angle is narrowed here and widened back in ConvertToExternal, so 30.1 comes back
            // as about 30.1000003814697.
            angle = (float)external.Angle;
            axisOrientation = external.AxisOrientation;
        }

        public CoordinateSystem ConvertToExternal()
        {
            return new CoordinateSystem(origin.ConvertToExternal(), angle, axisOrientation);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_GridDescriptor : IConvertFromExternal<GridDescriptor>, IConvertToExternal<GridDescriptor>
    {
        /// <summary>
        /// The steps are narrowed to float, so the GridDescriptor that ConvertToExternal returns
        /// may not equal the original under GridDescriptor.Equals.
        /// </summary>
        public float xStep;
        public float yStep;
        public CalibrationUnit unit;

        public void ConvertFromExternal(GridDescriptor external)
        {
            xStep = (float)external.XStep;
            yStep = (float)external.YStep;
            unit = external.Unit;
        }

        public GridDescriptor ConvertToExternal()
        {
            return new GridDescriptor(xStep, yStep, unit);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_LearnCalibrationOptions : IConvertFromExternal<LearnCalibrationOptions>
    {
        /// <summary>
        /// Only the managed-to-native direction exists here: the options are passed into native
        /// calls and never read back.
        /// </summary>
        public CVI_CoordinateSystem axisInfo;

        public void ConvertFromExternal(LearnCalibrationOptions external)
        {
            axisInfo.ConvertFromExternal(external.AxisInfo);
        }
    }

    /// <summary>A native one-dimensional array: its elements and their count.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Array1D
    {
        /// <summary>
        /// Ptr addresses Size contiguous elements. When the array is built by
        /// Utilities.ConvertCollectionToArray1D, that memory comes from AllocCoTaskMem. The Array1D
        /// readers in Utilities read it without freeing it.
        /// </summary>
        public IntPtr Ptr;
        public int Size;
    }

    /// <summary>One contour of a native region of interest, as the library describes it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CVI_ContourInfo
    {
        public CVI_ContourType type;
        public int numPoints;
        public IntPtr points;
        public CVI_Annulus annulus;
    }
}
