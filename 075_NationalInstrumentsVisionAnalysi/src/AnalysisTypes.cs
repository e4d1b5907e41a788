// Written for the build: the analysis options, reports and sessions that the analysis code names and no part
// declares. Each holds only the members the code reads or writes (directly or through its native structure);
// the native work stays in the native library.
using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>A native classifier session.</summary>
    public class ClassifierSession : IDisposable
    {
        internal IntPtr _session;
        private bool _disposed;

        /// <summary>Creates a native classifier of the given type.</summary>
        public ClassifierSession(ClassifierType type)
        {
            _session = Internal.VisionDll.imaqCreateClassifier(type);
            Utilities.ThrowError(_session);
        }

        internal void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Internal.VisionDll.imaqDispose(_session);
                _session = IntPtr.Zero;
            }
        }
    }

    /// <summary>A native OCR session.</summary>
    public class OcrSession : IDisposable
    {
        internal IntPtr _session;
        private bool _disposed;

        /// <summary>Creates a native OCR session.</summary>
        public OcrSession()
        {
            _session = Internal.VisionDll.niocrCreateSession();
            Utilities.ThrowError(_session);
        }

        internal void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                Internal.VisionDll.imaqDispose(_session);
                _session = IntPtr.Zero;
            }
        }
    }

    /// <summary>Which information a pattern is learned for, and how.</summary>
    [Serializable]
    public sealed class LearnPatternOptions
    {
        private LearnPatternAdvancedOptions _advancedOptions = new LearnPatternAdvancedOptions();

        public LearnMode Mode { get; set; }

        public LearnPatternAdvancedOptions AdvancedOptions
        {
            get { return _advancedOptions; }
            set { _advancedOptions = value; }
        }
    }

    /// <summary>The shift and rotation parts of the learning of a pattern.</summary>
    [Serializable]
    public sealed class LearnPatternAdvancedOptions
    {
        private LearnPatternAdvancedShiftOptions _shift = new LearnPatternAdvancedShiftOptions();
        private LearnPatternAdvancedRotationOptions _rotation = new LearnPatternAdvancedRotationOptions();

        public LearnPatternAdvancedShiftOptions Shift
        {
            get { return _shift; }
            set { _shift = value; }
        }

        public LearnPatternAdvancedRotationOptions Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
    }

    /// <summary>How the shift information of a pattern is learned.</summary>
    [Serializable]
    public sealed class LearnPatternAdvancedShiftOptions
    {
    }

    /// <summary>How the rotation information of a pattern is learned.</summary>
    [Serializable]
    public sealed class LearnPatternAdvancedRotationOptions
    {
    }

    /// <summary>How patterns are matched.</summary>
    [Serializable]
    public sealed class MatchPatternOptions
    {
        private Collection<RotationAngleRange> _rotationAngleRanges = new Collection<RotationAngleRange>();
        private MatchPatternAdvancedOptions _advanced = new MatchPatternAdvancedOptions();

        public MatchPatternOptions()
        {
            MinimumContrast = 10;
            MinimumMatchScore = 800;
            NumberOfMatchesRequested = 1;
        }

        public MatchMode MatchMode { get; set; }
        public int MinimumContrast { get; set; }
        public bool SubpixelAccuracy { get; set; }
        public Collection<RotationAngleRange> RotationAngleRanges { get { return _rotationAngleRanges; } }
        public int NumberOfMatchesRequested { get; set; }
        public double MinimumMatchScore { get; set; }

        public MatchPatternAdvancedOptions Advanced
        {
            get { return _advanced; }
            set { _advanced = value; }
        }
    }

    /// <summary>The finer settings of the matching of patterns.</summary>
    [Serializable]
    public sealed class MatchPatternAdvancedOptions
    {
    }

    /// <summary>How points are interpolated between pixels.</summary>
    [Serializable]
    public sealed class SubPixelOptions
    {
        public SubPixelOptions()
            : this(InterpolationMethod.Bilinear, SubPixelAccuracy.None)
        {
        }

        public SubPixelOptions(InterpolationMethod type, SubPixelAccuracy accuracy)
        {
            Type = type;
            Accuracy = accuracy;
        }

        public InterpolationMethod Type { get; set; }
        public SubPixelAccuracy Accuracy { get; set; }
    }

    /// <summary>The histogram of an image: the count of pixels in each class.</summary>
    [Serializable]
    public sealed class HistogramReport
    {
        private Collection<int> _histogram = new Collection<int>();

        public Collection<int> Histogram { get { return _histogram; } }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Start { get; set; }
        public double Width { get; set; }
        public double Mean { get; set; }
        public double StandardDeviation { get; set; }
        public int PixelCount { get; set; }
    }

    /// <summary>The histograms of the three planes of a color image.</summary>
    [Serializable]
    public sealed class ColorHistogramReport
    {
        private HistogramReport _plane1 = new HistogramReport();
        private HistogramReport _plane2 = new HistogramReport();
        private HistogramReport _plane3 = new HistogramReport();

        public HistogramReport Plane1 { get { return _plane1; } set { _plane1 = value; } }
        public HistogramReport Plane2 { get { return _plane2; } set { _plane2 = value; } }
        public HistogramReport Plane3 { get { return _plane3; } set { _plane3 = value; } }
    }

    /// <summary>The grid of dots that a calibration is learned from.</summary>
    [Serializable]
    public sealed class CalibrationGridOptions
    {
        private GridDescriptor _gridDescriptor = new GridDescriptor();
        private Range _thresholdRange = new Range(0, 128);

        public GridDescriptor GridDescriptor { get { return _gridDescriptor; } set { _gridDescriptor = value; } }
        public Range ThresholdRange { get { return _thresholdRange; } set { _thresholdRange = value; } }
    }

    /// <summary>The camera model that a calibration learns.</summary>
    [Serializable]
    public sealed class CalibrationModelSetup
    {
        public DistortionModel DistortionModel { get; set; }
        public double FocalLength { get; set; }
    }

    /// <summary>What a calibration is learned from and how.</summary>
    [Serializable]
    public sealed class CalibrationLearnSetupInfo
    {
        private CalibrationModelSetup _calibrationModelSetup = new CalibrationModelSetup();

        public CalibrationModelSetup CalibrationModelSetup { get { return _calibrationModelSetup; } set { _calibrationModelSetup = value; } }
    }

    /// <summary>The internal parameters of a learned camera model.</summary>
    [Serializable]
    public sealed class InternalParameters
    {
        public double FocalLengthX { get; set; }
        public double FocalLengthY { get; set; }
        public PointContour OpticalCenter { get; set; }
    }

    /// <summary>What a calibrated image holds.</summary>
    [Serializable]
    public sealed class GetCalibrationInfoReport
    {
        public double MeanError { get; set; }
        public double MaximumError { get; set; }
    }

    /// <summary>The camera parameters of a calibrated image.</summary>
    [Serializable]
    public sealed class CameraParametersReport
    {
        private InternalParameters _internalParameters = new InternalParameters();

        public InternalParameters InternalParameters { get { return _internalParameters; } set { _internalParameters = value; } }
    }

    /// <summary>How an inspected image is aligned with its golden template.</summary>
    [Serializable]
    public sealed class InspectionAlignment
    {
        private PointContour _position = new PointContour();

        public PointContour Position { get { return _position; } set { _position = value; } }
        public double Rotation { get; set; }
        public double Scale { get; set; }
    }

    /// <summary>How an image is compared with its golden template.</summary>
    [Serializable]
    public sealed class InspectionOptions
    {
        public InspectionOptions()
        {
            NormalizeBrightness = true;
        }

        public bool NormalizeBrightness { get; set; }
        public int EdgeThicknessToIgnore { get; set; }
    }

    /// <summary>How drawn text is decorated.</summary>
    [Serializable]
    public sealed class TextDecoration
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }

        public override bool Equals(object obj)
        {
            TextDecoration other = obj as TextDecoration;
            return other != null && Bold == other.Bold && Italic == other.Italic && Underline == other.Underline && Strikeout == other.Strikeout;
        }

        public override int GetHashCode()
        {
            return (Bold ? 1 : 0) | (Italic ? 2 : 0) | (Underline ? 4 : 0) | (Strikeout ? 8 : 0);
        }
    }

    /// <summary>An arc: the part of the ellipse of a bounding rectangle between two angles (degrees).</summary>
    [Serializable]
    public sealed class Arc
    {
        private RectangleContour _boundingBox = new RectangleContour();

        public RectangleContour BoundingBox { get { return _boundingBox; } set { _boundingBox = value; } }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        public override bool Equals(object obj)
        {
            Arc other = obj as Arc;
            return other != null && _boundingBox.Equals(other._boundingBox) && StartAngle == other.StartAngle && EndAngle == other.EndAngle;
        }

        public override int GetHashCode()
        {
            return _boundingBox.GetHashCode() ^ StartAngle.GetHashCode() ^ EndAngle.GetHashCode();
        }

        public override string ToString()
        {
            return "Arc: BoundingBox=" + _boundingBox + ", StartAngle=" + StartAngle + ", EndAngle=" + EndAngle;
        }
    }
}

// The analysis files name these namespaces in using directives and use nothing from them.
namespace NationalInstruments.Design
{
}

namespace NationalInstruments.Vision.WindowsForms
{
}
