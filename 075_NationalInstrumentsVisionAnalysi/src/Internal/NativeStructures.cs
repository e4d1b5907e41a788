// Written for the build: the native structures that the analysis code exchanges with the native image library,
// declared from their uses. The tree gives no native layout: each structure holds the fields of the managed
// option or report it converts (in the order of its properties; flags as int, collections as a pointer and a
// count) and the fields the code reads by name; ConvertFromExternal and ConvertToExternal copy them.
using System;
using System.Runtime.InteropServices;
using NationalInstruments.Vision;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis.Internal
{
    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_AIMDPMGradeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.AimDpmGradeReport>
    {
        /// <summary>
        /// The seven measurements come first as floats, then ten grades. With Sequential layout the
        /// field order is the byte order, so inserting, removing or reordering a field shifts every
        /// later field the native side writes. There are more grades than measurements:
        /// cellModulationGrade, decodingGrade and overallGrade have no float beside them.
        /// </summary>
        public float minimumReflectance;
        public float fixedPatternDamage;
        public float gridNonUniformity;
        public float unusedErrorCorrection;
        public float axialNonUniformity;
        public float printGrowth;
        public float cellContrast;
        public NationalInstruments.Vision.Analysis.AimGrade minimumReflectanceGrade;
        public NationalInstruments.Vision.Analysis.AimGrade fixedPatternDamageGrade;
        public NationalInstruments.Vision.Analysis.AimGrade cellModulationGrade;
        public NationalInstruments.Vision.Analysis.AimGrade gridNonUniformityGrade;
        public NationalInstruments.Vision.Analysis.AimGrade unusedErrorCorrectionGrade;
        public NationalInstruments.Vision.Analysis.AimGrade axialNonUniformityGrade;
        public NationalInstruments.Vision.Analysis.AimGrade printGrowthGrade;
        public NationalInstruments.Vision.Analysis.AimGrade cellContrastGrade;
        public NationalInstruments.Vision.Analysis.AimGrade decodingGrade;
        public NationalInstruments.Vision.Analysis.AimGrade overallGrade;

        /// <summary>
        /// Builds a new report on each call and copies every measurement and grade across one for
        /// one. No pointer is followed, so the result depends only on the bytes of this struct, and
        /// two calls give two independent objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.AimDpmGradeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.AimDpmGradeReport result = new NationalInstruments.Vision.Analysis.AimDpmGradeReport();
            result.MinimumReflectance = minimumReflectance;
            result.FixedPatternDamage = fixedPatternDamage;
            result.GridNonUniformity = gridNonUniformity;
            result.UnusedErrorCorrection = unusedErrorCorrection;
            result.AxialNonUniformity = axialNonUniformity;
            result.PrintGrowth = printGrowth;
            result.CellContrast = cellContrast;
            result.MinimumReflectanceGrade = minimumReflectanceGrade;
            result.FixedPatternDamageGrade = fixedPatternDamageGrade;
            result.CellModulationGrade = cellModulationGrade;
            result.GridNonUniformityGrade = gridNonUniformityGrade;
            result.UnusedErrorCorrectionGrade = unusedErrorCorrectionGrade;
            result.AxialNonUniformityGrade = axialNonUniformityGrade;
            result.PrintGrowthGrade = printGrowthGrade;
            result.CellContrastGrade = cellContrastGrade;
            result.DecodingGrade = decodingGrade;
            result.OverallGrade = overallGrade;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_AIMGradeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.AimGradeReport>
    {
        /// <summary>
        /// Unlike the DPM grade report above, each double measurement here is followed directly by
        /// its grade, and decodingGrade and overallGrade close the struct. The two layouts are not
        /// interchangeable even where the names match, so each must keep its own field order.
        /// </summary>
        public double unusedErrorCorrection;
        public NationalInstruments.Vision.Analysis.AimGrade unusedErrorCorrectionGrade;
        public double axialNonuniformity;
        public NationalInstruments.Vision.Analysis.AimGrade axialNonuniformityGrade;
        public double printGrowth;
        public NationalInstruments.Vision.Analysis.AimGrade printGrowthGrade;
        public double symbolContrast;
        public NationalInstruments.Vision.Analysis.AimGrade symbolContrastGrade;
        public NationalInstruments.Vision.Analysis.AimGrade decodingGrade;
        public NationalInstruments.Vision.Analysis.AimGrade overallGrade;

        /// <summary>
        /// A plain field-for-field copy into a fresh AimGradeReport; the double measurements keep
        /// their full precision.
        /// </summary>
        public NationalInstruments.Vision.Analysis.AimGradeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.AimGradeReport result = new NationalInstruments.Vision.Analysis.AimGradeReport();
            result.UnusedErrorCorrection = unusedErrorCorrection;
            result.UnusedErrorCorrectionGrade = unusedErrorCorrectionGrade;
            result.AxialNonuniformity = axialNonuniformity;
            result.AxialNonuniformityGrade = axialNonuniformityGrade;
            result.PrintGrowth = printGrowth;
            result.PrintGrowthGrade = printGrowthGrade;
            result.SymbolContrast = symbolContrast;
            result.SymbolContrastGrade = symbolContrastGrade;
            result.DecodingGrade = decodingGrade;
            result.OverallGrade = overallGrade;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_AxisReport : IConvertToExternal<NationalInstruments.Vision.Analysis.AxisReport>
    {
        /// <summary>
        /// Both axes are CVI_LineFloat values stored inline, not pointers, so the struct's size is
        /// twice that of one line and no native memory is referenced from it.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_LineFloat mainAxis;
        public NationalInstruments.Vision.Internal.CVI_LineFloat secondaryAxis;

        /// <summary>
        /// Each axis is turned into a managed line by its own CVI_LineFloat.ConvertToExternal call,
        /// so the report holds new objects rather than views onto this struct.
        /// </summary>
        public NationalInstruments.Vision.Analysis.AxisReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.AxisReport result = new NationalInstruments.Vision.Analysis.AxisReport();
            result.MainAxis = mainAxis.ConvertToExternal();
            result.SecondaryAxis = secondaryAxis.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_Barcode2DInfo : IConvertToExternal<NationalInstruments.Vision.Analysis.Pdf417Report>
    {
        /// <summary>
        /// The dimensions and correction counts are unsigned ints. They are copied as they are into
        /// Pdf417Report without range checks.
        /// </summary>
        public uint columns;
        public uint rows;
        public uint erasuresCorrected;
        public uint errorsCorrected;
        /// <summary>
        /// The corners pointer and cornersCount form one pair: the count tells the helper how many
        /// CVI_PointFloat elements to read from the address. A count of 0 gives an empty Corners
        /// collection whatever the pointer holds.
        /// </summary>
        public IntPtr corners;
        public int cornersCount;
        /// <summary>
        /// With UnmanagedType.LPStr the marshaller treats the native field as a pointer to a
        /// null-terminated ANSI string and turns it into a managed string when the struct is
        /// marshalled back; a null pointer gives a null string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] public string stringData;
        /// <summary>
        /// A flag carried as an int because the native side has no bool; ConvertToExternal maps it
        /// to a bool.
        /// </summary>
        public int binary;

        /// <summary>
        /// Copies the scalar fields, then reads the corner points through the helper and adds them
        /// one by one to the Corners collection that the new report already exposes. A report with
        /// cornersCount 4 ends up with four corners, added in the order the helper yields them.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Pdf417Report ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.Pdf417Report result = new NationalInstruments.Vision.Analysis.Pdf417Report();
            result.Columns = columns;
            result.Rows = rows;
            result.ErasuresCorrected = erasuresCorrected;
            result.ErrorsCorrected = errorsCorrected;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            result.StringData = stringData;
            // Any nonzero value reads as true, so 1 and -1 both become true and only 0 becomes
            // false.
            result.Binary = binary != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_BarcodeInfo : IConvertToExternal<NationalInstruments.Vision.Analysis.BarcodeReport>
    {
        /// <summary>
        /// The barcode type enum, the confidence value and the decoded text. The text is marshalled
        /// as an ANSI string pointer, like the string in CVI_Barcode2DInfo.
        /// </summary>
        public NationalInstruments.Vision.Analysis.BarcodeTypes barcodeType;
        public double confidenceLevel;
        [MarshalAs(UnmanagedType.LPStr)] public string text;

        /// <summary>
        /// Copies the three fields into a new BarcodeReport; the text arrives as the managed string
        /// the marshaller already made.
        /// </summary>
        public NationalInstruments.Vision.Analysis.BarcodeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.BarcodeReport result = new NationalInstruments.Vision.Analysis.BarcodeReport();
            result.BarcodeType = barcodeType;
            result.ConfidenceLevel = confidenceLevel;
            result.Text = text;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_BCGOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.BcgOptions>
    {
        /// <summary>
        /// Options that travel only toward native code, so there is a ConvertFromExternal and no
        /// ConvertToExternal. The three doubles must stay in this order for the layout.
        /// </summary>
        public double gamma;
        public double contrast;
        public double brightness;

        /// <summary>
        /// Copies the three values as they are; no range is checked here.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.BcgOptions external)
        {
            gamma = external.Gamma;
            contrast = external.Contrast;
            brightness = external.Brightness;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_BestCircle2 : IConvertToExternal<NationalInstruments.Vision.Analysis.FitCircleReport, System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour>>
    {
        /// <summary>
        /// The fitted circle is held inline as a CVI_OvalContour and the used points as a pointer
        /// and count. The valid flag is an int, and the derived values (error, perimeter, area,
        /// radius, center) follow.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_OvalContour circle;
        public IntPtr pointsUsed;
        public int pointsUsedCount;
        public int valid;
        public double error;
        public double perimeter;
        public double area;
        public double radius;
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;

        /// <summary>
        /// Rebuilds the fit report: the oval and center go through their own converters, the used
        /// points are read through the pointer and count, and the valid flag becomes a bool. The
        /// signature takes a collection because the struct implements the two-type
        /// IConvertToExternal.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FitCircleReport ConvertToExternal(System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour> context)
        {
            NationalInstruments.Vision.Analysis.FitCircleReport result = new NationalInstruments.Vision.Analysis.FitCircleReport();
            result.Circle = circle.ConvertToExternal();
            // With pointsUsedCount 0 no point is read and PointsUsed stays empty; with a count of
            // 12, twelve CVI_PointFloat elements are read from pointsUsed.
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(pointsUsed, pointsUsedCount, false))
            {
                result.PointsUsed.Add(item);
            }
            result.Valid = valid != 0;
            result.Error = error;
            result.Perimeter = perimeter;
            result.Area = area;
            result.Radius = radius;
            result.Center = center.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_BestEllipse2 : IConvertToExternal<NationalInstruments.Vision.Analysis.FitEllipseReport, System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour>>
    {
        /// <summary>
        /// Same kind of fit result as CVI_BestCircle2 but without an oval: the ellipse is described
        /// by its two axes as inline lines and its center as an inline point.
        /// </summary>
        public IntPtr pointsUsed;
        public int pointsUsedCount;
        public int valid;
        public double error;
        public double perimeter;
        public double area;
        public NationalInstruments.Vision.Internal.CVI_LineFloat minorAxis;
        public NationalInstruments.Vision.Internal.CVI_LineFloat majorAxis;
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;

        /// <summary>
        /// Fills PointsUsed first, then copies the scalars and converts the minor axis, major axis
        /// and center with their own ConvertToExternal calls.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FitEllipseReport ConvertToExternal(System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour> context)
        {
            NationalInstruments.Vision.Analysis.FitEllipseReport result = new NationalInstruments.Vision.Analysis.FitEllipseReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(pointsUsed, pointsUsedCount, false))
            {
                result.PointsUsed.Add(item);
            }
            result.Valid = valid != 0;
            result.Error = error;
            result.Perimeter = perimeter;
            result.Area = area;
            result.MinorAxis = minorAxis.ConvertToExternal();
            result.MajorAxis = majorAxis.ConvertToExternal();
            result.Center = center.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_BestLine : IConvertToExternal<NationalInstruments.Vision.Analysis.FitLineReport, System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour>>
    {
        /// <summary>
        /// Unlike the circle and ellipse fits, error comes before valid here. The field order
        /// follows this layout, not theirs, so the structs must not be unified by copying one
        /// declaration.
        /// </summary>
        public IntPtr pointsUsed;
        public int pointsUsedCount;
        public double error;
        public int valid;
        public NationalInstruments.Vision.Analysis.Internal.CVI_LineEquation equation;
        public NationalInstruments.Vision.Internal.CVI_LineFloat lineSegment;

        /// <summary>
        /// Reads the used points, maps valid to a bool, and converts the inline equation and
        /// segment into new managed objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FitLineReport ConvertToExternal(System.Collections.ObjectModel.Collection<NationalInstruments.Vision.PointContour> context)
        {
            NationalInstruments.Vision.Analysis.FitLineReport result = new NationalInstruments.Vision.Analysis.FitLineReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(pointsUsed, pointsUsedCount, false))
            {
                result.PointsUsed.Add(item);
            }
            result.Error = error;
            result.Valid = valid != 0;
            result.Equation = equation.ConvertToExternal();
            result.LineSegment = lineSegment.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CalibrationLearnSetupInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.CalibrationLearnSetupInfo>
    {
        /// <summary>
        /// The only field is a CVI_CalibrationModelSetup stored by value, so this struct has the
        /// same bytes as that one.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_CalibrationModelSetup calibrationModelSetup;

        /// <summary>
        /// A null CalibrationModelSetup is skipped, so the nested fields keep whatever they held
        /// before: zeros on a freshly created struct.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CalibrationLearnSetupInfo external)
        {
            // The call runs on the field itself, not a copy, because a field of a struct is a
            // variable; the nested values therefore land inside this struct.
            if (external.CalibrationModelSetup != null)
            {
                calibrationModelSetup.ConvertFromExternal(external.CalibrationModelSetup);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CalibrationModelSetup : IConvertFromExternal<NationalInstruments.Vision.Analysis.CalibrationModelSetup>, IConvertToExternal<NationalInstruments.Vision.Analysis.CalibrationModelSetup>
    {
        /// <summary>
        /// The distortion model enum and the focal length, converted in both directions with the
        /// same two fields.
        /// </summary>
        public NationalInstruments.Vision.Analysis.DistortionModel distortionModel;
        public double focalLength;

        /// <summary>
        /// Copies both values in; nothing is validated here.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CalibrationModelSetup external)
        {
            distortionModel = external.DistortionModel;
            focalLength = external.FocalLength;
        }

        /// <summary>
        /// Builds a new setup from the two fields, so a round trip through ConvertFromExternal and
        /// back gives equal values.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CalibrationModelSetup ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CalibrationModelSetup result = new NationalInstruments.Vision.Analysis.CalibrationModelSetup();
            result.DistortionModel = distortionModel;
            result.FocalLength = focalLength;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CalibrationReferencePoints : IConvertFromExternal<NationalInstruments.Vision.Analysis.CalibrationReferencePoints>, IConvertToExternal<NationalInstruments.Vision.Analysis.CalibrationReferencePoints>
    {
        /// <summary>
        /// Two independent point arrays, each with its own count, followed by the unit and an
        /// inline image size. Nothing in this struct ties the two counts together; each side is
        /// read with its own count.
        /// </summary>
        public IntPtr pixelCoords;
        public int pixelCoordsCount;
        public IntPtr realCoords;
        public int realCoordsCount;
        public NationalInstruments.Vision.CalibrationUnit calibrationUnit;
        public NationalInstruments.Vision.Analysis.Internal.CVI_ImageSize imageSize;

        /// <summary>
        /// Fills the two arrays, the unit and the image size. A null collection leaves its pointer
        /// and count untouched, which on a fresh struct means IntPtr.Zero and 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CalibrationReferencePoints external)
        {
            if (external.PixelCoords != null)
            {
                // The helper copies the managed points into native memory as CVI_PointFloat
                // elements and returns the address, which this struct then carries to the native
                // call.
                pixelCoords = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.PixelCoords);
                // The count is read from the same collection right after the copy; if the
                // collection changed between the two lines, the pointer and count would disagree.
                pixelCoordsCount = external.PixelCoords.Count;
            }
            if (external.RealCoords != null)
            {
                realCoords = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.RealCoords);
                realCoordsCount = external.RealCoords.Count;
            }
            // The unit is an enum and is copied unconditionally, even when both point collections
            // are null.
            calibrationUnit = external.CalibrationUnit;
            // The image size is skipped when null, leaving xRes and yRes as they were.
            if (external.ImageSize != null)
            {
                imageSize.ConvertFromExternal(external.ImageSize);
            }
        }

        /// <summary>
        /// Reads both arrays back, each with its own count, into the collections the new object
        /// exposes, then copies the unit and converts the size. A struct with pixelCoordsCount 3
        /// and realCoordsCount 0 yields three pixel points and no real points.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CalibrationReferencePoints ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CalibrationReferencePoints result = new NationalInstruments.Vision.Analysis.CalibrationReferencePoints();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(pixelCoords, pixelCoordsCount, false))
            {
                result.PixelCoords.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(realCoords, realCoordsCount, false))
            {
                result.RealCoords.Add(item);
            }
            result.CalibrationUnit = calibrationUnit;
            // The image size always produces a new ImageSize object, even when both resolutions
            // are zero.
            result.ImageSize = imageSize.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CalibReflectanceStruct : IConvertFromExternal<NationalInstruments.Vision.Analysis.CalibReflectanceStruct>
    {
        /// <summary>
        /// Four doubles copied from the like-named properties; their order here is their native
        /// order.
        /// </summary>
        public double srtarget;
        public double mlcal;
        public double srcal;
        public double rcal;

        /// <summary>
        /// Copies all four values in the field order, with no checks.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CalibReflectanceStruct external)
        {
            srtarget = external.Srtarget;
            mlcal = external.Mlcal;
            srcal = external.Srcal;
            rcal = external.Rcal;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CameraParametersReport : IConvertToExternal<NationalInstruments.Vision.Analysis.CameraParametersReport>
    {
        /// <summary>
        /// The only field is the inline internal parameters, so this report has the same layout as
        /// CVI_InternalParameters.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_InternalParameters internalParameters;

        /// <summary>
        /// Delegates the whole conversion to CVI_InternalParameters, which also converts the
        /// optical center.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CameraParametersReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CameraParametersReport result = new NationalInstruments.Vision.Analysis.CameraParametersReport();
            result.InternalParameters = internalParameters.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CannyOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.CannyOptions>
    {
        /// <summary>
        /// An int window size, an inline double range for the thresholds and a double sigma. The
        /// range sits between the two scalars, so its bytes separate them in the layout.
        /// </summary>
        public int windowSize;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble thresholdRange;
        public double sigma;

        /// <summary>
        /// Copies the window size and sigma; the threshold range is converted only when it is not
        /// null, otherwise its fields keep their earlier values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CannyOptions external)
        {
            windowSize = external.WindowSize;
            if (external.ThresholdRange != null)
            {
                thresholdRange.ConvertFromExternal(external.ThresholdRange);
            }
            sigma = external.Sigma;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CircleDescriptor : IConvertFromExternal<NationalInstruments.Vision.Analysis.CircleDescriptor>
    {
        /// <summary>
        /// A single inline radius range.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble radiusRange;

        /// <summary>
        /// With a null RadiusRange the range fields stay as they were, zeros on a new struct.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CircleDescriptor external)
        {
            if (external.RadiusRange != null)
            {
                radiusRange.ConvertFromExternal(external.RadiusRange);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CircleMatch : IConvertToExternal<NationalInstruments.Vision.Analysis.CircleMatch>
    {
        /// <summary>
        /// The match is described twice: by the bounding oval and by its radius and center, both
        /// held inline.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_OvalContour circle;
        public double score;
        public double radius;
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;

        /// <summary>
        /// Converts the oval and center into new objects and copies the score and radius.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CircleMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CircleMatch result = new NationalInstruments.Vision.Analysis.CircleMatch();
            result.Circle = circle.ConvertToExternal();
            result.Score = score;
            result.Radius = radius;
            result.Center = center.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CircleReport : IConvertToExternal<NationalInstruments.Vision.Analysis.CircleReport>
    {
        /// <summary>
        /// Area and radius are ints here, unlike the double radius in CVI_CircleMatch;
        /// ConvertToExternal hands these int values to the report as they are.
        /// </summary>
        public int area;
        public int radius;
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;

        /// <summary>
        /// Copies area and radius and converts the inline center into a new point.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CircleReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CircleReport result = new NationalInstruments.Vision.Analysis.CircleReport();
            result.Area = area;
            result.Radius = radius;
            result.Center = center.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CircularEdgeFitOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.CircularEdgeFitOptions>
    {
        /// <summary>
        /// The process type enum, an unsigned maximum radius in pixels and a double step size.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RakeProcessType processType;
        public uint maxPixelRadius;
        public double stepSize;

        /// <summary>
        /// Copies the three values in field order; the uint radius goes across without conversion.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CircularEdgeFitOptions external)
        {
            processType = external.ProcessType;
            maxPixelRadius = external.MaxPixelRadius;
            stepSize = external.StepSize;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClampMaxReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ClampMaxReport>
    {
        /// <summary>
        /// Two nested structs held by value, followed by an int flag.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_ClampResults clampResults;
        public NationalInstruments.Vision.Analysis.Internal.CVI_ClampPoints clampPoints;
        public int calibrationValid;

        /// <summary>
        /// Converts the nested results and points through their own ConvertToExternal methods and
        /// maps calibrationValid to a bool; 0 gives false, any other value true.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClampMaxReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClampMaxReport result = new NationalInstruments.Vision.Analysis.ClampMaxReport();
            result.ClampResults = clampResults.ConvertToExternal();
            result.ClampPoints = clampPoints.ConvertToExternal();
            result.CalibrationValid = calibrationValid != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClampOverlaySettings : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClampOverlaySettings>
    {
        /// <summary>
        /// Four Rgb32Value colors held inline, four show flags as ints, and the overlay group name
        /// as an ANSI string pointer.
        /// </summary>
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value clampLocationsColor;
        public NationalInstruments.Vision.Rgb32Value curvesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showCurves;
        public int showClampLocations;
        public int showSearchArea;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;

        /// <summary>
        /// Copies each color by value, maps each bool to 1 or 0, and hands the group name to the
        /// marshaller.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClampOverlaySettings external)
        {
            resultColor = external.ResultColor;
            clampLocationsColor = external.ClampLocationsColor;
            curvesColor = external.CurvesColor;
            searchAreaColor = external.SearchAreaColor;
            // true becomes 1 and false becomes 0, so the native side only ever sees those two
            // values from this path.
            showResult = external.ShowResult ? 1 : 0;
            showCurves = external.ShowCurves ? 1 : 0;
            showClampLocations = external.ShowClampLocations ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            // The marshaller makes the native ANSI copy of this string when the struct is
            // marshalled; a null name is passed as a null pointer.
            overlayGroupName = external.OverlayGroupName;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClampSettings : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClampSettings>
    {
        /// <summary>
        /// An inline pair of edge polarities followed by the angle range.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgePolarityClamp edgePolarity;
        public double angleRange;

        /// <summary>
        /// The polarity pair is converted only when present; the angle range is copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClampSettings external)
        {
            if (external.EdgePolarity != null)
            {
                edgePolarity.ConvertFromExternal(external.EdgePolarity);
            }
            angleRange = external.AngleRange;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClassifyCurvatureReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ClassifyCurvatureReport>
    {
        /// <summary>
        /// An array of CVI_ClassifiedCurve elements, each of which carries its own pointer to curve
        /// points.
        /// </summary>
        public IntPtr curves;
        public int curvesCount;

        /// <summary>
        /// Asks the helper to turn curvesCount native elements into ClassifiedCurve objects and
        /// adds each one to Curves in the order yielded; with a count of 0 nothing is read.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClassifyCurvatureReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClassifyCurvatureReport result = new NationalInstruments.Vision.Analysis.ClassifyCurvatureReport();
            foreach (NationalInstruments.Vision.Analysis.ClassifiedCurve item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.ClassifiedCurve, NationalInstruments.Vision.Analysis.Internal.CVI_ClassifiedCurve>(curves, curvesCount, false))
            {
                result.Curves.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClassifyDistancesReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ClassifyDistancesReport>
    {
        /// <summary>
        /// An array of CVI_ClassifiedDisparity elements and their count.
        /// </summary>
        public IntPtr classifiedDistances;
        public int classifiedDistancesCount;

        /// <summary>
        /// Reads classifiedDistancesCount elements through the helper and adds each result to
        /// ClassifiedDistances.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClassifyDistancesReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClassifyDistancesReport result = new NationalInstruments.Vision.Analysis.ClassifyDistancesReport();
            foreach (NationalInstruments.Vision.Analysis.ClassifiedDisparity item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.ClassifiedDisparity, NationalInstruments.Vision.Analysis.Internal.CVI_ClassifiedDisparity>(classifiedDistances, classifiedDistancesCount, false))
            {
                result.ClassifiedDistances.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ColorHistogramReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ColorHistogramReport>
    {
        /// <summary>
        /// Three CVI_HistogramReport values stored inline one after another, each with its own
        /// histogram pointer and count.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_HistogramReport plane1;
        public NationalInstruments.Vision.Analysis.Internal.CVI_HistogramReport plane2;
        public NationalInstruments.Vision.Analysis.Internal.CVI_HistogramReport plane3;

        /// <summary>
        /// Each plane is converted by CVI_HistogramReport.ConvertToExternal, so every plane's
        /// counts are read from its own pointer.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ColorHistogramReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ColorHistogramReport result = new NationalInstruments.Vision.Analysis.ColorHistogramReport();
            result.Plane1 = plane1.ConvertToExternal();
            result.Plane2 = plane2.ConvertToExternal();
            result.Plane3 = plane3.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ColorInformation : IConvertFromExternal<NationalInstruments.Vision.Analysis.ColorInformation>, IConvertToExternal<NationalInstruments.Vision.Analysis.ColorInformation>
    {
        /// <summary>
        /// A native array of doubles with its count, followed by an int saturation.
        /// ConvertFromExternal fills the pointer; Dispose releases it.
        /// </summary>
        public IntPtr information;
        public int informationCount;
        public int saturation;

        /// <summary>
        /// A null Information collection leaves the pointer and count untouched, so on a fresh
        /// struct the native side gets IntPtr.Zero and 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ColorInformation external)
        {
            if (external.Information != null)
            {
                // The collection is first copied into a List and then into a plain double array,
                // because the helper takes an array; the helper then puts the values into native
                // memory and returns the address.
                information = Utilities.ConvertArrayToIntPtr(new System.Collections.Generic.List<double>(external.Information).ToArray());
                // The count comes from the managed collection, so a collection of 5 values gives
                // informationCount 5.
                informationCount = external.Information.Count;
            }
            saturation = external.Saturation;
        }

        /// <summary>
        /// Reads informationCount doubles from the pointer into the Information collection of a new
        /// object and copies saturation.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ColorInformation ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ColorInformation result = new NationalInstruments.Vision.Analysis.ColorInformation();
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(information, informationCount, false))
            {
                result.Information.Add(item);
            }
            result.Saturation = saturation;
            return result;
        }

        /// <summary>
        /// Frees the array that ConvertFromExternal placed in information, using FreeCoTaskMem.
        /// Setting the field to IntPtr.Zero afterward turns a second call on the same variable into
        /// a no-op. Because the struct is a value type, a copy made before Dispose still holds the
        /// old address.
        /// </summary>
        public void Dispose()
        {
            if (information != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(information);
                information = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ColorOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ColorClassifierOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.ColorClassifierOptions>
    {
        /// <summary>
        /// A luminance flag as an int and the classifier resolution enum.
        /// </summary>
        public int useLuminance;
        public NationalInstruments.Vision.Analysis.ColorClassifierResolution colorClassifierResolution;

        /// <summary>
        /// Maps UseLuminance to 1 or 0 and copies the resolution.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ColorClassifierOptions external)
        {
            useLuminance = external.UseLuminance ? 1 : 0;
            colorClassifierResolution = external.ColorClassifierResolution;
        }

        /// <summary>
        /// Reverses the mapping: any nonzero useLuminance reads as true.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ColorClassifierOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ColorClassifierOptions result = new NationalInstruments.Vision.Analysis.ColorClassifierOptions();
            result.UseLuminance = useLuminance != 0;
            result.ColorClassifierResolution = colorClassifierResolution;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ComputeCurvatureReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ComputeCurvatureReport>
    {
        /// <summary>
        /// Two independent double arrays, each with its own count, for the pixel and real curvature
        /// values.
        /// </summary>
        public IntPtr curvaturePixel;
        public int curvaturePixelCount;
        public IntPtr curvatureReal;
        public int curvatureRealCount;

        /// <summary>
        /// Reads curvaturePixelCount values into CurvaturePixel, then curvatureRealCount values
        /// into CurvatureReal; the two counts may differ, and either may be 0.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ComputeCurvatureReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ComputeCurvatureReport result = new NationalInstruments.Vision.Analysis.ComputeCurvatureReport();
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(curvaturePixel, curvaturePixelCount, false))
            {
                result.CurvaturePixel.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(curvatureReal, curvatureRealCount, false))
            {
                result.CurvatureReal.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ComputeDistanceReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ComputeDistanceReport>
    {
        /// <summary>
        /// Two arrays of CVI_Disparity elements, each with its own count.
        /// </summary>
        public IntPtr distances;
        public int distancesCount;
        public IntPtr distancesReal;
        public int distancesRealCount;

        /// <summary>
        /// Both arrays go through the same element converter into separate collections of the new
        /// report, first Distances and then DistancesReal.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ComputeDistanceReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ComputeDistanceReport result = new NationalInstruments.Vision.Analysis.ComputeDistanceReport();
            foreach (NationalInstruments.Vision.Analysis.Disparity item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.Disparity, NationalInstruments.Vision.Analysis.Internal.CVI_Disparity>(distances, distancesCount, false))
            {
                result.Distances.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.Disparity item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.Disparity, NationalInstruments.Vision.Analysis.Internal.CVI_Disparity>(distancesReal, distancesRealCount, false))
            {
                result.DistancesReal.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ConcentricEdgeFitOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ConcentricEdgeFitOptions>
    {
        /// <summary>
        /// The same three fields as CVI_CircularEdgeFitOptions, kept as a separate type so each
        /// options class has its own native struct.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RakeProcessType processType;
        public uint maxPixelRadius;
        public double stepSize;

        /// <summary>
        /// Copies process type, radius and step size in field order.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ConcentricEdgeFitOptions external)
        {
            processType = external.ProcessType;
            maxPixelRadius = external.MaxPixelRadius;
            stepSize = external.StepSize;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ConcentricRakeReport2 : IConvertToExternal<NationalInstruments.Vision.Analysis.ConcentricRakeReport>
    {
        /// <summary>
        /// Three pointer-and-count pairs: the search arcs, then the last edges, then the first
        /// edges.
        /// </summary>
        public IntPtr searchArcs;
        public int searchArcsCount;
        public IntPtr lastEdges;
        public int lastEdgesCount;
        public IntPtr firstEdges;
        public int firstEdgesCount;

        /// <summary>
        /// Fills SearchArcs, LastEdges and FirstEdges in turn, each read with its own count, so an
        /// empty array on one side leaves only that collection empty.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ConcentricRakeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ConcentricRakeReport result = new NationalInstruments.Vision.Analysis.ConcentricRakeReport();
            foreach (NationalInstruments.Vision.Analysis.SearchArcInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.SearchArcInfo, NationalInstruments.Vision.Analysis.Internal.CVI_SearchArcInfo>(searchArcs, searchArcsCount, false))
            {
                result.SearchArcs.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(lastEdges, lastEdgesCount, false))
            {
                result.LastEdges.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(firstEdges, firstEdgesCount, false))
            {
                result.FirstEdges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ConnectionConstraint : IConvertFromExternal<NationalInstruments.Vision.Analysis.ConnectionConstraint>
    {
        /// <summary>
        /// A constraint type enum and an inline double range.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ConnectionConstraintType constraintType;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble range;

        /// <summary>
        /// Copies the type; the range is converted only when it is not null.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ConnectionConstraint external)
        {
            constraintType = external.ConstraintType;
            if (external.Range != null)
            {
                range.ConvertFromExternal(external.Range);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourFitLineReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ContourFitLineReport>
    {
        /// <summary>
        /// The segment comes before the equation in this layout, the reverse of CVI_BestLine, where
        /// the equation comes first.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_LineFloat lineSegment;
        public NationalInstruments.Vision.Analysis.Internal.CVI_LineEquation equation;

        /// <summary>
        /// Assigns to the report's lineSegment and equation members as they are named, each with a
        /// newly converted object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ContourFitLineReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ContourFitLineReport result = new NationalInstruments.Vision.Analysis.ContourFitLineReport();
            result.lineSegment = lineSegment.ConvertToExternal();
            result.equation = equation.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourFitPolynomialReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ContourFitPolynomialReport>
    {
        /// <summary>
        /// Two arrays: the fitted points and the polynomial coefficients. The coefficient count
        /// does not depend on the point count.
        /// </summary>
        public IntPtr points;
        public int pointsCount;
        public IntPtr polynomialCoefficients;
        public int polynomialCoefficientsCount;

        /// <summary>
        /// Reads the points as CVI_PointFloat elements and the coefficients as plain doubles; each
        /// loop stops at its own count.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ContourFitPolynomialReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ContourFitPolynomialReport result = new NationalInstruments.Vision.Analysis.ContourFitPolynomialReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(points, pointsCount, false))
            {
                result.Points.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(polynomialCoefficients, polynomialCoefficientsCount, false))
            {
                result.PolynomialCoefficients.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourFitSplineReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ContourFitSplineReport>
    {
        /// <summary>
        /// Only the spline points, as a pointer and count.
        /// </summary>
        public IntPtr points;
        public int pointsCount;

        /// <summary>
        /// Reads pointsCount points into the new report's Points collection.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ContourFitSplineReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ContourFitSplineReport result = new NationalInstruments.Vision.Analysis.ContourFitSplineReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(points, pointsCount, false))
            {
                result.Points.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourInfoReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ContourInfoReport>
    {
        /// <summary>
        /// Four pointer-and-count pairs (contour points, source points, pixel curvature, real
        /// curvature) followed by two lengths and a flag.
        /// </summary>
        public IntPtr contourPoints;
        public int contourPointsCount;
        public IntPtr sourcePoints;
        public int sourcePointsCount;
        public IntPtr curvaturePixel;
        public int curvaturePixelCount;
        public IntPtr curvatureReal;
        public int curvatureRealCount;
        public double length;
        public double lengthReal;
        public int hasEquation;

        /// <summary>
        /// Reads each of the four arrays, in field order, into its matching collection.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ContourInfoReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ContourInfoReport result = new NationalInstruments.Vision.Analysis.ContourInfoReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(contourPoints, contourPointsCount, false))
            {
                result.ContourPoints.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(sourcePoints, sourcePointsCount, false))
            {
                result.SourcePoints.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(curvaturePixel, curvaturePixelCount, false))
            {
                result.CurvaturePixel.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(curvatureReal, curvatureRealCount, false))
            {
                result.CurvatureReal.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourMatchMode : IConvertFromExternal<NationalInstruments.Vision.Analysis.ContourMatchMode>
    {
        /// <summary>
        /// Three flags as ints, in the order rotation, scale, occlusion.
        /// </summary>
        public int rotation;
        public int scale;
        public int occlusion;

        /// <summary>
        /// Each bool becomes 1 or 0, so a mode with only Scale set gives 0, 1, 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ContourMatchMode external)
        {
            rotation = external.Rotation ? 1 : 0;
            scale = external.Scale ? 1 : 0;
            occlusion = external.Occlusion ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourOverlaySettings : IConvertFromExternal<NationalInstruments.Vision.Analysis.ContourOverlaySettings>
    {
        /// <summary>
        /// An int overlay flag, an inline color, an unsigned width and an int flag for keeping the
        /// width.
        /// </summary>
        public int overlay;
        public NationalInstruments.Vision.Rgb32Value color;
        public uint width;
        public int maintainWidth;

        /// <summary>
        /// Maps both bools to 1 or 0 and copies the color and width.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ContourOverlaySettings external)
        {
            overlay = external.Overlay ? 1 : 0;
            color = external.Color;
            width = external.Width;
            maintainWidth = external.MaintainWidth ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CooccurrenceOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.CooccurrenceOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.CooccurrenceOptions>
    {
        /// <summary>
        /// The level and an inline displacement vector.
        /// </summary>
        public int level;
        public NationalInstruments.Vision.Analysis.Internal.CVI_DisplacementVector displacement;

        /// <summary>
        /// A null displacement leaves x and y as they were; the level is copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CooccurrenceOptions external)
        {
            level = external.Level;
            if (external.Displacement != null)
            {
                displacement.ConvertFromExternal(external.Displacement);
            }
        }

        /// <summary>
        /// Converts the displacement into a new DisplacementVector even when both components are 0.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CooccurrenceOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CooccurrenceOptions result = new NationalInstruments.Vision.Analysis.CooccurrenceOptions();
            result.Level = level;
            result.Displacement = displacement.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_Curve : IConvertToExternal<NationalInstruments.Vision.Analysis.CurveReport>
    {
        /// <summary>
        /// Three edge strengths and the length come first, then the closed flag and the point
        /// array.
        /// </summary>
        public double averageEdgeStrength;
        public double maximumEdgeStrength;
        public double minimumEdgeStrength;
        public double curveLength;
        public int closed;
        public IntPtr points;
        public int pointsCount;

        /// <summary>
        /// Copies the scalars, maps closed to a bool, then reads pointsCount points into Points.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CurveReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CurveReport result = new NationalInstruments.Vision.Analysis.CurveReport();
            result.AverageEdgeStrength = averageEdgeStrength;
            result.MaximumEdgeStrength = maximumEdgeStrength;
            result.MinimumEdgeStrength = minimumEdgeStrength;
            result.CurveLength = curveLength;
            result.Closed = closed != 0;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(points, pointsCount, false))
            {
                result.Points.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CurveOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.CurveOptions>
    {
        /// <summary>
        /// Unlike CVI_CurveParameters, this carries an onlyClosed flag and separate column and row
        /// step sizes.
        /// </summary>
        public int subpixelAccuracy;
        public int onlyClosed;
        public int maximumEndPointGap;
        public int columnStepSize;
        public int rowStepSize;
        public int minimumLength;
        public NationalInstruments.Vision.Analysis.EdgeFilterSize filterSize;
        public int threshold;
        public NationalInstruments.Vision.Analysis.ExtractionMode extractionMode;

        /// <summary>
        /// Maps the two bools to 1 or 0 and copies the remaining values as they are.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CurveOptions external)
        {
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            onlyClosed = external.OnlyClosed ? 1 : 0;
            maximumEndPointGap = external.MaximumEndPointGap;
            columnStepSize = external.ColumnStepSize;
            rowStepSize = external.RowStepSize;
            minimumLength = external.MinimumLength;
            filterSize = external.FilterSize;
            threshold = external.Threshold;
            extractionMode = external.ExtractionMode;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_CurveParameters : IConvertFromExternal<NationalInstruments.Vision.Analysis.CurveParameters>
    {
        /// <summary>
        /// The same settings as CVI_CurveOptions but with a single searchStepSize and no onlyClosed
        /// flag, so the layouts differ after maximumEndPointGap.
        /// </summary>
        public int subpixelAccuracy;
        public int maximumEndPointGap;
        public int searchStepSize;
        public int minimumLength;
        public NationalInstruments.Vision.Analysis.EdgeFilterSize filterSize;
        public int threshold;
        public NationalInstruments.Vision.Analysis.ExtractionMode extractionMode;

        /// <summary>
        /// Field-for-field copy; only SubpixelAccuracy needs the bool-to-int mapping.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.CurveParameters external)
        {
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            maximumEndPointGap = external.MaximumEndPointGap;
            searchStepSize = external.SearchStepSize;
            minimumLength = external.MinimumLength;
            filterSize = external.FilterSize;
            threshold = external.Threshold;
            extractionMode = external.ExtractionMode;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DataMatrixAdvancedOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DataMatrixAdvancedOptions>
    {
        /// <summary>
        /// A pair of which advanced setting to use and its value, type first.
        /// </summary>
        public NationalInstruments.Vision.Analysis.DataMatrixAdvancedProcessing type;
        public double value;

        /// <summary>
        /// Copies the type and value unchanged.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DataMatrixAdvancedOptions external)
        {
            type = external.Type;
            value = external.Value;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DataMatrixDescriptionOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DataMatrixDescriptionOptions>
    {
        /// <summary>
        /// Enums, the rectangle flag, the unsigned grid size and the aspect ratio.
        /// </summary>
        public NationalInstruments.Vision.Analysis.DataMatrixMirrorMode mirrorMode;
        public double minimumBorderIntegrity;
        public NationalInstruments.Vision.Analysis.DataMatrixCellFillMode cellFill;
        public NationalInstruments.Vision.Analysis.DataMatrixPolarity polarity;
        public NationalInstruments.Vision.Analysis.DataMatrixEcc ecc;
        public int rectangle;
        public uint columns;
        public uint rows;
        public double aspectRatio;

        /// <summary>
        /// Maps Rectangle to 1 or 0 and copies the rest as they are.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DataMatrixDescriptionOptions external)
        {
            mirrorMode = external.MirrorMode;
            minimumBorderIntegrity = external.MinimumBorderIntegrity;
            cellFill = external.CellFill;
            polarity = external.Polarity;
            ecc = external.Ecc;
            rectangle = external.Rectangle ? 1 : 0;
            columns = external.Columns;
            rows = external.Rows;
            aspectRatio = external.AspectRatio;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DataMatrixReport : IConvertToExternal<NationalInstruments.Vision.Analysis.DataMatrixReport>
    {
        /// <summary>
        /// Reports the decoding settings used, the symbol's description, correction counts,
        /// corners, decoded string and two flags. Every field must keep this order because the
        /// struct is read as a whole.
        /// </summary>
        public uint iterations;
        public NationalInstruments.Vision.Analysis.DataMatrixCellFilterMode cellFilterMode;
        public NationalInstruments.Vision.Analysis.DataMatrixCellSampleSize cellSampleSize;
        public NationalInstruments.Vision.Analysis.DataMatrixDemodulationMode demodulationMode;
        public uint minimumEdgeStrength;
        public int mirrored;
        public double borderIntegrity;
        public NationalInstruments.Vision.Analysis.DataMatrixCellFillMode cellFill;
        public NationalInstruments.Vision.Analysis.DataMatrixPolarity polarity;
        public NationalInstruments.Vision.Analysis.DataMatrixEcc ecc;
        public uint columns;
        public uint rows;
        public double aspectRatio;
        public uint erasuresCorrected;
        public uint errorsCorrected;
        public IntPtr corners;
        public int cornersCount;
        [MarshalAs(UnmanagedType.LPStr)] public string stringData;
        public int binary;
        public int found;

        /// <summary>
        /// Copies the scalar fields in order, reads cornersCount corners, and maps mirrored, binary
        /// and found from int to bool.
        /// </summary>
        public NationalInstruments.Vision.Analysis.DataMatrixReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.DataMatrixReport result = new NationalInstruments.Vision.Analysis.DataMatrixReport();
            result.Iterations = iterations;
            result.CellFilterMode = cellFilterMode;
            result.CellSampleSize = cellSampleSize;
            result.DemodulationMode = demodulationMode;
            result.MinimumEdgeStrength = minimumEdgeStrength;
            result.Mirrored = mirrored != 0;
            result.BorderIntegrity = borderIntegrity;
            result.CellFill = cellFill;
            result.Polarity = polarity;
            result.Ecc = ecc;
            result.Columns = columns;
            result.Rows = rows;
            result.AspectRatio = aspectRatio;
            result.ErasuresCorrected = erasuresCorrected;
            result.ErrorsCorrected = errorsCorrected;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            result.StringData = stringData;
            result.Binary = binary != 0;
            // found is mapped like the other flags: nonzero means true.
            result.Found = found != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DataMatrixSearchOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DataMatrixSearchOptions>
    {
        /// <summary>
        /// Search settings as unsigned values and enums, with skipLocation as an int flag.
        /// </summary>
        public uint initialSearchVectorWidth;
        public uint maximumIterations;
        public uint skewDegreesAllowed;
        public NationalInstruments.Vision.Analysis.DataMatrixCellFilterMode cellFilterMode;
        public NationalInstruments.Vision.Analysis.DataMatrixCellSampleSize cellSampleSize;
        public NationalInstruments.Vision.Analysis.DataMatrixDemodulationMode demodulationMode;
        public uint edgeThreshold;
        public int skipLocation;
        public NationalInstruments.Vision.Analysis.DataMatrixRotationMode rotationMode;

        /// <summary>
        /// Only SkipLocation needs the bool-to-int mapping; the other values are copied as they
        /// are.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DataMatrixSearchOptions external)
        {
            initialSearchVectorWidth = external.InitialSearchVectorWidth;
            maximumIterations = external.MaximumIterations;
            skewDegreesAllowed = external.SkewDegreesAllowed;
            cellFilterMode = external.CellFilterMode;
            cellSampleSize = external.CellSampleSize;
            demodulationMode = external.DemodulationMode;
            edgeThreshold = external.EdgeThreshold;
            skipLocation = external.SkipLocation ? 1 : 0;
            rotationMode = external.RotationMode;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DataMatrixSizeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DataMatrixSizeOptions>
    {
        /// <summary>
        /// Three unsigned sizes, quiet zone width first and then maximum before minimum.
        /// </summary>
        public uint quietZoneWidth;
        public uint maximumSize;
        public uint minimumSize;

        /// <summary>
        /// Copies the three sizes without checking that the minimum is at most the maximum.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DataMatrixSizeOptions external)
        {
            quietZoneWidth = external.QuietZoneWidth;
            maximumSize = external.MaximumSize;
            minimumSize = external.MinimumSize;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DetectExtremesOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DetectPeaksOrValleysOptions>
    {
        /// <summary>
        /// An int width and a double threshold for the DetectPeaksOrValleysOptions class.
        /// </summary>
        public int width;
        public double threshold;

        /// <summary>
        /// Copies both values as they are.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DetectPeaksOrValleysOptions external)
        {
            width = external.Width;
            threshold = external.Threshold;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DisplacementVector : IConvertFromExternal<NationalInstruments.Vision.Analysis.DisplacementVector>, IConvertToExternal<NationalInstruments.Vision.Analysis.DisplacementVector>
    {
        /// <summary>
        /// Two int components.
        /// </summary>
        public int x;
        public int y;

        /// <summary>
        /// Copies X and Y in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DisplacementVector external)
        {
            x = external.X;
            y = external.Y;
        }

        /// <summary>
        /// Creates a new vector from the two ints.
        /// </summary>
        public NationalInstruments.Vision.Analysis.DisplacementVector ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.DisplacementVector result = new NationalInstruments.Vision.Analysis.DisplacementVector();
            result.X = x;
            result.Y = y;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_DrawTextOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.DrawTextOptions>
    {
        /// <summary>
        /// Color and alignment enums, an inline decoration, the font size and the font name as an
        /// ANSI string pointer.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FontColor color;
        public NationalInstruments.Vision.HorizontalTextAlignment alignment;
        public NationalInstruments.Vision.Analysis.Internal.CVI_TextDecoration textDecoration;
        public int fontSize;
        [MarshalAs(UnmanagedType.LPStr)] public string fontName;

        /// <summary>
        /// Converts the decoration only when it is not null and leaves the font name to the
        /// marshaller.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.DrawTextOptions external)
        {
            color = external.Color;
            alignment = external.Alignment;
            if (external.TextDecoration != null)
            {
                textDecoration.ConvertFromExternal(external.TextDecoration);
            }
            fontSize = external.FontSize;
            fontName = external.FontName;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public partial struct CVI_EdgeInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.EdgeInfo>, IConvertToExternal<NationalInstruments.Vision.Analysis.EdgeInfo>
    {
        /// <summary>
        /// The fields are internal but still marshalled: Sequential layout covers every instance
        /// field whatever its access level.
        /// </summary>
        internal NationalInstruments.Vision.Analysis.EdgePolarity polarity;
        internal double noisePeak;
        internal double magnitude;
        internal double calibratedDistance;
        internal double distance;
        internal NationalInstruments.Vision.Internal.CVI_PointFloat calibratedPosition;
        internal NationalInstruments.Vision.Internal.CVI_PointFloat position;

        /// <summary>
        /// Copies the scalars and converts both positions in place; a null position leaves that
        /// point's fields as they were.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EdgeInfo external)
        {
            polarity = external.Polarity;
            noisePeak = external.NoisePeak;
            magnitude = external.Magnitude;
            calibratedDistance = external.CalibratedDistance;
            distance = external.Distance;
            if (external.CalibratedPosition != null)
            {
                calibratedPosition.ConvertFromExternal(external.CalibratedPosition);
            }
            if (external.Position != null)
            {
                position.ConvertFromExternal(external.Position);
            }
        }

        /// <summary>
        /// Converts both inline positions into new points; calibratedPosition is converted whether
        /// or not calibration applied.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgeInfo ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EdgeInfo result = new NationalInstruments.Vision.Analysis.EdgeInfo();
            result.Polarity = polarity;
            result.NoisePeak = noisePeak;
            result.Magnitude = magnitude;
            result.CalibratedDistance = calibratedDistance;
            result.Distance = distance;
            result.CalibratedPosition = calibratedPosition.ConvertToExternal();
            result.Position = position.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EdgeOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.EdgeOptions>
    {
        /// <summary>
        /// The same six fields as CVI_EdgeOptions but in a separate type that only converts toward
        /// native code.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ColumnProcessingMode columnProcessingMode;
        public NationalInstruments.Vision.Analysis.InterpolationMethod interpolationType;
        public double minimumThreshold;
        public uint width;
        public uint kernelSize;
        public NationalInstruments.Vision.Analysis.EdgePolaritySearchMode polarity;

        /// <summary>
        /// Copies every value in field order; nothing is nested.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EdgeOptions external)
        {
            columnProcessingMode = external.ColumnProcessingMode;
            interpolationType = external.InterpolationType;
            minimumThreshold = external.MinimumThreshold;
            width = external.Width;
            kernelSize = external.KernelSize;
            polarity = external.Polarity;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EdgeReport2 : IConvertToExternal<NationalInstruments.Vision.Analysis.EdgeReport>
    {
        /// <summary>
        /// The same fields as CVI_EdgeReport, converted only toward managed code.
        /// </summary>
        public int calibrationValid;
        public IntPtr gradientInfo;
        public int gradientInfoCount;
        public IntPtr edges;
        public int edgesCount;

        /// <summary>
        /// Maps calibrationValid to a bool, then reads gradientInfoCount doubles and edgesCount
        /// CVI_EdgeInfo elements into their collections.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EdgeReport result = new NationalInstruments.Vision.Analysis.EdgeReport();
            result.CalibrationValid = calibrationValid != 0;
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(gradientInfo, gradientInfoCount, false))
            {
                result.GradientInfo.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(edges, edgesCount, false))
            {
                result.Edges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EllipseDescriptor : IConvertFromExternal<NationalInstruments.Vision.Analysis.EllipseDescriptor>
    {
        /// <summary>
        /// Two inline ranges, minor radius before major.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble minorRadiusRange;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble majorRadiusRange;

        /// <summary>
        /// Each range is converted only when it is present, so a descriptor with just
        /// MajorRadiusRange leaves the minor range unchanged.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EllipseDescriptor external)
        {
            if (external.MinorRadiusRange != null)
            {
                minorRadiusRange.ConvertFromExternal(external.MinorRadiusRange);
            }
            if (external.MajorRadiusRange != null)
            {
                majorRadiusRange.ConvertFromExternal(external.MajorRadiusRange);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EllipseMatch : IConvertToExternal<NationalInstruments.Vision.Analysis.EllipseMatch>
    {
        /// <summary>
        /// Four doubles followed by the inline center point.
        /// </summary>
        public double score;
        public double rotation;
        public double minorRadius;
        public double majorRadius;
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;

        /// <summary>
        /// Copies the four values and converts the center into a new point.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EllipseMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EllipseMatch result = new NationalInstruments.Vision.Analysis.EllipseMatch();
            result.Score = score;
            result.Rotation = rotation;
            result.MinorRadius = minorRadius;
            result.MajorRadius = majorRadius;
            result.Center = center.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ExtractContourReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ExtractContourReport>
    {
        /// <summary>
        /// Contour points and source points, each with its own count.
        /// </summary>
        public IntPtr contourPoints;
        public int contourPointsCount;
        public IntPtr sourcePoints;
        public int sourcePointsCount;

        /// <summary>
        /// Reads both arrays, contour first, into their collections.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ExtractContourReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ExtractContourReport result = new NationalInstruments.Vision.Analysis.ExtractContourReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(contourPoints, contourPointsCount, false))
            {
                result.ContourPoints.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(sourcePoints, sourcePointsCount, false))
            {
                result.SourcePoints.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ExtremeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.PeakValleyReportItem>
    {
        /// <summary>
        /// One peak or valley as three doubles, mapped to a PeakValleyReportItem.
        /// </summary>
        public double secondDerivative;
        public double amplitude;
        public double location;

        /// <summary>
        /// Copies the three values; the helper-based readers elsewhere can use this as an element
        /// converter.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PeakValleyReportItem ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PeakValleyReportItem result = new NationalInstruments.Vision.Analysis.PeakValleyReportItem();
            result.SecondDerivative = secondDerivative;
            result.Amplitude = amplitude;
            result.Location = location;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindCircularEdgeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.FindCircularEdgeOptions>
    {
        /// <summary>
        /// Inline edge options, the overlay group name, four colors, four show flags and the spoke
        /// direction.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions edgeOptions;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value searchEdgesColor;
        public NationalInstruments.Vision.Rgb32Value searchLinesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showEdgesFound;
        public int showSearchLines;
        public int showSearchArea;
        public NationalInstruments.Vision.Analysis.SpokeDirection direction;

        /// <summary>
        /// The nested edge options are converted in place only when present; the name, colors,
        /// flags and direction are copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FindCircularEdgeOptions external)
        {
            if (external.EdgeOptions != null)
            {
                edgeOptions.ConvertFromExternal(external.EdgeOptions);
            }
            overlayGroupName = external.OverlayGroupName;
            resultColor = external.ResultColor;
            searchEdgesColor = external.SearchEdgesColor;
            searchLinesColor = external.SearchLinesColor;
            searchAreaColor = external.SearchAreaColor;
            // Each show flag becomes 1 or 0; with ShowResult true and the rest false the four
            // fields read 1, 0, 0, 0.
            showResult = external.ShowResult ? 1 : 0;
            showEdgesFound = external.ShowEdgesFound ? 1 : 0;
            showSearchLines = external.ShowSearchLines ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            direction = external.Direction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindCircularEdgeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.FindCircularEdgeReport>
    {
        /// <summary>
        /// Pixel and calibrated centers inline, pixel and calibrated radius, two averages,
        /// roundness and the found flag.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;
        public NationalInstruments.Vision.Internal.CVI_PointFloat centerCalibrated;
        public double radius;
        public double radiusCalibrated;
        public double avgSNR;
        public double avgStrength;
        public double roundness;
        public int circleFound;

        /// <summary>
        /// Converts both centers into new points, copies the doubles and maps circleFound to a
        /// bool.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FindCircularEdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.FindCircularEdgeReport result = new NationalInstruments.Vision.Analysis.FindCircularEdgeReport();
            result.Center = center.ConvertToExternal();
            result.CenterCalibrated = centerCalibrated.ConvertToExternal();
            result.Radius = radius;
            result.RadiusCalibrated = radiusCalibrated;
            result.AvgSNR = avgSNR;
            result.AvgStrength = avgStrength;
            result.Roundness = roundness;
            result.CircleFound = circleFound != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindConcentricEdgeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.FindConcentricEdgeOptions>
    {
        /// <summary>
        /// The same layout as CVI_FindCircularEdgeOptions except that the last field is a
        /// ConcentricRakeDirection.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions edgeOptions;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value searchEdgesColor;
        public NationalInstruments.Vision.Rgb32Value searchLinesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showEdgesFound;
        public int showSearchLines;
        public int showSearchArea;
        public NationalInstruments.Vision.Analysis.ConcentricRakeDirection direction;

        /// <summary>
        /// Same steps as the circular options: nested edge options when present, then the name,
        /// colors, flags and direction.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FindConcentricEdgeOptions external)
        {
            if (external.EdgeOptions != null)
            {
                edgeOptions.ConvertFromExternal(external.EdgeOptions);
            }
            overlayGroupName = external.OverlayGroupName;
            resultColor = external.ResultColor;
            searchEdgesColor = external.SearchEdgesColor;
            searchLinesColor = external.SearchLinesColor;
            searchAreaColor = external.SearchAreaColor;
            showResult = external.ShowResult ? 1 : 0;
            showEdgesFound = external.ShowEdgesFound ? 1 : 0;
            showSearchLines = external.ShowSearchLines ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            direction = external.Direction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindConcentricEdgeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.FindConcentricEdgeReport>
    {
        /// <summary>
        /// Start and end points in pixel and calibrated form, then the angles, straightness,
        /// averages and the found flag.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat startPt;
        public NationalInstruments.Vision.Internal.CVI_PointFloat endPt;
        public NationalInstruments.Vision.Internal.CVI_PointFloat startPtCalibrated;
        public NationalInstruments.Vision.Internal.CVI_PointFloat endPtCalibrated;
        public double angle;
        public double angleCalibrated;
        public double straightness;
        public double avgSNR;
        public double avgStrength;
        public int lineFound;

        /// <summary>
        /// Converts the four points into new objects and maps lineFound to a bool.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FindConcentricEdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.FindConcentricEdgeReport result = new NationalInstruments.Vision.Analysis.FindConcentricEdgeReport();
            result.StartPt = startPt.ConvertToExternal();
            result.EndPt = endPt.ConvertToExternal();
            result.StartPtCalibrated = startPtCalibrated.ConvertToExternal();
            result.EndPtCalibrated = endPtCalibrated.ConvertToExternal();
            result.Angle = angle;
            result.AngleCalibrated = angleCalibrated;
            result.Straightness = straightness;
            result.AvgSNR = avgSNR;
            result.AvgStrength = avgStrength;
            result.LineFound = lineFound != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindEdgeOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.FindEdgeOptions>
    {
        /// <summary>
        /// Straight-edge options and edge options inline, then the overlay settings and a
        /// RakeDirection.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions straightEdgeOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions edgeOptions;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value searchEdgesColor;
        public NationalInstruments.Vision.Rgb32Value searchLinesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showEdgesFound;
        public int showSearchLines;
        public int showSearchArea;
        public NationalInstruments.Vision.Analysis.RakeDirection direction;

        /// <summary>
        /// Each nested options block is converted only when present, so either can be left at its
        /// earlier values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FindEdgeOptions external)
        {
            if (external.StraightEdgeOptions != null)
            {
                straightEdgeOptions.ConvertFromExternal(external.StraightEdgeOptions);
            }
            if (external.EdgeOptions != null)
            {
                edgeOptions.ConvertFromExternal(external.EdgeOptions);
            }
            overlayGroupName = external.OverlayGroupName;
            resultColor = external.ResultColor;
            searchEdgesColor = external.SearchEdgesColor;
            searchLinesColor = external.SearchLinesColor;
            searchAreaColor = external.SearchAreaColor;
            showResult = external.ShowResult ? 1 : 0;
            showEdgesFound = external.ShowEdgesFound ? 1 : 0;
            showSearchLines = external.ShowSearchLines ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            direction = external.Direction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindEdgeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.FindEdgeReport>
    {
        /// <summary>
        /// An array of CVI_StraightEdgeReportItem elements, each carrying its own used-edges
        /// pointer.
        /// </summary>
        public IntPtr straightEdges;
        public int straightEdgesCount;

        /// <summary>
        /// Reads straightEdgesCount elements through the helper into StraightEdges.
        /// </summary>
        public NationalInstruments.Vision.Analysis.FindEdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.FindEdgeReport result = new NationalInstruments.Vision.Analysis.FindEdgeReport();
            foreach (NationalInstruments.Vision.Analysis.StraightEdgeReportItem item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.StraightEdgeReportItem, NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeReportItem>(straightEdges, straightEdgesCount, false))
            {
                result.StraightEdges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindTransformRectOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.FindTransformRectOptions>
    {
        /// <summary>
        /// The same shape as CVI_FindEdgeOptions2 with a FindReferenceDirection at the end.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions straightEdgeOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions edgeOptions;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value searchEdgesColor;
        public NationalInstruments.Vision.Rgb32Value searchLinesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showEdgesFound;
        public int showSearchLines;
        public int showSearchArea;
        public NationalInstruments.Vision.Analysis.FindReferenceDirection direction;

        /// <summary>
        /// Converts the straight-edge and edge options when present and copies the overlay settings
        /// and direction.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FindTransformRectOptions external)
        {
            if (external.StraightEdgeOptions != null)
            {
                straightEdgeOptions.ConvertFromExternal(external.StraightEdgeOptions);
            }
            if (external.EdgeOptions != null)
            {
                edgeOptions.ConvertFromExternal(external.EdgeOptions);
            }
            overlayGroupName = external.OverlayGroupName;
            resultColor = external.ResultColor;
            searchEdgesColor = external.SearchEdgesColor;
            searchLinesColor = external.SearchLinesColor;
            searchAreaColor = external.SearchAreaColor;
            showResult = external.ShowResult ? 1 : 0;
            showEdgesFound = external.ShowEdgesFound ? 1 : 0;
            showSearchLines = external.ShowSearchLines ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            direction = external.Direction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FindTransformRectsOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.FindTransformRectsOptions>
    {
        /// <summary>
        /// Two sets of options: the secondary blocks come before the primary ones in this layout,
        /// so the native side reads the secondary settings first.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions secondaryStraightEdgeOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeOptions primaryStraightEdgeOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions secondaryEdgeOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeOptions primaryEdgeOptions;
        [MarshalAs(UnmanagedType.LPStr)] public string overlayGroupName;
        public NationalInstruments.Vision.Rgb32Value resultColor;
        public NationalInstruments.Vision.Rgb32Value searchEdgesColor;
        public NationalInstruments.Vision.Rgb32Value searchLinesColor;
        public NationalInstruments.Vision.Rgb32Value searchAreaColor;
        public int showResult;
        public int showEdgesFound;
        public int showSearchLines;
        public int showSearchArea;
        public NationalInstruments.Vision.Analysis.FindReferenceDirection direction;

        /// <summary>
        /// Handles the four nested blocks one by one, each skipped when null, then the shared
        /// overlay settings.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FindTransformRectsOptions external)
        {
            if (external.SecondaryStraightEdgeOptions != null)
            {
                secondaryStraightEdgeOptions.ConvertFromExternal(external.SecondaryStraightEdgeOptions);
            }
            if (external.PrimaryStraightEdgeOptions != null)
            {
                primaryStraightEdgeOptions.ConvertFromExternal(external.PrimaryStraightEdgeOptions);
            }
            if (external.SecondaryEdgeOptions != null)
            {
                secondaryEdgeOptions.ConvertFromExternal(external.SecondaryEdgeOptions);
            }
            if (external.PrimaryEdgeOptions != null)
            {
                primaryEdgeOptions.ConvertFromExternal(external.PrimaryEdgeOptions);
            }
            overlayGroupName = external.OverlayGroupName;
            resultColor = external.ResultColor;
            searchEdgesColor = external.SearchEdgesColor;
            searchLinesColor = external.SearchLinesColor;
            searchAreaColor = external.SearchAreaColor;
            showResult = external.ShowResult ? 1 : 0;
            showEdgesFound = external.ShowEdgesFound ? 1 : 0;
            showSearchLines = external.ShowSearchLines ? 1 : 0;
            showSearchArea = external.ShowSearchArea ? 1 : 0;
            direction = external.Direction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FitCircleOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.FitCircleOptions>
    {
        /// <summary>
        /// Iterations, radius and score, then the outlier flag as an int.
        /// </summary>
        public int maximumIterations;
        public double pixelRadius;
        public double minimumScore;
        public int rejectOutliers;

        /// <summary>
        /// Maps RejectOutliers to 1 or 0; the other three are copied as they are.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FitCircleOptions external)
        {
            maximumIterations = external.MaximumIterations;
            pixelRadius = external.PixelRadius;
            minimumScore = external.MinimumScore;
            rejectOutliers = external.RejectOutliers ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FitEllipseOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.FitEllipseOptions>
    {
        /// <summary>
        /// Same fields and order as CVI_FitCircleOptions, kept separate for the ellipse options
        /// type.
        /// </summary>
        public int maximumIterations;
        public double pixelRadius;
        public double minimumScore;
        public int rejectOutliers;

        /// <summary>
        /// Field-for-field copy with the same bool mapping as the circle options.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FitEllipseOptions external)
        {
            maximumIterations = external.MaximumIterations;
            pixelRadius = external.PixelRadius;
            minimumScore = external.MinimumScore;
            rejectOutliers = external.RejectOutliers ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_FitLineOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.FitLineOptions>
    {
        /// <summary>
        /// Like the circle and ellipse options but with no outlier flag, so this struct is shorter.
        /// </summary>
        public int maximumIterations;
        public double pixelRadius;
        public double minimumScore;

        /// <summary>
        /// Copies the three values unchanged.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.FitLineOptions external)
        {
            maximumIterations = external.MaximumIterations;
            pixelRadius = external.PixelRadius;
            minimumScore = external.MinimumScore;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GeometricAdvancedSetupDataOption : IConvertFromExternal<NationalInstruments.Vision.Analysis.GeometricAdvancedSetupDataOption>
    {
        /// <summary>
        /// A setting selector and its value, selector first.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GeometricSetupData type;
        public double value;

        /// <summary>
        /// Copies both values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.GeometricAdvancedSetupDataOption external)
        {
            type = external.Type;
            value = external.Value;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GeometricPatternMatch2 : IConvertToExternal<NationalInstruments.Vision.Analysis.GeometricFeatureBasedPatternMatch>
    {
        /// <summary>
        /// Calibrated corners, rotation and position come first, then the features array, the
        /// scores, occlusion, the inverse flag, the pixel corners and the pixel pose. Three
        /// separate arrays each need their own count.
        /// </summary>
        public IntPtr calibratedCorners;
        public int calibratedCornersCount;
        public double calibratedRotation;
        public NationalInstruments.Vision.Internal.CVI_PointFloat calibratedPosition;
        public IntPtr features;
        public int featuresCount;
        public double correlationScore;
        public double matchTemplateCurveScore;
        public double templateMatchCurveScore;
        public double occlusion;
        public int inverse;
        public IntPtr corners;
        public int cornersCount;
        public double score;
        public double scale;
        public double rotation;
        public NationalInstruments.Vision.Internal.CVI_PointFloat position;

        /// <summary>
        /// Reads calibrated corners, then features, then pixel corners, each with its own count,
        /// and converts both positions into new points; inverse becomes a bool.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GeometricFeatureBasedPatternMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GeometricFeatureBasedPatternMatch result = new NationalInstruments.Vision.Analysis.GeometricFeatureBasedPatternMatch();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(calibratedCorners, calibratedCornersCount, false))
            {
                result.CalibratedCorners.Add(item);
            }
            result.CalibratedRotation = calibratedRotation;
            result.CalibratedPosition = calibratedPosition.ConvertToExternal();
            foreach (NationalInstruments.Vision.Analysis.GeometricFeatureData item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.GeometricFeatureData, NationalInstruments.Vision.Analysis.Internal.CVI_GeometricFeatureData>(features, featuresCount, false))
            {
                result.Features.Add(item);
            }
            result.CorrelationScore = correlationScore;
            result.MatchTemplateCurveScore = matchTemplateCurveScore;
            result.TemplateMatchCurveScore = templateMatchCurveScore;
            result.Occlusion = occlusion;
            result.Inverse = inverse != 0;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            result.Score = score;
            result.Scale = scale;
            result.Rotation = rotation;
            result.Position = position.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GeometricPatternMatch3 : IConvertToExternal<NationalInstruments.Vision.Analysis.GeometricEdgeBasedPatternMatch>
    {
        /// <summary>
        /// The edge-based match keeps the same data as CVI_GeometricPatternMatch2 minus the
        /// features, but in a different order: pixel corners first and both positions last.
        /// </summary>
        public IntPtr corners;
        public int cornersCount;
        public IntPtr calibratedCorners;
        public int calibratedCornersCount;
        public double score;
        public double scale;
        public double rotation;
        public int inverse;
        public double occlusion;
        public double templateMatchCurveScore;
        public double matchTemplateCurveScore;
        public double correlationScore;
        public double calibratedRotation;
        public NationalInstruments.Vision.Internal.CVI_PointFloat position;
        public NationalInstruments.Vision.Internal.CVI_PointFloat calibratedPosition;

        /// <summary>
        /// Fills Corners and then CalibratedCorners, copies the scores and maps inverse, and
        /// converts the pixel and calibrated positions.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GeometricEdgeBasedPatternMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GeometricEdgeBasedPatternMatch result = new NationalInstruments.Vision.Analysis.GeometricEdgeBasedPatternMatch();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(calibratedCorners, calibratedCornersCount, false))
            {
                result.CalibratedCorners.Add(item);
            }
            result.Score = score;
            result.Scale = scale;
            result.Rotation = rotation;
            result.Inverse = inverse != 0;
            result.Occlusion = occlusion;
            result.TemplateMatchCurveScore = templateMatchCurveScore;
            result.MatchTemplateCurveScore = matchTemplateCurveScore;
            result.CorrelationScore = correlationScore;
            result.CalibratedRotation = calibratedRotation;
            result.Position = position.ConvertToExternal();
            result.CalibratedPosition = calibratedPosition.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GetCalibrationInfoReport : IConvertToExternal<NationalInstruments.Vision.Analysis.GetCalibrationInfoReport>
    {
        /// <summary>
        /// Mean and maximum calibration error as doubles.
        /// </summary>
        public double meanError;
        public double maximumError;

        /// <summary>
        /// A direct copy of the two values.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GetCalibrationInfoReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GetCalibrationInfoReport result = new NationalInstruments.Vision.Analysis.GetCalibrationInfoReport();
            result.MeanError = meanError;
            result.MaximumError = maximumError;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GradeReportISO15415 : IConvertToExternal<NationalInstruments.Vision.Analysis.GradeReportISO15415>
    {
        /// <summary>
        /// Five float-grade pairs, then symbol contrast and its grade, then the decoding, overall
        /// and modulation grades.
        /// </summary>
        public float fixedPatternDamage;
        public NationalInstruments.Vision.Analysis.AimGrade fixedPatternDamageGrade;
        public float gridNonUniformity;
        public NationalInstruments.Vision.Analysis.AimGrade gridNonUniformityGrade;
        public float unusedErrorCorrection;
        public NationalInstruments.Vision.Analysis.AimGrade unusedErrorCorrectionGrade;
        public float axialNonUniformity;
        public NationalInstruments.Vision.Analysis.AimGrade axialNonUniformityGrade;
        public float printGrowth;
        public NationalInstruments.Vision.Analysis.AimGrade printGrowthGrade;
        public float symbolContrast;
        public NationalInstruments.Vision.Analysis.AimGrade symbolContrastGrade;
        public NationalInstruments.Vision.Analysis.AimGrade decodingGrade;
        public NationalInstruments.Vision.Analysis.AimGrade overallGrade;
        public NationalInstruments.Vision.Analysis.AimGrade modulationGrade;

        /// <summary>
        /// Copies every measurement and grade; floats widen when the destination is double.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GradeReportISO15415 ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GradeReportISO15415 result = new NationalInstruments.Vision.Analysis.GradeReportISO15415();
            result.FixedPatternDamage = fixedPatternDamage;
            result.FixedPatternDamageGrade = fixedPatternDamageGrade;
            result.GridNonUniformity = gridNonUniformity;
            result.GridNonUniformityGrade = gridNonUniformityGrade;
            result.UnusedErrorCorrection = unusedErrorCorrection;
            result.UnusedErrorCorrectionGrade = unusedErrorCorrectionGrade;
            result.AxialNonUniformity = axialNonUniformity;
            result.AxialNonUniformityGrade = axialNonUniformityGrade;
            result.PrintGrowth = printGrowth;
            result.PrintGrowthGrade = printGrowthGrade;
            result.SymbolContrast = symbolContrast;
            result.SymbolContrastGrade = symbolContrastGrade;
            result.DecodingGrade = decodingGrade;
            result.OverallGrade = overallGrade;
            result.ModulationGrade = modulationGrade;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GradeReportISO16022 : IConvertToExternal<NationalInstruments.Vision.Analysis.GradeReportISO16022>
    {
        /// <summary>
        /// Four floats first and then six grades, unlike the interleaved ISO15415 layout.
        /// </summary>
        public float unusedErrorCorrection;
        public float axialNonUniformity;
        public float printGrowth;
        public float symbolContrast;
        public NationalInstruments.Vision.Analysis.AimGrade unusedErrorCorrectionGrade;
        public NationalInstruments.Vision.Analysis.AimGrade axialNonUniformityGrade;
        public NationalInstruments.Vision.Analysis.AimGrade printGrowthGrade;
        public NationalInstruments.Vision.Analysis.AimGrade symbolContrastGrade;
        public NationalInstruments.Vision.Analysis.AimGrade decodingGrade;
        public NationalInstruments.Vision.Analysis.AimGrade overallGrade;

        /// <summary>
        /// A field-for-field copy in layout order.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GradeReportISO16022 ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GradeReportISO16022 result = new NationalInstruments.Vision.Analysis.GradeReportISO16022();
            result.UnusedErrorCorrection = unusedErrorCorrection;
            result.AxialNonUniformity = axialNonUniformity;
            result.PrintGrowth = printGrowth;
            result.SymbolContrast = symbolContrast;
            result.UnusedErrorCorrectionGrade = unusedErrorCorrectionGrade;
            result.AxialNonUniformityGrade = axialNonUniformityGrade;
            result.PrintGrowthGrade = printGrowthGrade;
            result.SymbolContrastGrade = symbolContrastGrade;
            result.DecodingGrade = decodingGrade;
            result.OverallGrade = overallGrade;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_HistogramReport : IConvertFromExternal<NationalInstruments.Vision.Analysis.HistogramReport>, IConvertToExternal<NationalInstruments.Vision.Analysis.HistogramReport>
    {
        /// <summary>
        /// The same field order as Priv_HistographReport, so either struct can describe a histogram
        /// to native code; this one allocates its own array for the counts.
        /// </summary>
        public IntPtr histogram;
        public int histogramCount;
        public double minimum;
        public double maximum;
        public double start;
        public double width;
        public double mean;
        public double standardDeviation;
        public int pixelCount;

        /// <summary>
        /// A null Histogram leaves the pointer at its earlier value; otherwise the counts are
        /// copied to a new native array and the statistics are copied after it.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.HistogramReport external)
        {
            if (external.Histogram != null)
            {
                // The collection goes through a List into an int array because the helper takes an
                // array, and the returned address is stored for the native call.
                histogram = Utilities.ConvertArrayToIntPtr(new System.Collections.Generic.List<int>(external.Histogram).ToArray());
                histogramCount = external.Histogram.Count;
            }
            minimum = external.Minimum;
            maximum = external.Maximum;
            start = external.Start;
            width = external.Width;
            mean = external.Mean;
            standardDeviation = external.StandardDeviation;
            pixelCount = external.PixelCount;
        }

        /// <summary>
        /// Reads histogramCount ints back, so a 256-bin histogram gives 256 entries in the new
        /// report, followed by the six statistics.
        /// </summary>
        public NationalInstruments.Vision.Analysis.HistogramReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.HistogramReport result = new NationalInstruments.Vision.Analysis.HistogramReport();
            foreach (int item in Utilities.ConvertIntPtrTo1DStructureArray<int>(histogram, histogramCount, false))
            {
                result.Histogram.Add(item);
            }
            result.Minimum = minimum;
            result.Maximum = maximum;
            result.Start = start;
            result.Width = width;
            result.Mean = mean;
            result.StandardDeviation = standardDeviation;
            result.PixelCount = pixelCount;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_InspectionAlignment : IConvertFromExternal<NationalInstruments.Vision.Analysis.InspectionAlignment>
    {
        /// <summary>
        /// An inline position and then the rotation and scale.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat position;
        public double rotation;
        public double scale;

        /// <summary>
        /// Converts the position when present and copies the two doubles in every case.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.InspectionAlignment external)
        {
            if (external.Position != null)
            {
                position.ConvertFromExternal(external.Position);
            }
            rotation = external.Rotation;
            scale = external.Scale;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_InspectionOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.InspectionOptions>
    {
        /// <summary>
        /// A brightness flag and an int edge thickness.
        /// </summary>
        public int normalizeBrightness;
        public int edgeThicknessToIgnore;

        /// <summary>
        /// Maps NormalizeBrightness to 1 or 0 and copies the thickness.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.InspectionOptions external)
        {
            normalizeBrightness = external.NormalizeBrightness ? 1 : 0;
            edgeThicknessToIgnore = external.EdgeThicknessToIgnore;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_InternalParameters : IConvertFromExternal<NationalInstruments.Vision.Analysis.InternalParameters>, IConvertToExternal<NationalInstruments.Vision.Analysis.InternalParameters>
    {
        /// <summary>
        /// Two focal lengths and an inline optical center point.
        /// </summary>
        public double focalLengthX;
        public double focalLengthY;
        public NationalInstruments.Vision.Internal.CVI_PointFloat opticalCenter;

        /// <summary>
        /// The optical center is converted in place when not null; otherwise its coordinates keep
        /// their earlier values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.InternalParameters external)
        {
            focalLengthX = external.FocalLengthX;
            focalLengthY = external.FocalLengthY;
            if (external.OpticalCenter != null)
            {
                opticalCenter.ConvertFromExternal(external.OpticalCenter);
            }
        }

        /// <summary>
        /// Copies both focal lengths and makes a new point for the center.
        /// </summary>
        public NationalInstruments.Vision.Analysis.InternalParameters ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.InternalParameters result = new NationalInstruments.Vision.Analysis.InternalParameters();
            result.FocalLengthX = focalLengthX;
            result.FocalLengthY = focalLengthY;
            result.OpticalCenter = opticalCenter.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LabelToROIReport : IConvertToExternal<NationalInstruments.Vision.Analysis.LabelToROIReport>
    {
        /// <summary>
        /// ROI elements and unsigned labels as two arrays with separate counts.
        /// </summary>
        public IntPtr rois;
        public int roisCount;
        public IntPtr labelsOut;
        public int labelsOutCount;

        /// <summary>
        /// Reads roisCount CVI_Roi elements into Rois and labelsOutCount uints into LabelsOut; the
        /// counts are used independently.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LabelToROIReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LabelToROIReport result = new NationalInstruments.Vision.Analysis.LabelToROIReport();
            foreach (NationalInstruments.Vision.Roi item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Roi, NationalInstruments.Vision.Analysis.Internal.CVI_Roi>(rois, roisCount, false))
            {
                result.Rois.Add(item);
            }
            foreach (uint item in Utilities.ConvertIntPtrTo1DStructureArray<uint>(labelsOut, labelsOutCount, false))
            {
                result.LabelsOut.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LCDOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.LcdOptions>
    {
        /// <summary>
        /// Three flags as ints around a double threshold.
        /// </summary>
        public int decimalPoint;
        public int sign;
        public double threshold;
        public int litSegments;

        /// <summary>
        /// Each bool becomes 1 or 0, and the threshold is copied as it is.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LcdOptions external)
        {
            decimalPoint = external.DecimalPoint ? 1 : 0;
            sign = external.Sign ? 1 : 0;
            threshold = external.Threshold;
            litSegments = external.LitSegments ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LCDReport : IConvertToExternal<NationalInstruments.Vision.Analysis.LcdReport>
    {
        /// <summary>
        /// An array of segment states and the recognized text as an ANSI string.
        /// </summary>
        public IntPtr segmentInfo;
        public int segmentInfoCount;
        [MarshalAs(UnmanagedType.LPStr)] public string text;

        /// <summary>
        /// Reads segmentInfoCount CVI_LcdSegments elements into SegmentInfo and copies the text.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LcdReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LcdReport result = new NationalInstruments.Vision.Analysis.LcdReport();
            foreach (NationalInstruments.Vision.Analysis.LcdSegments item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.LcdSegments, NationalInstruments.Vision.Analysis.Internal.CVI_LcdSegments>(segmentInfo, segmentInfoCount, false))
            {
                result.SegmentInfo.Add(item);
            }
            result.Text = text;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnColorPatternOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.LearnColorPatternOptions>
    {
        /// <summary>
        /// Colors to ignore as an array of CVI_ColorInformation elements, then the mode, threshold,
        /// feature mode and learn mode.
        /// </summary>
        public IntPtr colorsToIgnore;
        public int colorsToIgnoreCount;
        public NationalInstruments.Vision.Analysis.ColorIgnoreMode ignoreMode;
        public int threshold;
        public NationalInstruments.Vision.Analysis.ImageFeatureMode featureMode;
        public NationalInstruments.Vision.Analysis.LearnMode learnMode;

        /// <summary>
        /// The colors are copied to native memory only when the collection is not null; the four
        /// scalar settings are copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LearnColorPatternOptions external)
        {
            if (external.ColorsToIgnore != null)
            {
                // Each ColorInformation becomes one CVI_ColorInformation element in the native
                // array, which has its own information pointer.
                colorsToIgnore = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Analysis.ColorInformation, NationalInstruments.Vision.Analysis.Internal.CVI_ColorInformation>(external.ColorsToIgnore);
                colorsToIgnoreCount = external.ColorsToIgnore.Count;
            }
            ignoreMode = external.IgnoreMode;
            threshold = external.Threshold;
            featureMode = external.FeatureMode;
            learnMode = external.LearnMode;
        }

        /// <summary>
        /// Frees the colorsToIgnore array with FreeCoTaskMem and zeroes the field so that repeating
        /// the call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (colorsToIgnore != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(colorsToIgnore);
                colorsToIgnore = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnGeometricPatternAdvancedOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.LearnGeometricPatternFeatureBasedAdvancedOptions>
    {
        /// <summary>
        /// Feature-based learning limits: ints and doubles copied in property order.
        /// </summary>
        public int maximumPixelDistanceFromLine;
        public int maximumFeaturesUsed;
        public double minimumFeatureStrength;
        public int minimumLineLength;
        public int minimumRadius;
        public double minimumRectangleAspectRatio;
        public int minimumRectangleLength;

        /// <summary>
        /// A straight copy of the seven values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LearnGeometricPatternFeatureBasedAdvancedOptions external)
        {
            maximumPixelDistanceFromLine = external.MaximumPixelDistanceFromLine;
            maximumFeaturesUsed = external.MaximumFeaturesUsed;
            minimumFeatureStrength = external.MinimumFeatureStrength;
            minimumLineLength = external.MinimumLineLength;
            minimumRadius = external.MinimumRadius;
            minimumRectangleAspectRatio = external.MinimumRectangleAspectRatio;
            minimumRectangleLength = external.MinimumRectangleLength;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnGeometricPatternAdvancedOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.LearnGeometricPatternEdgeBasedAdvancedOptions>
    {
        /// <summary>
        /// Scale and rotation ranges inline, then an unsigned sampling factor.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble scaleRange;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble rotationAngleRange;
        public uint imageSamplingFactor;

        /// <summary>
        /// Each range is converted only when present; the sampling factor is copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LearnGeometricPatternEdgeBasedAdvancedOptions external)
        {
            if (external.ScaleRange != null)
            {
                scaleRange.ConvertFromExternal(external.ScaleRange);
            }
            if (external.RotationAngleRange != null)
            {
                rotationAngleRange.ConvertFromExternal(external.RotationAngleRange);
            }
            imageSamplingFactor = external.ImageSamplingFactor;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnPatternAdvancedRotationOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.LearnPatternAdvancedRotationOptions>
    {

        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LearnPatternAdvancedRotationOptions external)
        {
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnPatternAdvancedShiftOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.LearnPatternAdvancedShiftOptions>
    {

        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LearnPatternAdvancedShiftOptions external)
        {
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LearnTemplateReport : IConvertToExternal<NationalInstruments.Vision.Analysis.LearnTemplateReport>
    {
        /// <summary>
        /// Five ints: the contrast and the maximum and optimal pyramid levels for the two template
        /// kinds.
        /// </summary>
        public int templateContrast;
        public int grayvalueMaxPyramidLevel;
        public int grayvalueOptimalPyramidLevel;
        public int gradientMaxPyramidLevel;
        public int gradientOptimalPyramidLevel;

        /// <summary>
        /// Copies the five values into a new report.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LearnTemplateReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LearnTemplateReport result = new NationalInstruments.Vision.Analysis.LearnTemplateReport();
            result.TemplateContrast = templateContrast;
            result.GrayvalueMaxPyramidLevel = grayvalueMaxPyramidLevel;
            result.GrayvalueOptimalPyramidLevel = grayvalueOptimalPyramidLevel;
            result.GradientMaxPyramidLevel = gradientMaxPyramidLevel;
            result.GradientOptimalPyramidLevel = gradientOptimalPyramidLevel;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LinearAverages : IConvertToExternal<NationalInstruments.Vision.Analysis.LinearAveragesReport>
    {
        /// <summary>
        /// Four double arrays, each with its own count: falling diagonals, rising diagonals, rows,
        /// columns.
        /// </summary>
        public IntPtr fallingDiagonalAverages;
        public int fallingDiagonalAveragesCount;
        public IntPtr risingDiagonalAverages;
        public int risingDiagonalAveragesCount;
        public IntPtr rowAverages;
        public int rowAveragesCount;
        public IntPtr columnAverages;
        public int columnAveragesCount;

        /// <summary>
        /// Reads the four arrays in field order into their collections; an image with 480 rows
        /// would give a rowAveragesCount of 480 and 480 entries in RowAverages.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LinearAveragesReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LinearAveragesReport result = new NationalInstruments.Vision.Analysis.LinearAveragesReport();
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(fallingDiagonalAverages, fallingDiagonalAveragesCount, false))
            {
                result.FallingDiagonalAverages.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(risingDiagonalAverages, risingDiagonalAveragesCount, false))
            {
                result.RisingDiagonalAverages.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(rowAverages, rowAveragesCount, false))
            {
                result.RowAverages.Add(item);
            }
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(columnAverages, columnAveragesCount, false))
            {
                result.ColumnAverages.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LineDescriptor : IConvertFromExternal<NationalInstruments.Vision.Analysis.LineDescriptor>
    {
        /// <summary>
        /// A single inline length range.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble lengthRange;

        /// <summary>
        /// A null LengthRange leaves the range fields as they were.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LineDescriptor external)
        {
            if (external.LengthRange != null)
            {
                lengthRange.ConvertFromExternal(external.LengthRange);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LineMatch : IConvertToExternal<NationalInstruments.Vision.Analysis.LineMatch>
    {
        /// <summary>
        /// Score, rotation and length, then the line inline.
        /// </summary>
        public double score;
        public double rotation;
        public double length;
        public NationalInstruments.Vision.Internal.CVI_LineFloat line;

        /// <summary>
        /// Copies the three doubles and converts the line into a new object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LineMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LineMatch result = new NationalInstruments.Vision.Analysis.LineMatch();
            result.Score = score;
            result.Rotation = rotation;
            result.Length = length;
            result.Line = line.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LineProfile : IConvertToExternal<NationalInstruments.Vision.Analysis.LineProfileReport>
    {
        /// <summary>
        /// Statistics, an inline range and rectangle, and then the profile array. It has the same
        /// fields as CVI_LineProfileReport but converts only toward managed code.
        /// </summary>
        public double standardDeviation;
        public double mean;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble pixelRange;
        public NationalInstruments.Vision.Internal.CVI_Rectangle boundingBox;
        public IntPtr profileData;
        public int profileDataCount;

        /// <summary>
        /// Copies the statistics, converts the range and bounding box, and reads profileDataCount
        /// doubles into ProfileData.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LineProfileReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LineProfileReport result = new NationalInstruments.Vision.Analysis.LineProfileReport();
            result.StandardDeviation = standardDeviation;
            result.Mean = mean;
            result.PixelRange = pixelRange.ConvertToExternal();
            result.BoundingBox = boundingBox.ConvertToExternal();
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(profileData, profileDataCount, false))
            {
                result.ProfileData.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchColorPatternOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchColorPatternOptions>
    {
        /// <summary>
        /// Rotation ranges as CVI_RangeDouble elements with a count, followed by the matching
        /// settings.
        /// </summary>
        public IntPtr rotationAngleRanges;
        public int rotationAngleRangesCount;
        public double minimumMatchScore;
        public int numberOfMatchesRequested;
        public int subpixelAccuracy;
        public int minimumContrast;
        public NationalInstruments.Vision.Analysis.MatchMode matchMode;
        public NationalInstruments.Vision.Analysis.ImageFeatureMode featureMode;
        public double colorWeight;
        public NationalInstruments.Vision.Analysis.ColorSensitivity colorSensitivity;
        public NationalInstruments.Vision.Analysis.SearchStrategy searchStrategy;

        /// <summary>
        /// Allocates the range array only for a non-null collection; the other settings are copied
        /// directly, with SubpixelAccuracy mapped to 1 or 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchColorPatternOptions external)
        {
            if (external.RotationAngleRanges != null)
            {
                rotationAngleRanges = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Range, NationalInstruments.Vision.Internal.CVI_RangeDouble>(external.RotationAngleRanges);
                rotationAngleRangesCount = external.RotationAngleRanges.Count;
            }
            minimumMatchScore = external.MinimumMatchScore;
            numberOfMatchesRequested = external.NumberOfMatchesRequested;
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            minimumContrast = external.MinimumContrast;
            matchMode = external.MatchMode;
            featureMode = external.FeatureMode;
            colorWeight = external.ColorWeight;
            colorSensitivity = external.ColorSensitivity;
            searchStrategy = external.SearchStrategy;
        }

        /// <summary>
        /// Releases the rotation range array with FreeCoTaskMem and zeroes the field, so only the
        /// first call frees it.
        /// </summary>
        public void Dispose()
        {
            if (rotationAngleRanges != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(rotationAngleRanges);
                rotationAngleRanges = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchGeometricPatternAdvancedOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions>
    {
        /// <summary>
        /// The same fields as CVI_MatchGeometricPatternFeatureBasedAdvancedOptions, converted only
        /// toward native code.
        /// </summary>
        public int smoothContours;
        public int targetTemplateCurveScore;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble featuresUsedRange;
        public int subpixelIterations;
        public double subpixelTolerance;
        public int initialMatchListLength;
        public int correlationScore;
        public double minimumMatchSeparationDistance;
        public double minimumMatchSeparationAngle;
        public double minimumMatchSeparationScale;
        public double maximumMatchOverlap;
        public int coarseResult;
        public int enableCalibrationSupport;

        /// <summary>
        /// Maps the four bools to 1 or 0, converts the features range when present, and copies the
        /// rest.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions external)
        {
            smoothContours = external.SmoothContours ? 1 : 0;
            targetTemplateCurveScore = external.TargetTemplateCurveScore ? 1 : 0;
            if (external.FeaturesUsedRange != null)
            {
                featuresUsedRange.ConvertFromExternal(external.FeaturesUsedRange);
            }
            subpixelIterations = external.SubpixelIterations;
            subpixelTolerance = external.SubpixelTolerance;
            initialMatchListLength = external.InitialMatchListLength;
            correlationScore = external.CorrelationScore ? 1 : 0;
            minimumMatchSeparationDistance = external.MinimumMatchSeparationDistance;
            minimumMatchSeparationAngle = external.MinimumMatchSeparationAngle;
            minimumMatchSeparationScale = external.MinimumMatchSeparationScale;
            maximumMatchOverlap = external.MaximumMatchOverlap;
            coarseResult = external.CoarseResult ? 1 : 0;
            enableCalibrationSupport = external.EnableCalibrationSupport ? 1 : 0;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchGeometricPatternAdvancedOptions3 : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchGeometricPatternEdgeBasedAdvancedOptions>
    {
        /// <summary>
        /// Edge-based advanced match settings: unsigned iteration and list sizes, flags as ints,
        /// enums for contrast and strategy, and two unsigned factors.
        /// </summary>
        public uint subpixelIterations;
        public double subpixelTolerance;
        public uint initialMatchListLength;
        public int targetTemplateCurveScore;
        public int correlationScore;
        public double minimumMatchSeparationDistance;
        public double minimumMatchSeparationAngle;
        public double minimumMatchSeparationScale;
        public double maximumMatchOverlap;
        public int coarseResult;
        public int enableCalibrationSupport;
        public NationalInstruments.Vision.Analysis.ContrastMode contrastMode;
        public NationalInstruments.Vision.Analysis.GeometricMatchingSearchStrategy matchStrategy;
        public uint refineMatchFactor;
        public uint subpixelMatchFactor;

        /// <summary>
        /// Each bool becomes 1 or 0 and every other value is copied as it is.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchGeometricPatternEdgeBasedAdvancedOptions external)
        {
            subpixelIterations = external.SubpixelIterations;
            subpixelTolerance = external.SubpixelTolerance;
            initialMatchListLength = external.InitialMatchListLength;
            targetTemplateCurveScore = external.TargetTemplateCurveScore ? 1 : 0;
            correlationScore = external.CorrelationScore ? 1 : 0;
            minimumMatchSeparationDistance = external.MinimumMatchSeparationDistance;
            minimumMatchSeparationAngle = external.MinimumMatchSeparationAngle;
            minimumMatchSeparationScale = external.MinimumMatchSeparationScale;
            maximumMatchOverlap = external.MaximumMatchOverlap;
            coarseResult = external.CoarseResult ? 1 : 0;
            enableCalibrationSupport = external.EnableCalibrationSupport ? 1 : 0;
            contrastMode = external.ContrastMode;
            matchStrategy = external.MatchStrategy;
            refineMatchFactor = external.RefineMatchFactor;
            subpixelMatchFactor = external.SubpixelMatchFactor;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchGeometricPatternOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedOptions>
    {
        /// <summary>
        /// The struct is partial: the manual file adds a second ConvertFromExternal for the
        /// edge-based options that fills the same fields but leaves advanced untouched. The
        /// advanced options sit inline at the end.
        /// </summary>
        public IntPtr rotationAngleRanges;
        public int rotationAngleRangesCount;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble scaleRange;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble occlusionRange;
        public double minimumMatchScore;
        public int numberOfMatchesRequested;
        public int subpixelAccuracy;
        public NationalInstruments.Vision.Analysis.GeometricMatchModes mode;
        public NationalInstruments.Vision.Analysis.Internal.CVI_MatchGeometricPatternFeatureBasedAdvancedOptions advanced;

        /// <summary>
        /// Fills the rotation ranges, scale and occlusion ranges, score, count, subpixel flag and
        /// mode, then the advanced options when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedOptions external)
        {
            if (external.RotationAngleRanges != null)
            {
                // The ranges are copied to a native array of CVI_RangeDouble elements, which
                // Dispose later frees.
                rotationAngleRanges = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Range, NationalInstruments.Vision.Internal.CVI_RangeDouble>(external.RotationAngleRanges);
                rotationAngleRangesCount = external.RotationAngleRanges.Count;
            }
            if (external.ScaleRange != null)
            {
                scaleRange.ConvertFromExternal(external.ScaleRange);
            }
            if (external.OcclusionRange != null)
            {
                occlusionRange.ConvertFromExternal(external.OcclusionRange);
            }
            minimumMatchScore = external.MinimumMatchScore;
            numberOfMatchesRequested = external.NumberOfMatchesRequested;
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            mode = external.Mode;
            // A null Advanced leaves the inline advanced fields at their earlier values.
            if (external.Advanced != null)
            {
                advanced.ConvertFromExternal(external.Advanced);
            }
        }

        /// <summary>
        /// Frees the rotation range array from either ConvertFromExternal overload and zeroes the
        /// field.
        /// </summary>
        public void Dispose()
        {
            if (rotationAngleRanges != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(rotationAngleRanges);
                rotationAngleRanges = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchPatternAdvancedOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchPatternAdvancedOptions>
    {

        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchPatternAdvancedOptions external)
        {
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchPatternOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchPatternOptions>
    {
        /// <summary>
        /// Here the rotation ranges use CVI_RotationAngleRange elements with float bounds, not the
        /// double ranges of the geometric and color options.
        /// </summary>
        public NationalInstruments.Vision.Analysis.MatchMode matchMode;
        public int minimumContrast;
        public int subpixelAccuracy;
        public IntPtr rotationAngleRanges;
        public int rotationAngleRangesCount;
        public int numberOfMatchesRequested;
        public double minimumMatchScore;
        public NationalInstruments.Vision.Analysis.Internal.CVI_MatchPatternAdvancedOptions advanced;

        /// <summary>
        /// Copies the mode, contrast and subpixel flag, allocates the range array when present,
        /// then copies the count and score and converts the advanced options when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchPatternOptions external)
        {
            matchMode = external.MatchMode;
            minimumContrast = external.MinimumContrast;
            subpixelAccuracy = external.SubpixelAccuracy ? 1 : 0;
            if (external.RotationAngleRanges != null)
            {
                rotationAngleRanges = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Analysis.RotationAngleRange, NationalInstruments.Vision.Analysis.Internal.CVI_RotationAngleRange>(external.RotationAngleRanges);
                rotationAngleRangesCount = external.RotationAngleRanges.Count;
            }
            numberOfMatchesRequested = external.NumberOfMatchesRequested;
            minimumMatchScore = external.MinimumMatchScore;
            if (external.Advanced != null)
            {
                advanced.ConvertFromExternal(external.Advanced);
            }
        }

        /// <summary>
        /// Frees the range array with FreeCoTaskMem and zeroes the field.
        /// </summary>
        public void Dispose()
        {
            if (rotationAngleRanges != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(rotationAngleRanges);
                rotationAngleRanges = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MaxGridSize : IConvertFromExternal<NationalInstruments.Vision.Analysis.MaxGridSize>
    {
        /// <summary>
        /// Two unsigned grid limits, x first.
        /// </summary>
        public uint xMax;
        public uint yMax;

        /// <summary>
        /// Copies both limits.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MaxGridSize external)
        {
            xMax = external.XMax;
            yMax = external.YMax;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MeasureParticlesReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleMeasurementsReport>
    {

        public NationalInstruments.Vision.Analysis.ParticleMeasurementsReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleMeasurementsReport result = new NationalInstruments.Vision.Analysis.ParticleMeasurementsReport();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_NearestNeighborOptions : IConvertToExternal<NationalInstruments.Vision.Analysis.NearestNeighborOptions>
    {
        /// <summary>
        /// Method and metric enums followed by the int k; converted only toward managed code.
        /// </summary>
        public NationalInstruments.Vision.Analysis.NearestNeighborMethod method;
        public NationalInstruments.Vision.Analysis.NearestNeighborMetric metric;
        public int k;

        /// <summary>
        /// Copies the three fields into a new options object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.NearestNeighborOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.NearestNeighborOptions result = new NationalInstruments.Vision.Analysis.NearestNeighborOptions();
            result.Method = method;
            result.Metric = metric;
            result.K = k;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_OCRPanelRange : IConvertFromExternal<NationalInstruments.Vision.Analysis.OCRPanelRange>, IConvertToExternal<NationalInstruments.Vision.Analysis.OCRPanelRange>
    {
        /// <summary>
        /// Two ints, minimum first.
        /// </summary>
        public int minValue;
        public int maxValue;

        /// <summary>
        /// Copies both bounds without checking their order.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.OCRPanelRange external)
        {
            minValue = external.MinValue;
            maxValue = external.MaxValue;
        }

        /// <summary>
        /// Builds a new range from the two ints.
        /// </summary>
        public NationalInstruments.Vision.Analysis.OCRPanelRange ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.OCRPanelRange result = new NationalInstruments.Vision.Analysis.OCRPanelRange();
            result.MinValue = minValue;
            result.MaxValue = maxValue;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_OCRWindowRect : IConvertFromExternal<NationalInstruments.Vision.Analysis.WindowRect>, IConvertToExternal<NationalInstruments.Vision.Analysis.WindowRect>
    {
        /// <summary>
        /// An unsigned width and height.
        /// </summary>
        public uint windowWidth;
        public uint windowHeight;

        /// <summary>
        /// Copies both dimensions.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.WindowRect external)
        {
            windowWidth = external.WindowWidth;
            windowHeight = external.WindowHeight;
        }

        /// <summary>
        /// Creates a new WindowRect from the two values.
        /// </summary>
        public NationalInstruments.Vision.Analysis.WindowRect ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.WindowRect result = new NationalInstruments.Vision.Analysis.WindowRect();
            result.WindowWidth = windowWidth;
            result.WindowHeight = windowHeight;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PartialCircle : IConvertToExternal<NationalInstruments.Vision.Analysis.PartialCircle>
    {
        /// <summary>
        /// An inline center, then the radius and the two angles.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;
        public double radius;
        public double startAngle;
        public double endAngle;

        /// <summary>
        /// Converts the center and copies the radius and angles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PartialCircle ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PartialCircle result = new NationalInstruments.Vision.Analysis.PartialCircle();
            result.Center = center.ConvertToExternal();
            result.Radius = radius;
            result.StartAngle = startAngle;
            result.EndAngle = endAngle;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PartialEllipse : IConvertToExternal<NationalInstruments.Vision.Analysis.PartialEllipse>
    {
        /// <summary>
        /// An inline center, then the angle, two radii and the start and end angles.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat center;
        public double angle;
        public double majorRadius;
        public double minorRadius;
        public double startAngle;
        public double endAngle;

        /// <summary>
        /// Converts the center and copies the five doubles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PartialEllipse ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PartialEllipse result = new NationalInstruments.Vision.Analysis.PartialEllipse();
            result.Center = center.ConvertToExternal();
            result.Angle = angle;
            result.MajorRadius = majorRadius;
            result.MinorRadius = minorRadius;
            result.StartAngle = startAngle;
            result.EndAngle = endAngle;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleClassifierOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleClassifierOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleClassifierOptions>
    {
        /// <summary>
        /// Two dependence weights as doubles.
        /// </summary>
        public double mirrorDependence;
        public double scaleDependence;

        /// <summary>
        /// Copies both weights in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleClassifierOptions external)
        {
            mirrorDependence = external.MirrorDependence;
            scaleDependence = external.ScaleDependence;
        }

        /// <summary>
        /// Creates a new options object from the two weights.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ParticleClassifierOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleClassifierOptions result = new NationalInstruments.Vision.Analysis.ParticleClassifierOptions();
            result.MirrorDependence = mirrorDependence;
            result.ScaleDependence = scaleDependence;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleClassifierPreprocessingOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions>
    {
        /// <summary>
        /// Local and automatic threshold options inline, then the threshold type, the erosion
        /// count, the border flag and the manual range.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierLocalThresholdOptions localThresholdOptions;
        public NationalInstruments.Vision.Analysis.Internal.CVI_ParticleClassifierAutoThresholdOptions autoThresholdOptions;
        public NationalInstruments.Vision.Analysis.ThresholdType thresholdType;
        public int numberOfErosions;
        public int rejectBorder;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble manualThresholdRange;

        /// <summary>
        /// Each nested options block and the manual range are converted only when present; the
        /// threshold type, erosions and border flag are copied every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions external)
        {
            if (external.LocalThresholdOptions != null)
            {
                localThresholdOptions.ConvertFromExternal(external.LocalThresholdOptions);
            }
            if (external.AutoThresholdOptions != null)
            {
                autoThresholdOptions.ConvertFromExternal(external.AutoThresholdOptions);
            }
            thresholdType = external.ThresholdType;
            numberOfErosions = external.NumberOfErosions;
            rejectBorder = external.RejectBorder ? 1 : 0;
            if (external.ManualThresholdRange != null)
            {
                manualThresholdRange.ConvertFromExternal(external.ManualThresholdRange);
            }
        }

        /// <summary>
        /// Copies the threshold type, erosion count and border flag and converts the manual range
        /// into a new object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions result = new NationalInstruments.Vision.Analysis.ParticleClassifierPreprocessingOptions();
            result.ThresholdType = thresholdType;
            result.NumberOfErosions = numberOfErosions;
            result.RejectBorder = rejectBorder != 0;
            result.ManualThresholdRange = manualThresholdRange.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleFilterCriteria2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleFilterCriteria>
    {
        /// <summary>
        /// The range type, a calibrated flag, the inline range and the measured parameter.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RangeType rangeType;
        public int calibrated;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble range;
        public NationalInstruments.Vision.Analysis.MeasurementType parameter;

        /// <summary>
        /// Maps Calibrated to 1 or 0 and converts the range only when it is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleFilterCriteria external)
        {
            rangeType = external.RangeType;
            calibrated = external.Calibrated ? 1 : 0;
            if (external.Range != null)
            {
                range.ConvertFromExternal(external.Range);
            }
            parameter = external.Parameter;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleFilterOptions2 : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleFilterOptions>
    {
        /// <summary>
        /// Three flags as ints followed by the connectivity enum.
        /// </summary>
        public int rejectMatches;
        public int rejectBorder;
        public int fillHoles;
        public NationalInstruments.Vision.Analysis.Connectivity connectivity;

        /// <summary>
        /// Each bool becomes 1 or 0; connectivity is copied as it is.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleFilterOptions external)
        {
            rejectMatches = external.RejectMatches ? 1 : 0;
            rejectBorder = external.RejectBorder ? 1 : 0;
            fillHoles = external.FillHoles ? 1 : 0;
            connectivity = external.Connectivity;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PatternMatch : IConvertFromExternal<NationalInstruments.Vision.Analysis.PatternMatch>, IConvertToExternal<NationalInstruments.Vision.Analysis.PatternMatch>
    {
        /// <summary>
        /// Corners as a pointer and count, then the score, scale, rotation and inline position;
        /// converted in both directions.
        /// </summary>
        public IntPtr corners;
        public int cornersCount;
        public double score;
        public double scale;
        public double rotation;
        public NationalInstruments.Vision.Internal.CVI_PointFloat position;

        /// <summary>
        /// Copies the corners to native memory only when present, copies the scalars, and converts
        /// the position in place when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.PatternMatch external)
        {
            if (external.Corners != null)
            {
                corners = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.Corners);
                cornersCount = external.Corners.Count;
            }
            score = external.Score;
            scale = external.Scale;
            rotation = external.Rotation;
            if (external.Position != null)
            {
                position.ConvertFromExternal(external.Position);
            }
        }

        /// <summary>
        /// Reads cornersCount corners back and converts the position; an empty corner array gives
        /// an empty Corners collection.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PatternMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PatternMatch result = new NationalInstruments.Vision.Analysis.PatternMatch();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            result.Score = score;
            result.Scale = scale;
            result.Rotation = rotation;
            result.Position = position.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PatternMatchReport : IConvertToExternal<NationalInstruments.Vision.Analysis.PatternMatchReport>
    {
        /// <summary>
        /// Every numeric value here is a float, including score and rotation; two corner arrays and
        /// two inline positions complete the report.
        /// </summary>
        public float calibratedRotation;
        public float calibratedScale;
        public float calibratedScore;
        public IntPtr corners;
        public int cornersCount;
        public IntPtr calibratedCorners;
        public int calibratedCornersCount;
        public float score;
        public float scale;
        public float rotation;
        public NationalInstruments.Vision.Internal.CVI_PointFloat position;
        public NationalInstruments.Vision.Internal.CVI_PointFloat calibratedPosition;

        /// <summary>
        /// Copies the calibrated values, reads both corner arrays, copies the pixel values and
        /// converts both positions.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PatternMatchReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PatternMatchReport result = new NationalInstruments.Vision.Analysis.PatternMatchReport();
            result.CalibratedRotation = calibratedRotation;
            result.CalibratedScale = calibratedScale;
            result.CalibratedScore = calibratedScore;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(calibratedCorners, calibratedCornersCount, false))
            {
                result.CalibratedCorners.Add(item);
            }
            result.Score = score;
            result.Scale = scale;
            result.Rotation = rotation;
            result.Position = position.ConvertToExternal();
            result.CalibratedPosition = calibratedPosition.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PMLearnAdvancedSetupDataOption : IConvertFromExternal<NationalInstruments.Vision.Analysis.PMLearnAdvancedSetupDataOption>
    {
        /// <summary>
        /// Value first and selector second, the opposite order to
        /// CVI_GeometricAdvancedSetupDataOption; each struct must keep its own order.
        /// </summary>
        public double value;
        public NationalInstruments.Vision.Analysis.LearnSetupOption type;

        /// <summary>
        /// Copies the value and the selector.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.PMLearnAdvancedSetupDataOption external)
        {
            value = external.Value;
            type = external.Type;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PMMatchAdvancedSetupDataOption : IConvertFromExternal<NationalInstruments.Vision.Analysis.PMMatchAdvancedSetupDataOption>
    {
        /// <summary>
        /// The same value-then-selector order as the learn option, with a MatchSetupOption
        /// selector.
        /// </summary>
        public double value;
        public NationalInstruments.Vision.Analysis.MatchSetupOption type;

        /// <summary>
        /// Copies both fields.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.PMMatchAdvancedSetupDataOption external)
        {
            value = external.Value;
            type = external.Type;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PMRotationAngleRange : IConvertFromExternal<NationalInstruments.Vision.Analysis.RotationAngleRange>
    {
        /// <summary>
        /// Float bounds with upper before lower, the same layout as CVI_RotationAngleRange, but
        /// converting only toward native code.
        /// </summary>
        public float upper;
        public float lower;

        /// <summary>
        /// Copies both bounds without reordering them.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.RotationAngleRange external)
        {
            upper = external.Upper;
            lower = external.Lower;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QRCodeDescriptionOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.QRDescriptionOptions>
    {
        /// <summary>
        /// Four enums copied from the QR description options.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QRModelType modelType;
        public NationalInstruments.Vision.Analysis.QRMirrorMode mirrorMode;
        public NationalInstruments.Vision.Analysis.QRPolarity polarity;
        public NationalInstruments.Vision.Analysis.QRDimension dimensions;

        /// <summary>
        /// Copies the model type, mirror mode, polarity and dimensions.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.QRDescriptionOptions external)
        {
            modelType = external.ModelType;
            mirrorMode = external.MirrorMode;
            polarity = external.Polarity;
            dimensions = external.Dimensions;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QRCodeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.QRReport>
    {
        /// <summary>
        /// Decoding settings used, stream and model details, the correction count, two arrays
        /// (tokens and corners) with counts, and the found flag.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QRCellFilterMode cellFilterMode;
        public NationalInstruments.Vision.Analysis.QRCellSampleSize cellSampleSize;
        public NationalInstruments.Vision.Analysis.QRDemodulationMode demodulationMode;
        public uint minimumEdgeStrength;
        public uint appendStreamIdentifier;
        public int firstEciDesignator;
        public int firstEan128ApplicationId;
        public uint appendStreamSize;
        public uint appendStreamPosition;
        public int mirrored;
        public NationalInstruments.Vision.Analysis.QRPolarity matrixPolarity;
        public NationalInstruments.Vision.Analysis.QRStreamMode streamMode;
        public NationalInstruments.Vision.Analysis.QRModelType modelType;
        public uint version;
        public uint dimensions;
        public uint errorsCorrected;
        public IntPtr tokenizedData;
        public int tokenizedDataCount;
        public IntPtr corners;
        public int cornersCount;
        public int found;

        /// <summary>
        /// Copies the scalars and maps mirrored and found to bools. Tokens come from tokenizedData
        /// as CVI_QRDataToken elements and corners as points, each read with its own count.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QRReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.QRReport result = new NationalInstruments.Vision.Analysis.QRReport();
            result.CellFilterMode = cellFilterMode;
            result.CellSampleSize = cellSampleSize;
            result.DemodulationMode = demodulationMode;
            result.MinimumEdgeStrength = minimumEdgeStrength;
            result.AppendStreamIdentifier = appendStreamIdentifier;
            result.FirstEciDesignator = firstEciDesignator;
            result.FirstEan128ApplicationId = firstEan128ApplicationId;
            result.AppendStreamSize = appendStreamSize;
            result.AppendStreamPosition = appendStreamPosition;
            result.Mirrored = mirrored != 0;
            result.MatrixPolarity = matrixPolarity;
            result.StreamMode = streamMode;
            result.ModelType = modelType;
            result.Version = version;
            result.Dimensions = dimensions;
            result.ErrorsCorrected = errorsCorrected;
            foreach (NationalInstruments.Vision.Analysis.QRDataToken item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.QRDataToken, NationalInstruments.Vision.Analysis.Internal.CVI_QRDataToken>(tokenizedData, tokenizedDataCount, false))
            {
                result.TokenizedData.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            result.Found = found != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QRCodeSearchOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.QRSearchOptions>
    {
        /// <summary>
        /// Unsigned skew and edge threshold, enums and an int skip flag.
        /// </summary>
        public uint skewDegreesAllowed;
        public NationalInstruments.Vision.Analysis.QRCellFilterMode cellFilterMode;
        public NationalInstruments.Vision.Analysis.QRCellSampleSize cellSampleSize;
        public NationalInstruments.Vision.Analysis.QRDemodulationMode demodulationMode;
        public uint edgeThreshold;
        public int skipLocation;
        public NationalInstruments.Vision.Analysis.QRRotationMode rotationMode;

        /// <summary>
        /// Maps SkipLocation to 1 or 0 and copies the rest.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.QRSearchOptions external)
        {
            skewDegreesAllowed = external.SkewDegreesAllowed;
            cellFilterMode = external.CellFilterMode;
            cellSampleSize = external.CellSampleSize;
            demodulationMode = external.DemodulationMode;
            edgeThreshold = external.EdgeThreshold;
            skipLocation = external.SkipLocation ? 1 : 0;
            rotationMode = external.RotationMode;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QRCodeSizeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.QRSizeOptions>
    {
        /// <summary>
        /// Maximum before minimum, both unsigned.
        /// </summary>
        public uint maximumSize;
        public uint minimumSize;

        /// <summary>
        /// Copies the two sizes.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.QRSizeOptions external)
        {
            maximumSize = external.MaximumSize;
            minimumSize = external.MinimumSize;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QuantifyReport : IConvertToExternal<NationalInstruments.Vision.Analysis.QuantifyReport>
    {
        /// <summary>
        /// A region array plus one more item of the same kind held inline for the whole image.
        /// </summary>
        public IntPtr regions;
        public int regionsCount;
        public NationalInstruments.Vision.Analysis.Internal.CVI_QuantifyReportItem global;

        /// <summary>
        /// Reads regionsCount items into Regions, then converts the inline global item separately.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QuantifyReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.QuantifyReport result = new NationalInstruments.Vision.Analysis.QuantifyReport();
            foreach (NationalInstruments.Vision.Analysis.QuantifyReportItem item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.QuantifyReportItem, NationalInstruments.Vision.Analysis.Internal.CVI_QuantifyReportItem>(regions, regionsCount, false))
            {
                result.Regions.Add(item);
            }
            result.Global = global.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RakeReport2 : IConvertToExternal<NationalInstruments.Vision.Analysis.RakeReport>
    {
        public IntPtr searchLines;
        public int searchLinesCount;
        public IntPtr lastEdges;
        public int lastEdgesCount;
        public IntPtr firstEdges;
        public int firstEdgesCount;
        public System.IntPtr FirstEdges;
        public uint NumFirstEdges;

        /// <summary>
        /// Fills SearchLines, LastEdges and FirstEdges from the lower-case pointer-and-count pairs,
        /// in that order.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RakeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.RakeReport result = new NationalInstruments.Vision.Analysis.RakeReport();
            foreach (NationalInstruments.Vision.Analysis.SearchLineInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.SearchLineInfo, NationalInstruments.Vision.Analysis.Internal.CVI_SearchLineInfo>(searchLines, searchLinesCount, false))
            {
                result.SearchLines.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(lastEdges, lastEdgesCount, false))
            {
                result.LastEdges.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(firstEdges, firstEdgesCount, false))
            {
                result.FirstEdges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RangeLabel : IConvertFromExternal<NationalInstruments.Vision.Analysis.RangeLabel>
    {
        /// <summary>
        /// An inline range and an unsigned label.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble range;
        public uint label;

        /// <summary>
        /// The range is converted only when it is present; the label is always copied.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.RangeLabel external)
        {
            if (external.Range != null)
            {
                range.ConvertFromExternal(external.Range);
            }
            label = external.Label;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RangeSettings : IConvertFromExternal<NationalInstruments.Vision.Analysis.RangeSettings>
    {
        /// <summary>
        /// A setting type followed by a minimum and a maximum.
        /// </summary>
        public NationalInstruments.Vision.Analysis.SettingType type;
        public double minimum;
        public double maximum;

        /// <summary>
        /// Copies the three values without checking that the minimum is below the maximum.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.RangeSettings external)
        {
            type = external.Type;
            minimum = external.Minimum;
            maximum = external.Maximum;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RectangleDescriptor : IConvertFromExternal<NationalInstruments.Vision.Analysis.RectangleDescriptor>
    {
        /// <summary>
        /// Inline width and height ranges.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble widthRange;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble heightRange;

        /// <summary>
        /// Each range is converted only when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.RectangleDescriptor external)
        {
            if (external.WidthRange != null)
            {
                widthRange.ConvertFromExternal(external.WidthRange);
            }
            if (external.HeightRange != null)
            {
                heightRange.ConvertFromExternal(external.HeightRange);
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RectangleMatch : IConvertToExternal<NationalInstruments.Vision.Analysis.RectangleMatch>
    {
        /// <summary>
        /// Score and size, then the rotation and the corner array.
        /// </summary>
        public double score;
        public double height;
        public double width;
        public double rotation;
        public IntPtr corners;
        public int cornersCount;

        /// <summary>
        /// Copies the four doubles and reads cornersCount corners.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RectangleMatch ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.RectangleMatch result = new NationalInstruments.Vision.Analysis.RectangleMatch();
            result.Score = score;
            result.Height = height;
            result.Width = width;
            result.Rotation = rotation;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(corners, cornersCount, false))
            {
                result.Corners.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ROIProfile : IConvertToExternal<NationalInstruments.Vision.Analysis.RoiProfileReport>
    {
        /// <summary>
        /// A pixel array followed by a whole CVI_LineProfileReport held inline, which brings its
        /// own profile array pointer.
        /// </summary>
        public IntPtr pixels;
        public int pixelsCount;
        public NationalInstruments.Vision.Analysis.Internal.CVI_LineProfileReport report;

        /// <summary>
        /// Reads the pixel points and then converts the nested report, which reads its own profile
        /// values.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RoiProfileReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.RoiProfileReport result = new NationalInstruments.Vision.Analysis.RoiProfileReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(pixels, pixelsCount, false))
            {
                result.Pixels.Add(item);
            }
            result.Report = report.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SegmentInfo : IConvertToExternal<NationalInstruments.Vision.Analysis.SegmentReport>
    {
        /// <summary>
        /// A weight, an open flag and an array of CVI_ContourPoint elements.
        /// </summary>
        public double weight;
        public int isOpen;
        public IntPtr points;
        public int pointsCount;

        /// <summary>
        /// Maps isOpen to a bool and reads pointsCount contour points, each with its displacement,
        /// curvature and point.
        /// </summary>
        public NationalInstruments.Vision.Analysis.SegmentReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.SegmentReport result = new NationalInstruments.Vision.Analysis.SegmentReport();
            result.Weight = weight;
            result.IsOpen = isOpen != 0;
            foreach (NationalInstruments.Vision.Analysis.ContourPoint item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.ContourPoint, NationalInstruments.Vision.Analysis.Internal.CVI_ContourPoint>(points, pointsCount, false))
            {
                result.Points.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SetupMatchPatternData : IConvertFromExternal<NationalInstruments.Vision.Analysis.SetupMatchPatternData>, IConvertToExternal<NationalInstruments.Vision.Analysis.SetupMatchPatternData>
    {

        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.SetupMatchPatternData external)
        {
        }

        public NationalInstruments.Vision.Analysis.SetupMatchPatternData ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.SetupMatchPatternData result = new NationalInstruments.Vision.Analysis.SetupMatchPatternData();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ShapeDetectionOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ShapeDetectionOptions>
    {
        /// <summary>
        /// The score, an inline scale range, the rotation ranges as a pointer and count, and the
        /// mode.
        /// </summary>
        public double minimumMatchScore;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble scaleRange;
        public IntPtr rotationAngleRanges;
        public int rotationAngleRangesCount;
        public NationalInstruments.Vision.Analysis.GeometricMatchModes mode;

        /// <summary>
        /// Converts the scale range when present and allocates the rotation range array only for a
        /// non-null collection.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ShapeDetectionOptions external)
        {
            minimumMatchScore = external.MinimumMatchScore;
            if (external.ScaleRange != null)
            {
                scaleRange.ConvertFromExternal(external.ScaleRange);
            }
            if (external.RotationAngleRanges != null)
            {
                rotationAngleRanges = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Range, NationalInstruments.Vision.Internal.CVI_RangeDouble>(external.RotationAngleRanges);
                rotationAngleRangesCount = external.RotationAngleRanges.Count;
            }
            mode = external.Mode;
        }

        /// <summary>
        /// Frees the rotation range array and zeroes the field so that a repeated call frees
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (rotationAngleRanges != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(rotationAngleRanges);
                rotationAngleRanges = IntPtr.Zero;
            }
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ShapeReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ShapeReport>
    {
        /// <summary>
        /// A score, an int size, an inline centroid and an inline bounding rectangle.
        /// </summary>
        public double score;
        public int size;
        public NationalInstruments.Vision.Internal.CVI_PointFloat centroid;
        public NationalInstruments.Vision.Internal.CVI_Rectangle boundingRectangle;

        /// <summary>
        /// Copies the score and size and converts the centroid and rectangle into new objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ShapeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ShapeReport result = new NationalInstruments.Vision.Analysis.ShapeReport();
            result.Score = score;
            result.Size = size;
            result.Centroid = centroid.ConvertToExternal();
            result.BoundingRectangle = boundingRectangle.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SimpleEdgeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.SimpleEdgeOptions>
    {
        /// <summary>
        /// A subpixel flag, the process enum, two int levels and the level type.
        /// </summary>
        public int subPixel;
        public NationalInstruments.Vision.Analysis.EdgeProcess process;
        public int hysteresis;
        public int threshold;
        public NationalInstruments.Vision.Analysis.LevelType type;

        /// <summary>
        /// Maps SubPixel to 1 or 0 and copies the rest.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.SimpleEdgeOptions external)
        {
            subPixel = external.SubPixel ? 1 : 0;
            process = external.Process;
            hysteresis = external.Hysteresis;
            threshold = external.Threshold;
            type = external.Type;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SpokeReport2 : IConvertToExternal<NationalInstruments.Vision.Analysis.SpokeReport>
    {
        public IntPtr searchLines;
        public int searchLinesCount;
        public IntPtr lastEdges;
        public int lastEdgesCount;
        public IntPtr firstEdges;
        public int firstEdgesCount;
        public System.IntPtr FirstEdges;
        public uint NumFirstEdges;

        /// <summary>
        /// Same flow as the rake report: search lines, last edges and first edges from the
        /// lower-case pointer-and-count pairs.
        /// </summary>
        public NationalInstruments.Vision.Analysis.SpokeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.SpokeReport result = new NationalInstruments.Vision.Analysis.SpokeReport();
            foreach (NationalInstruments.Vision.Analysis.SearchLineInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.SearchLineInfo, NationalInstruments.Vision.Analysis.Internal.CVI_SearchLineInfo>(searchLines, searchLinesCount, false))
            {
                result.SearchLines.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(lastEdges, lastEdgesCount, false))
            {
                result.LastEdges.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(firstEdges, firstEdgesCount, false))
            {
                result.FirstEdges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_StraightEdgeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.StraightEdgeOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.StraightEdgeOptions>
    {
        /// <summary>
        /// Hough iterations, coverage, ratio, step, angles and orientation, the inline score range,
        /// the search mode and the number of lines.
        /// </summary>
        public uint houghIterations;
        public double minimumCoverage;
        public double minimumSignalToNoiseRatio;
        public uint stepSize;
        public double angleTolerance;
        public double angleRange;
        public double orientation;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble scoreRange;
        public NationalInstruments.Vision.Analysis.StraightEdgeSearchMode searchMode;
        public uint numberOfLines;

        /// <summary>
        /// Copies every scalar in order and converts the score range only when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.StraightEdgeOptions external)
        {
            houghIterations = external.HoughIterations;
            minimumCoverage = external.MinimumCoverage;
            minimumSignalToNoiseRatio = external.MinimumSignalToNoiseRatio;
            stepSize = external.StepSize;
            angleTolerance = external.AngleTolerance;
            angleRange = external.AngleRange;
            orientation = external.Orientation;
            if (external.ScoreRange != null)
            {
                scoreRange.ConvertFromExternal(external.ScoreRange);
            }
            searchMode = external.SearchMode;
            numberOfLines = external.NumberOfLines;
        }

        /// <summary>
        /// Copies every scalar back and converts the score range into a new object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.StraightEdgeOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.StraightEdgeOptions result = new NationalInstruments.Vision.Analysis.StraightEdgeOptions();
            result.HoughIterations = houghIterations;
            result.MinimumCoverage = minimumCoverage;
            result.MinimumSignalToNoiseRatio = minimumSignalToNoiseRatio;
            result.StepSize = stepSize;
            result.AngleTolerance = angleTolerance;
            result.AngleRange = angleRange;
            result.Orientation = orientation;
            result.ScoreRange = scoreRange.ConvertToExternal();
            result.SearchMode = searchMode;
            result.NumberOfLines = numberOfLines;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_StraightEdgeReport2 : IConvertToExternal<NationalInstruments.Vision.Analysis.StraightEdgeReport>
    {
        /// <summary>
        /// Two arrays: the search lines and the straight edges.
        /// </summary>
        public IntPtr searchLines;
        public int searchLinesCount;
        public IntPtr straightEdges;
        public int straightEdgesCount;

        /// <summary>
        /// Reads searchLinesCount lines and straightEdgesCount edges into their collections.
        /// </summary>
        public NationalInstruments.Vision.Analysis.StraightEdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.StraightEdgeReport result = new NationalInstruments.Vision.Analysis.StraightEdgeReport();
            foreach (NationalInstruments.Vision.Analysis.SearchLineInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.SearchLineInfo, NationalInstruments.Vision.Analysis.Internal.CVI_SearchLineInfo>(searchLines, searchLinesCount, false))
            {
                result.SearchLines.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.StraightEdgeReportItem item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.StraightEdgeReportItem, NationalInstruments.Vision.Analysis.Internal.CVI_StraightEdgeReportItem>(straightEdges, straightEdgesCount, false))
            {
                result.StraightEdges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_StructuringElement : IConvertFromExternal<NationalInstruments.Vision.Analysis.StructuringElement>
    {
        /// <summary>
        /// Height before width, then the shape enum.
        /// </summary>
        public int height;
        public int width;
        public NationalInstruments.Vision.Analysis.StructuringElementShape shape;

        /// <summary>
        /// Copies the three values.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.StructuringElement external)
        {
            height = external.Height;
            width = external.Width;
            shape = external.Shape;
        }

        public void Dispose()
        {
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_TextureFeaturesReport : IConvertToExternal<NationalInstruments.Vision.Analysis.TextureFeaturesReport>
    {
        /// <summary>
        /// A single int array of wavelet bands.
        /// </summary>
        public IntPtr waveletBands;
        public int waveletBandsCount;

        /// <summary>
        /// Reads waveletBandsCount ints into WaveletBands.
        /// </summary>
        public NationalInstruments.Vision.Analysis.TextureFeaturesReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.TextureFeaturesReport result = new NationalInstruments.Vision.Analysis.TextureFeaturesReport();
            foreach (int item in Utilities.ConvertIntPtrTo1DStructureArray<int>(waveletBands, waveletBandsCount, false))
            {
                result.WaveletBands.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ThresholdData : IConvertFromExternal<NationalInstruments.Vision.Analysis.ThresholdData>, IConvertToExternal<NationalInstruments.Vision.Analysis.ThresholdData>
    {
        /// <summary>
        /// A flag that chooses whether the replacement value is used, the value itself and the
        /// inline range.
        /// </summary>
        public int useNewValue;
        public double newValue;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble range;

        /// <summary>
        /// Maps UseNewValue to 1 or 0 and converts the range only when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ThresholdData external)
        {
            useNewValue = external.UseNewValue ? 1 : 0;
            newValue = external.NewValue;
            if (external.Range != null)
            {
                range.ConvertFromExternal(external.Range);
            }
        }

        public NationalInstruments.Vision.Analysis.ThresholdData ConvertToExternal()
        {
            // ThresholdData is built through its constructor, which takes the converted range, the
            // flag as a bool and the value.
            NationalInstruments.Vision.Analysis.ThresholdData result = new NationalInstruments.Vision.Analysis.ThresholdData(range.ConvertToExternal(), useNewValue != 0, newValue);
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_TransformReport : IConvertToExternal<NationalInstruments.Vision.Analysis.CoordinatesReport>
    {
        /// <summary>
        /// One array of points with its count.
        /// </summary>
        public IntPtr points;
        public int pointsCount;

        /// <summary>
        /// Reads pointsCount points into the Points collection of a new CoordinatesReport.
        /// </summary>
        public NationalInstruments.Vision.Analysis.CoordinatesReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.CoordinatesReport result = new NationalInstruments.Vision.Analysis.CoordinatesReport();
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(points, pointsCount, false))
            {
                result.Points.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_View3DOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.View3DOptions>
    {
        /// <summary>
        /// The plane enum, a byte background value, an int border, two angles, the direction and
        /// two ints for height and size reduction.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Plane3D plane;
        public byte background;
        public int border;
        public double beta;
        public double alpha;
        public NationalInstruments.Vision.Analysis.Direction3D direction;
        public int maximumHeight;
        public int sizeReduction;

        /// <summary>
        /// Copies all eight values; background stays a single byte on both sides.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.View3DOptions external)
        {
            plane = external.Plane;
            background = external.Background;
            border = external.Border;
            beta = external.Beta;
            alpha = external.Alpha;
            direction = external.Direction;
            maximumHeight = external.MaximumHeight;
            sizeReduction = external.SizeReduction;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_WaveletBandsReport : IConvertToExternal<NationalInstruments.Vision.Analysis.WaveletBandsReport>
    {
        public int rows;
        public int cols;

        public NationalInstruments.Vision.Analysis.WaveletBandsReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.WaveletBandsReport result = new NationalInstruments.Vision.Analysis.WaveletBandsReport();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_WaveletOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.WaveletOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.WaveletOptions>
    {
        /// <summary>
        /// A wavelet type enum and a minimum energy.
        /// </summary>
        public NationalInstruments.Vision.Analysis.WaveletType wavelet_Type;
        public double minEnergy;

        /// <summary>
        /// Copies both values in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.WaveletOptions external)
        {
            wavelet_Type = external.Wavelet_Type;
            minEnergy = external.MinEnergy;
        }

        /// <summary>
        /// Creates a new options object from the two fields.
        /// </summary>
        public NationalInstruments.Vision.Analysis.WaveletOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.WaveletOptions result = new NationalInstruments.Vision.Analysis.WaveletOptions();
            result.Wavelet_Type = wavelet_Type;
            result.MinEnergy = minEnergy;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_WindowOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.WindowOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.WindowOptions>
    {
        /// <summary>
        /// Two ints for the window and an int step.
        /// </summary>
        public int x;
        public int y;
        public int stepSize;

        /// <summary>
        /// Copies x, y and the step.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.WindowOptions external)
        {
            x = external.X;
            y = external.Y;
            stepSize = external.StepSize;
        }

        /// <summary>
        /// Builds a new WindowOptions from the three ints.
        /// </summary>
        public NationalInstruments.Vision.Analysis.WindowOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.WindowOptions result = new NationalInstruments.Vision.Analysis.WindowOptions();
            result.X = x;
            result.Y = y;
            result.StepSize = stepSize;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct VB_ParticleReport : IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleReport>
    {
        /// <summary>
        /// Orientation, hole count, an inline center of mass, an inline bounding rectangle and the
        /// area.
        /// </summary>
        public double orientation;
        public int numberOfHoles;
        public NationalInstruments.Vision.Internal.CVI_PointFloat centerOfMass;
        public NationalInstruments.Vision.Internal.CVI_Rectangle boundingRect;
        public double area;

        /// <summary>
        /// Copies the scalars and converts the center and rectangle into new objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ParticleReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleReport result = new NationalInstruments.Vision.Analysis.ParticleReport();
            result.Orientation = orientation;
            result.NumberOfHoles = numberOfHoles;
            result.CenterOfMass = centerOfMass.ConvertToExternal();
            result.BoundingRect = boundingRect.ConvertToExternal();
            result.Area = area;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_OvalContour : IConvertFromExternal<NationalInstruments.Vision.OvalContour>, IConvertToExternal<NationalInstruments.Vision.OvalContour>
    {
        /// <summary>
        /// Four doubles: left, top, width, height. CVI_BestCircle2 and CVI_CircleMatch embed this
        /// struct.
        /// </summary>
        public double left;
        public double top;
        public double width;
        public double height;

        /// <summary>
        /// Copies the four bounds.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.OvalContour external)
        {
            left = external.Left;
            top = external.Top;
            width = external.Width;
            height = external.Height;
        }

        /// <summary>
        /// Creates a new OvalContour from the four doubles.
        /// </summary>
        public NationalInstruments.Vision.OvalContour ConvertToExternal()
        {
            NationalInstruments.Vision.OvalContour result = new NationalInstruments.Vision.OvalContour();
            result.Left = left;
            result.Top = top;
            result.Width = width;
            result.Height = height;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LineEquation : IConvertFromExternal<NationalInstruments.Vision.Analysis.LineEquation>, IConvertToExternal<NationalInstruments.Vision.Analysis.LineEquation>
    {
        /// <summary>
        /// The coefficients are stored c, b, a, the reverse of alphabetical order, and each maps to
        /// the like-named property.
        /// </summary>
        public double c;
        public double b;
        public double a;

        /// <summary>
        /// Copies C, B and A into the matching fields.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LineEquation external)
        {
            c = external.C;
            b = external.B;
            a = external.A;
        }

        /// <summary>
        /// Creates a new equation with the same three coefficients.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LineEquation ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LineEquation result = new NationalInstruments.Vision.Analysis.LineEquation();
            result.C = c;
            result.B = b;
            result.A = a;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ImageSize : IConvertFromExternal<NationalInstruments.Vision.Analysis.ImageSize>, IConvertToExternal<NationalInstruments.Vision.Analysis.ImageSize>
    {
        /// <summary>
        /// Two unsigned resolutions, x first.
        /// </summary>
        public uint xRes;
        public uint yRes;

        /// <summary>
        /// Copies both resolutions.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ImageSize external)
        {
            xRes = external.XRes;
            yRes = external.YRes;
        }

        /// <summary>
        /// Creates a new ImageSize from the two values.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ImageSize ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ImageSize result = new NationalInstruments.Vision.Analysis.ImageSize();
            result.XRes = xRes;
            result.YRes = yRes;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClampResults : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClampResults>, IConvertToExternal<NationalInstruments.Vision.Analysis.ClampResults>
    {
        /// <summary>
        /// Pixel and real-world distances, then absolute and relative angles.
        /// </summary>
        public double distancePix;
        public double distanceRealWorld;
        public double angleAbs;
        public double angleRelative;

        /// <summary>
        /// Copies the four doubles.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClampResults external)
        {
            distancePix = external.DistancePix;
            distanceRealWorld = external.DistanceRealWorld;
            angleAbs = external.AngleAbs;
            angleRelative = external.AngleRelative;
        }

        /// <summary>
        /// Builds new clamp results from the four doubles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClampResults ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClampResults result = new NationalInstruments.Vision.Analysis.ClampResults();
            result.DistancePix = distancePix;
            result.DistanceRealWorld = distanceRealWorld;
            result.AngleAbs = angleAbs;
            result.AngleRelative = angleRelative;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClampPoints : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClampPoints>, IConvertToExternal<NationalInstruments.Vision.Analysis.ClampPoints>
    {
        /// <summary>
        /// Two inline point pairs, pixel first and real-world second.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_PointPairDouble pixels;
        public NationalInstruments.Vision.Analysis.Internal.CVI_PointPairDouble realWorld;

        /// <summary>
        /// Each pair is converted in place only when it is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClampPoints external)
        {
            if (external.Pixels != null)
            {
                pixels.ConvertFromExternal(external.Pixels);
            }
            if (external.RealWorld != null)
            {
                realWorld.ConvertFromExternal(external.RealWorld);
            }
        }

        /// <summary>
        /// Converts both pairs into new objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClampPoints ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClampPoints result = new NationalInstruments.Vision.Analysis.ClampPoints();
            result.Pixels = pixels.ConvertToExternal();
            result.RealWorld = realWorld.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EdgePolarityClamp : IConvertFromExternal<NationalInstruments.Vision.Analysis.EdgePolarityClamp>, IConvertToExternal<NationalInstruments.Vision.Analysis.EdgePolarityClamp>
    {
        /// <summary>
        /// The polarities for the start and end edges.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgePolaritySearchMode start;
        public NationalInstruments.Vision.Analysis.EdgePolaritySearchMode end;

        /// <summary>
        /// Copies both enums.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EdgePolarityClamp external)
        {
            start = external.Start;
            end = external.End;
        }

        /// <summary>
        /// Creates a new pair from the two enums.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgePolarityClamp ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EdgePolarityClamp result = new NationalInstruments.Vision.Analysis.EdgePolarityClamp();
            result.Start = start;
            result.End = end;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClassifiedCurve : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClassifiedCurve>, IConvertToExternal<NationalInstruments.Vision.Analysis.ClassifiedCurve>
    {
        /// <summary>
        /// Lengths and curvatures in pixel and real units, an unsigned label and the curve points.
        /// </summary>
        public double length;
        public double lengthReal;
        public double maxCurvature;
        public double maxCurvatureReal;
        public uint label;
        public IntPtr curvePoints;
        public int curvePointsCount;

        /// <summary>
        /// Copies the scalars and allocates the point array only for a non-null collection.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClassifiedCurve external)
        {
            length = external.Length;
            lengthReal = external.LengthReal;
            maxCurvature = external.MaxCurvature;
            maxCurvatureReal = external.MaxCurvatureReal;
            label = external.Label;
            if (external.CurvePoints != null)
            {
                curvePoints = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.CurvePoints);
                curvePointsCount = external.CurvePoints.Count;
            }
        }

        /// <summary>
        /// Copies the scalars and reads curvePointsCount points into CurvePoints.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClassifiedCurve ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClassifiedCurve result = new NationalInstruments.Vision.Analysis.ClassifiedCurve();
            result.Length = length;
            result.LengthReal = lengthReal;
            result.MaxCurvature = maxCurvature;
            result.MaxCurvatureReal = maxCurvatureReal;
            result.Label = label;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(curvePoints, curvePointsCount, false))
            {
                result.CurvePoints.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ClassifiedDisparity : IConvertFromExternal<NationalInstruments.Vision.Analysis.ClassifiedDisparity>, IConvertToExternal<NationalInstruments.Vision.Analysis.ClassifiedDisparity>
    {
        /// <summary>
        /// Lengths and distances in both units, the label, then the template and target points as
        /// two separate arrays.
        /// </summary>
        public double length;
        public double lengthReal;
        public double maximumDistance;
        public double maximumDistanceReal;
        public uint label;
        public IntPtr templateSubsectionPoints;
        public int templateSubsectionPointsCount;
        public IntPtr targetSubsectionPoints;
        public int targetSubsectionPointsCount;

        /// <summary>
        /// Copies the scalars and allocates each point array only when its collection is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ClassifiedDisparity external)
        {
            length = external.Length;
            lengthReal = external.LengthReal;
            maximumDistance = external.MaximumDistance;
            maximumDistanceReal = external.MaximumDistanceReal;
            label = external.Label;
            if (external.TemplateSubsectionPoints != null)
            {
                templateSubsectionPoints = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.TemplateSubsectionPoints);
                templateSubsectionPointsCount = external.TemplateSubsectionPoints.Count;
            }
            if (external.TargetSubsectionPoints != null)
            {
                targetSubsectionPoints = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.TargetSubsectionPoints);
                targetSubsectionPointsCount = external.TargetSubsectionPoints.Count;
            }
        }

        /// <summary>
        /// Reads the template points and the target points, each with its own count.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ClassifiedDisparity ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ClassifiedDisparity result = new NationalInstruments.Vision.Analysis.ClassifiedDisparity();
            result.Length = length;
            result.LengthReal = lengthReal;
            result.MaximumDistance = maximumDistance;
            result.MaximumDistanceReal = maximumDistanceReal;
            result.Label = label;
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(templateSubsectionPoints, templateSubsectionPointsCount, false))
            {
                result.TemplateSubsectionPoints.Add(item);
            }
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(targetSubsectionPoints, targetSubsectionPointsCount, false))
            {
                result.TargetSubsectionPoints.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_Disparity : IConvertFromExternal<NationalInstruments.Vision.Analysis.Disparity>, IConvertToExternal<NationalInstruments.Vision.Analysis.Disparity>
    {
        /// <summary>
        /// Current and reference points inline, followed by their distance.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat currentPoint;
        public NationalInstruments.Vision.Internal.CVI_PointFloat referencePoint;
        public double distance;

        /// <summary>
        /// Converts each point only when present and copies the distance every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.Disparity external)
        {
            if (external.CurrentPoint != null)
            {
                currentPoint.ConvertFromExternal(external.CurrentPoint);
            }
            if (external.ReferencePoint != null)
            {
                referencePoint.ConvertFromExternal(external.ReferencePoint);
            }
            distance = external.Distance;
        }

        /// <summary>
        /// Converts both points into new objects and copies the distance.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Disparity ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.Disparity result = new NationalInstruments.Vision.Analysis.Disparity();
            result.CurrentPoint = currentPoint.ConvertToExternal();
            result.ReferencePoint = referencePoint.ConvertToExternal();
            result.Distance = distance;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SearchArcInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.SearchArcInfo>, IConvertToExternal<NationalInstruments.Vision.Analysis.SearchArcInfo>
    {
        /// <summary>
        /// A whole CVI_EdgeReport held inline, with its own pointers, followed by an inline arc.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeReport edgeReport;
        public NationalInstruments.Vision.Analysis.Internal.CVI_Arc arc;

        /// <summary>
        /// Converts the edge report and the arc in place when present; the edge report's conversion
        /// copies its arrays to native memory.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.SearchArcInfo external)
        {
            if (external.EdgeReport != null)
            {
                edgeReport.ConvertFromExternal(external.EdgeReport);
            }
            if (external.Arc != null)
            {
                arc.ConvertFromExternal(external.Arc);
            }
        }

        /// <summary>
        /// Converts the inline edge report and arc into new managed objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.SearchArcInfo ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.SearchArcInfo result = new NationalInstruments.Vision.Analysis.SearchArcInfo();
            result.EdgeReport = edgeReport.ConvertToExternal();
            result.Arc = arc.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_TextDecoration : IConvertFromExternal<NationalInstruments.Vision.Analysis.TextDecoration>, IConvertToExternal<NationalInstruments.Vision.Analysis.TextDecoration>
    {
        /// <summary>
        /// Four style flags as ints.
        /// </summary>
        public int bold;
        public int italic;
        public int underline;
        public int strikeout;

        /// <summary>
        /// Each bool becomes 1 or 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.TextDecoration external)
        {
            bold = external.Bold ? 1 : 0;
            italic = external.Italic ? 1 : 0;
            underline = external.Underline ? 1 : 0;
            strikeout = external.Strikeout ? 1 : 0;
        }

        /// <summary>
        /// Each nonzero flag reads back as true.
        /// </summary>
        public NationalInstruments.Vision.Analysis.TextDecoration ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.TextDecoration result = new NationalInstruments.Vision.Analysis.TextDecoration();
            result.Bold = bold != 0;
            result.Italic = italic != 0;
            result.Underline = underline != 0;
            result.Strikeout = strikeout != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EdgeOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.EdgeOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.EdgeOptions>
    {
        /// <summary>
        /// Column mode, interpolation, threshold, unsigned width and kernel size, and polarity,
        /// converted in both directions.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ColumnProcessingMode columnProcessingMode;
        public NationalInstruments.Vision.Analysis.InterpolationMethod interpolationType;
        public double minimumThreshold;
        public uint width;
        public uint kernelSize;
        public NationalInstruments.Vision.Analysis.EdgePolaritySearchMode polarity;

        /// <summary>
        /// Copies the six values in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EdgeOptions external)
        {
            columnProcessingMode = external.ColumnProcessingMode;
            interpolationType = external.InterpolationType;
            minimumThreshold = external.MinimumThreshold;
            width = external.Width;
            kernelSize = external.KernelSize;
            polarity = external.Polarity;
        }

        /// <summary>
        /// Builds new edge options from the six fields.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgeOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EdgeOptions result = new NationalInstruments.Vision.Analysis.EdgeOptions();
            result.ColumnProcessingMode = columnProcessingMode;
            result.InterpolationType = interpolationType;
            result.MinimumThreshold = minimumThreshold;
            result.Width = width;
            result.KernelSize = kernelSize;
            result.Polarity = polarity;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_StraightEdgeReportItem : IConvertFromExternal<NationalInstruments.Vision.Analysis.StraightEdgeReportItem>, IConvertToExternal<NationalInstruments.Vision.Analysis.StraightEdgeReportItem>
    {
        /// <summary>
        /// The used edges as an array of CVI_EdgeInfo, a calibration flag, four doubles, two
        /// angles, and the calibrated and pixel edges inline.
        /// </summary>
        public IntPtr edgesUsed;
        public int edgesUsedCount;
        public int calibrationValid;
        public double averageSignalToNoiseRatio;
        public double straightness;
        public double score;
        public double calibratedAngle;
        public double angle;
        public NationalInstruments.Vision.Internal.CVI_LineFloat calibratedStraightEdge;
        public NationalInstruments.Vision.Internal.CVI_LineFloat straightEdge;

        /// <summary>
        /// Copies the used edges only when present, maps the calibration flag, and converts both
        /// edges only when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.StraightEdgeReportItem external)
        {
            if (external.EdgesUsed != null)
            {
                edgesUsed = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(external.EdgesUsed);
                edgesUsedCount = external.EdgesUsed.Count;
            }
            calibrationValid = external.CalibrationValid ? 1 : 0;
            averageSignalToNoiseRatio = external.AverageSignalToNoiseRatio;
            straightness = external.Straightness;
            score = external.Score;
            calibratedAngle = external.CalibratedAngle;
            angle = external.Angle;
            if (external.CalibratedStraightEdge != null)
            {
                calibratedStraightEdge.ConvertFromExternal(external.CalibratedStraightEdge);
            }
            if (external.StraightEdge != null)
            {
                straightEdge.ConvertFromExternal(external.StraightEdge);
            }
        }

        /// <summary>
        /// Reads edgesUsedCount edges, maps the flag back to a bool, copies the doubles and
        /// converts both edges.
        /// </summary>
        public NationalInstruments.Vision.Analysis.StraightEdgeReportItem ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.StraightEdgeReportItem result = new NationalInstruments.Vision.Analysis.StraightEdgeReportItem();
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(edgesUsed, edgesUsedCount, false))
            {
                result.EdgesUsed.Add(item);
            }
            result.CalibrationValid = calibrationValid != 0;
            result.AverageSignalToNoiseRatio = averageSignalToNoiseRatio;
            result.Straightness = straightness;
            result.Score = score;
            result.CalibratedAngle = calibratedAngle;
            result.Angle = angle;
            result.CalibratedStraightEdge = calibratedStraightEdge.ConvertToExternal();
            result.StraightEdge = straightEdge.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_GeometricFeatureData : IConvertFromExternal<NationalInstruments.Vision.Analysis.GeometricFeatureData>, IConvertToExternal<NationalInstruments.Vision.Analysis.GeometricFeatureData>
    {
        /// <summary>
        /// The contour points and the feature type.
        /// </summary>
        public IntPtr contourPoints;
        public int contourPointsCount;
        public NationalInstruments.Vision.Analysis.GeometricFeatureType featureType;

        /// <summary>
        /// Allocates the point array only when the collection is present and copies the type every
        /// time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.GeometricFeatureData external)
        {
            if (external.ContourPoints != null)
            {
                contourPoints = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(external.ContourPoints);
                contourPointsCount = external.ContourPoints.Count;
            }
            featureType = external.FeatureType;
        }

        /// <summary>
        /// GeometricFeatureData takes the feature type in its constructor, and the points are added
        /// afterwards.
        /// </summary>
        public NationalInstruments.Vision.Analysis.GeometricFeatureData ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.GeometricFeatureData result = new NationalInstruments.Vision.Analysis.GeometricFeatureData(featureType);
            foreach (NationalInstruments.Vision.PointContour item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.PointContour, NationalInstruments.Vision.Internal.CVI_PointFloat>(contourPoints, contourPointsCount, false))
            {
                result.ContourPoints.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_Roi : IConvertFromExternal<NationalInstruments.Vision.Roi>, IConvertToExternal<NationalInstruments.Vision.Roi>
    {
        public int count;

        public void ConvertFromExternal(NationalInstruments.Vision.Roi external)
        {
            count = external.Count;
        }

        public NationalInstruments.Vision.Roi ConvertToExternal()
        {
            NationalInstruments.Vision.Roi result = new NationalInstruments.Vision.Roi();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LcdSegments : IConvertFromExternal<NationalInstruments.Vision.Analysis.LcdSegments>, IConvertToExternal<NationalInstruments.Vision.Analysis.LcdSegments>
    {
        /// <summary>
        /// Seven int flags that map to the like-named bool properties.
        /// </summary>
        public int a;
        public int b;
        public int c;
        public int d;
        public int e;
        public int f;
        public int g;

        /// <summary>
        /// Each bool becomes 1 or 0.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LcdSegments external)
        {
            a = external.A ? 1 : 0;
            b = external.B ? 1 : 0;
            c = external.C ? 1 : 0;
            d = external.D ? 1 : 0;
            e = external.E ? 1 : 0;
            f = external.F ? 1 : 0;
            g = external.G ? 1 : 0;
        }

        /// <summary>
        /// Each nonzero flag becomes true.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LcdSegments ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LcdSegments result = new NationalInstruments.Vision.Analysis.LcdSegments();
            result.A = a != 0;
            result.B = b != 0;
            result.C = c != 0;
            result.D = d != 0;
            result.E = e != 0;
            result.F = f != 0;
            result.G = g != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchGeometricPatternFeatureBasedAdvancedOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions>
    {
        /// <summary>
        /// Smoothing and curve flags, the inline features range, the subpixel settings, the list
        /// length, a correlation flag, the separation limits, the overlap and two more flags.
        /// CVI_MatchGeometricPatternOptions embeds this struct as advanced.
        /// </summary>
        public int smoothContours;
        public int targetTemplateCurveScore;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble featuresUsedRange;
        public int subpixelIterations;
        public double subpixelTolerance;
        public int initialMatchListLength;
        public int correlationScore;
        public double minimumMatchSeparationDistance;
        public double minimumMatchSeparationAngle;
        public double minimumMatchSeparationScale;
        public double maximumMatchOverlap;
        public int coarseResult;
        public int enableCalibrationSupport;

        /// <summary>
        /// Maps each bool to 1 or 0, converts the features range when present and copies the rest.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions external)
        {
            smoothContours = external.SmoothContours ? 1 : 0;
            targetTemplateCurveScore = external.TargetTemplateCurveScore ? 1 : 0;
            if (external.FeaturesUsedRange != null)
            {
                featuresUsedRange.ConvertFromExternal(external.FeaturesUsedRange);
            }
            subpixelIterations = external.SubpixelIterations;
            subpixelTolerance = external.SubpixelTolerance;
            initialMatchListLength = external.InitialMatchListLength;
            correlationScore = external.CorrelationScore ? 1 : 0;
            minimumMatchSeparationDistance = external.MinimumMatchSeparationDistance;
            minimumMatchSeparationAngle = external.MinimumMatchSeparationAngle;
            minimumMatchSeparationScale = external.MinimumMatchSeparationScale;
            maximumMatchOverlap = external.MaximumMatchOverlap;
            coarseResult = external.CoarseResult ? 1 : 0;
            enableCalibrationSupport = external.EnableCalibrationSupport ? 1 : 0;
        }

        /// <summary>
        /// Maps each flag back to a bool and converts the features range into a new object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions result = new NationalInstruments.Vision.Analysis.MatchGeometricPatternFeatureBasedAdvancedOptions();
            result.SmoothContours = smoothContours != 0;
            result.TargetTemplateCurveScore = targetTemplateCurveScore != 0;
            result.FeaturesUsedRange = featuresUsedRange.ConvertToExternal();
            result.SubpixelIterations = subpixelIterations;
            result.SubpixelTolerance = subpixelTolerance;
            result.InitialMatchListLength = initialMatchListLength;
            result.CorrelationScore = correlationScore != 0;
            result.MinimumMatchSeparationDistance = minimumMatchSeparationDistance;
            result.MinimumMatchSeparationAngle = minimumMatchSeparationAngle;
            result.MinimumMatchSeparationScale = minimumMatchSeparationScale;
            result.MaximumMatchOverlap = maximumMatchOverlap;
            result.CoarseResult = coarseResult != 0;
            result.EnableCalibrationSupport = enableCalibrationSupport != 0;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_RotationAngleRange : IConvertFromExternal<NationalInstruments.Vision.Analysis.RotationAngleRange>, IConvertToExternal<NationalInstruments.Vision.Analysis.RotationAngleRange>
    {
        /// <summary>
        /// Float bounds, upper before lower; CVI_MatchPatternOptions uses this as its rotation
        /// range element.
        /// </summary>
        public float upper;
        public float lower;

        /// <summary>
        /// Copies both bounds.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.RotationAngleRange external)
        {
            upper = external.Upper;
            lower = external.Lower;
        }

        /// <summary>
        /// Creates a new range from the two floats.
        /// </summary>
        public NationalInstruments.Vision.Analysis.RotationAngleRange ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.RotationAngleRange result = new NationalInstruments.Vision.Analysis.RotationAngleRange();
            result.Upper = upper;
            result.Lower = lower;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleClassifierLocalThresholdOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions>
    {
        /// <summary>
        /// A deviation weight, unsigned window sizes, the particle type and the method.
        /// </summary>
        public double deviationWeight;
        public uint windowHeight;
        public uint windowWidth;
        public NationalInstruments.Vision.Analysis.ParticleType particleType;
        public NationalInstruments.Vision.Analysis.LocalThresholdMethod method;

        /// <summary>
        /// Copies the five values in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions external)
        {
            deviationWeight = external.DeviationWeight;
            windowHeight = external.WindowHeight;
            windowWidth = external.WindowWidth;
            particleType = external.ParticleType;
            method = external.Method;
        }

        /// <summary>
        /// Builds new local threshold options from the five fields.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions result = new NationalInstruments.Vision.Analysis.ParticleClassifierLocalThresholdOptions();
            result.DeviationWeight = deviationWeight;
            result.WindowHeight = windowHeight;
            result.WindowWidth = windowWidth;
            result.ParticleType = particleType;
            result.Method = method;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ParticleClassifierAutoThresholdOptions : IConvertFromExternal<NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions>, IConvertToExternal<NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions>
    {
        /// <summary>
        /// An inline limits range, the particle type and the method.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_RangeDouble limits;
        public NationalInstruments.Vision.Analysis.ParticleType particleType;
        public NationalInstruments.Vision.Analysis.ThresholdMethod method;

        /// <summary>
        /// Converts the limits only when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions external)
        {
            if (external.Limits != null)
            {
                limits.ConvertFromExternal(external.Limits);
            }
            particleType = external.ParticleType;
            method = external.Method;
        }

        /// <summary>
        /// Converts the limits into a new range and copies the two enums.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions result = new NationalInstruments.Vision.Analysis.ParticleClassifierAutoThresholdOptions();
            result.Limits = limits.ConvertToExternal();
            result.ParticleType = particleType;
            result.Method = method;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_MatchOffsetInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.MatchOffsetInfo>, IConvertToExternal<NationalInstruments.Vision.Analysis.MatchOffsetInfo>
    {
        /// <summary>
        /// The offsets used by CVI_PatternMatchTemplateInfo and filled through an out parameter of
        /// imaqGetTemplateInformation; three doubles in this order.
        /// </summary>
        public double matchOffsetX;
        public double matchOffsetY;
        public double angleOffset;

        /// <summary>
        /// Copies the three offsets in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.MatchOffsetInfo external)
        {
            matchOffsetX = external.MatchOffsetX;
            matchOffsetY = external.MatchOffsetY;
            angleOffset = external.AngleOffset;
        }

        /// <summary>
        /// Builds a new offset info from the three doubles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.MatchOffsetInfo ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.MatchOffsetInfo result = new NationalInstruments.Vision.Analysis.MatchOffsetInfo();
            result.MatchOffsetX = matchOffsetX;
            result.MatchOffsetY = matchOffsetY;
            result.AngleOffset = angleOffset;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PyramidInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.PyramidInfo>, IConvertToExternal<NationalInstruments.Vision.Analysis.PyramidInfo>
    {
        /// <summary>
        /// Three pyramid levels as ints; imaqGetTemplateInformation writes this struct through an
        /// out parameter.
        /// </summary>
        public int maxPyramidLevelToStoreData;
        public int optimalPyramidLevel;
        public int maxPyramidLevel;

        /// <summary>
        /// Copies the three levels in.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.PyramidInfo external)
        {
            maxPyramidLevelToStoreData = external.MaxPyramidLevelToStoreData;
            optimalPyramidLevel = external.OptimalPyramidLevel;
            maxPyramidLevel = external.MaxPyramidLevel;
        }

        /// <summary>
        /// Builds a new pyramid info from the three ints.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PyramidInfo ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PyramidInfo result = new NationalInstruments.Vision.Analysis.PyramidInfo();
            result.MaxPyramidLevelToStoreData = maxPyramidLevelToStoreData;
            result.OptimalPyramidLevel = optimalPyramidLevel;
            result.MaxPyramidLevel = maxPyramidLevel;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QRDataToken : IConvertFromExternal<NationalInstruments.Vision.Analysis.QRDataToken>, IConvertToExternal<NationalInstruments.Vision.Analysis.QRDataToken>
    {
        /// <summary>
        /// An unsigned data value and the stream mode.
        /// </summary>
        public uint modeData;
        public NationalInstruments.Vision.Analysis.QRStreamMode mode;

        /// <summary>
        /// Copies both fields.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.QRDataToken external)
        {
            modeData = external.ModeData;
            mode = external.Mode;
        }

        /// <summary>
        /// Creates a new token from the two fields.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QRDataToken ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.QRDataToken result = new NationalInstruments.Vision.Analysis.QRDataToken();
            result.ModeData = modeData;
            result.Mode = mode;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_QuantifyReportItem : IConvertFromExternal<NationalInstruments.Vision.Analysis.QuantifyReportItem>, IConvertToExternal<NationalInstruments.Vision.Analysis.QuantifyReportItem>
    {
        /// <summary>
        /// Relative size, pixel area, calibrated area, an inline pixel range and the two
        /// statistics.
        /// </summary>
        public double relativeSize;
        public int pixelArea;
        public double calibratedArea;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble pixelRange;
        public double standardDeviation;
        public double mean;

        /// <summary>
        /// Copies the scalars and converts the pixel range only when it is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.QuantifyReportItem external)
        {
            relativeSize = external.RelativeSize;
            pixelArea = external.PixelArea;
            calibratedArea = external.CalibratedArea;
            if (external.PixelRange != null)
            {
                pixelRange.ConvertFromExternal(external.PixelRange);
            }
            standardDeviation = external.StandardDeviation;
            mean = external.Mean;
        }

        /// <summary>
        /// Copies relative size, pixel area, calibrated area, standard deviation and mean into a
        /// new item.
        /// </summary>
        public NationalInstruments.Vision.Analysis.QuantifyReportItem ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.QuantifyReportItem result = new NationalInstruments.Vision.Analysis.QuantifyReportItem();
            result.RelativeSize = relativeSize;
            result.PixelArea = pixelArea;
            result.CalibratedArea = calibratedArea;
            result.StandardDeviation = standardDeviation;
            result.Mean = mean;
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_SearchLineInfo : IConvertFromExternal<NationalInstruments.Vision.Analysis.SearchLineInfo>, IConvertToExternal<NationalInstruments.Vision.Analysis.SearchLineInfo>
    {
        /// <summary>
        /// An inline CVI_EdgeReport followed by the inline line searched.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Internal.CVI_EdgeReport edgeReport;
        public NationalInstruments.Vision.Internal.CVI_LineFloat line;

        /// <summary>
        /// Converts the edge report and the line in place when each is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.SearchLineInfo external)
        {
            if (external.EdgeReport != null)
            {
                edgeReport.ConvertFromExternal(external.EdgeReport);
            }
            if (external.Line != null)
            {
                line.ConvertFromExternal(external.Line);
            }
        }

        /// <summary>
        /// Converts both nested values into new objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.SearchLineInfo ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.SearchLineInfo result = new NationalInstruments.Vision.Analysis.SearchLineInfo();
            result.EdgeReport = edgeReport.ConvertToExternal();
            result.Line = line.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_LineProfileReport : IConvertFromExternal<NationalInstruments.Vision.Analysis.LineProfileReport>, IConvertToExternal<NationalInstruments.Vision.Analysis.LineProfileReport>
    {
        /// <summary>
        /// The same fields as CVI_LineProfile, converted in both directions; CVI_ROIProfile embeds
        /// it.
        /// </summary>
        public double standardDeviation;
        public double mean;
        public NationalInstruments.Vision.Internal.CVI_RangeDouble pixelRange;
        public NationalInstruments.Vision.Internal.CVI_Rectangle boundingBox;
        public IntPtr profileData;
        public int profileDataCount;

        /// <summary>
        /// Copies the statistics, converts the range and box when present, and copies the profile
        /// values to a native double array when present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.LineProfileReport external)
        {
            standardDeviation = external.StandardDeviation;
            mean = external.Mean;
            if (external.PixelRange != null)
            {
                pixelRange.ConvertFromExternal(external.PixelRange);
            }
            if (external.BoundingBox != null)
            {
                boundingBox.ConvertFromExternal(external.BoundingBox);
            }
            if (external.ProfileData != null)
            {
                profileData = Utilities.ConvertArrayToIntPtr(new System.Collections.Generic.List<double>(external.ProfileData).ToArray());
                profileDataCount = external.ProfileData.Count;
            }
        }

        /// <summary>
        /// Copies the statistics, converts the range and box, and reads profileDataCount doubles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.LineProfileReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.LineProfileReport result = new NationalInstruments.Vision.Analysis.LineProfileReport();
            result.StandardDeviation = standardDeviation;
            result.Mean = mean;
            result.PixelRange = pixelRange.ConvertToExternal();
            result.BoundingBox = boundingBox.ConvertToExternal();
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(profileData, profileDataCount, false))
            {
                result.ProfileData.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_ContourPoint : IConvertFromExternal<NationalInstruments.Vision.Analysis.ContourPoint>, IConvertToExternal<NationalInstruments.Vision.Analysis.ContourPoint>
    {
        /// <summary>
        /// y displacement before x, then the curvature and the inline point.
        /// </summary>
        public double yDisplacement;
        public double xDisplacement;
        public double curvature;
        public NationalInstruments.Vision.Internal.CVI_PointFloat point;

        /// <summary>
        /// Copies the displacements and curvature and converts the point only when it is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.ContourPoint external)
        {
            yDisplacement = external.YDisplacement;
            xDisplacement = external.XDisplacement;
            curvature = external.Curvature;
            if (external.Point != null)
            {
                point.ConvertFromExternal(external.Point);
            }
        }

        /// <summary>
        /// Copies the three doubles and converts the point into a new object.
        /// </summary>
        public NationalInstruments.Vision.Analysis.ContourPoint ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.ContourPoint result = new NationalInstruments.Vision.Analysis.ContourPoint();
            result.YDisplacement = yDisplacement;
            result.XDisplacement = xDisplacement;
            result.Curvature = curvature;
            result.Point = point.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_PointPairDouble : IConvertFromExternal<NationalInstruments.Vision.Analysis.PointPairDouble>, IConvertToExternal<NationalInstruments.Vision.Analysis.PointPairDouble>
    {
        /// <summary>
        /// Start and end points inline.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_PointFloat start;
        public NationalInstruments.Vision.Internal.CVI_PointFloat end;

        /// <summary>
        /// Each point is converted in place only when it is present.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.PointPairDouble external)
        {
            if (external.Start != null)
            {
                start.ConvertFromExternal(external.Start);
            }
            if (external.End != null)
            {
                end.ConvertFromExternal(external.End);
            }
        }

        /// <summary>
        /// Converts both points into new objects.
        /// </summary>
        public NationalInstruments.Vision.Analysis.PointPairDouble ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.PointPairDouble result = new NationalInstruments.Vision.Analysis.PointPairDouble();
            result.Start = start.ConvertToExternal();
            result.End = end.ConvertToExternal();
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_EdgeReport : IConvertFromExternal<NationalInstruments.Vision.Analysis.EdgeReport>, IConvertToExternal<NationalInstruments.Vision.Analysis.EdgeReport>
    {
        /// <summary>
        /// A calibration flag, then the gradient values as a double array and the edges as a
        /// CVI_EdgeInfo array, each with its own count.
        /// </summary>
        public int calibrationValid;
        public IntPtr gradientInfo;
        public int gradientInfoCount;
        public IntPtr edges;
        public int edgesCount;

        /// <summary>
        /// Maps the flag and allocates each array only when its collection is present; a report
        /// with 3 edges gives edgesCount 3.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.EdgeReport external)
        {
            calibrationValid = external.CalibrationValid ? 1 : 0;
            if (external.GradientInfo != null)
            {
                gradientInfo = Utilities.ConvertArrayToIntPtr(new System.Collections.Generic.List<double>(external.GradientInfo).ToArray());
                gradientInfoCount = external.GradientInfo.Count;
            }
            if (external.Edges != null)
            {
                edges = Utilities.ConvertCollectionToIntPtr<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(external.Edges);
                edgesCount = external.Edges.Count;
            }
        }

        /// <summary>
        /// Reads gradientInfoCount doubles and edgesCount edges back into new collections.
        /// </summary>
        public NationalInstruments.Vision.Analysis.EdgeReport ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.EdgeReport result = new NationalInstruments.Vision.Analysis.EdgeReport();
            result.CalibrationValid = calibrationValid != 0;
            foreach (double item in Utilities.ConvertIntPtrTo1DStructureArray<double>(gradientInfo, gradientInfoCount, false))
            {
                result.GradientInfo.Add(item);
            }
            foreach (NationalInstruments.Vision.Analysis.EdgeInfo item in Utilities.ConvertIntPtrToCollection<NationalInstruments.Vision.Analysis.EdgeInfo, NationalInstruments.Vision.Analysis.Internal.CVI_EdgeInfo>(edges, edgesCount, false))
            {
                result.Edges.Add(item);
            }
            return result;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    internal partial struct CVI_Arc : IConvertFromExternal<NationalInstruments.Vision.Analysis.Arc>, IConvertToExternal<NationalInstruments.Vision.Analysis.Arc>
    {
        /// <summary>
        /// An inline bounding rectangle followed by the start and end angles.
        /// </summary>
        public NationalInstruments.Vision.Internal.CVI_Rectangle boundingBox;
        public double startAngle;
        public double endAngle;

        /// <summary>
        /// Converts the rectangle when it is present and copies both angles every time.
        /// </summary>
        public void ConvertFromExternal(NationalInstruments.Vision.Analysis.Arc external)
        {
            if (external.BoundingBox != null)
            {
                boundingBox.ConvertFromExternal(external.BoundingBox);
            }
            startAngle = external.StartAngle;
            endAngle = external.EndAngle;
        }

        /// <summary>
        /// Converts the rectangle into a new object and copies the two angles.
        /// </summary>
        public NationalInstruments.Vision.Analysis.Arc ConvertToExternal()
        {
            NationalInstruments.Vision.Analysis.Arc result = new NationalInstruments.Vision.Analysis.Arc();
            result.BoundingBox = boundingBox.ConvertToExternal();
            result.StartAngle = startAngle;
            result.EndAngle = endAngle;
            return result;
        }
    }
}
